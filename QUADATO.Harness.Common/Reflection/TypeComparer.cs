using System;

namespace QUADATO.Harness.Common.Reflection
{
    /// <summary>
    /// How a type is matched against the type of a rule. One member per meaning.
    /// </summary>
    public enum MatchType
    {
        /// <summary>The type itself or any type derived from it.</summary>
        Base = 0,
        /// <summary>Only types derived from it, not the type itself. Callers also spell it: AllDE.</summary>
        CHILDREN = 1,
        /// <summary>Only the type itself. Callers also spell it: STRICT.</summary>
        Exact = 2,
        /// <summary>No type matches.</summary>
        NO = 3,
    }

    /// <summary>
    /// A type and the way other types are matched against it (rules of selection and relations).
    /// </summary>
    public class TypeComparer
    {
        public TypeComparer(Type type) : this(type, MatchType.Base)
        {
        }

        public TypeComparer(Type type, MatchType matchType)
        {
            Type = type;
            MatchType = matchType;
        }

        public Type Type { get; private set; }

        public MatchType MatchType { get; private set; }

        public bool Match(Type other)
        {
            if (other == null || Type == null)
            {
                return false;
            }
            switch (MatchType)
            {
                case MatchType.Exact:
                    return other == Type;
                case MatchType.CHILDREN:
                    return other != Type && Type.IsAssignableFrom(other);
                case MatchType.NO:
                    return false;
                default:
                    return Type.IsAssignableFrom(other);
            }
        }

        public override string ToString()
        {
            return (Type == null ? "null" : Type.Name) + " (" + MatchType + ")";
        }
    }
}
