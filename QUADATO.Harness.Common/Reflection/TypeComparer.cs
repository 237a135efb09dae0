using System;
using System.Collections.Generic;
using System.Linq;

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
            BaseType = type;
            MatchType = matchType;
        }

        /// <summary>The type of the rule that other types are matched against.</summary>
        public Type BaseType { get; private set; }

        public MatchType MatchType { get; private set; }

        private HashSet<Type> _accelerator;

        /// <summary>
        /// Sets up the accelerator: the types listed for this comparer (e.g. the known types derived from
        /// BaseType) that match it are remembered, so Match answers them by a lookup. Types not listed
        /// are still matched by the rule.
        /// </summary>
        public void InitializeAccelerator(IDictionary<TypeComparer, List<Type>> typesByComparer)
        {
            List<Type> types;
            _accelerator = typesByComparer != null && typesByComparer.TryGetValue(this, out types) && types != null
                ? new HashSet<Type>(types.Where(MatchByRule))
                : null;
        }

        public bool Match(Type other)
        {
            if (other != null && _accelerator != null && _accelerator.Contains(other))
            {
                return true;
            }
            return MatchByRule(other);
        }

        private bool MatchByRule(Type other)
        {
            if (other == null || BaseType == null)
            {
                return false;
            }
            switch (MatchType)
            {
                case MatchType.Exact:
                    return other == BaseType;
                case MatchType.CHILDREN:
                    return other != BaseType && BaseType.IsAssignableFrom(other);
                case MatchType.NO:
                    return false;
                default:
                    return BaseType.IsAssignableFrom(other);
            }
        }

        public override string ToString()
        {
            return (BaseType == null ? "null" : BaseType.Name) + " (" + MatchType + ")";
        }
    }
}
