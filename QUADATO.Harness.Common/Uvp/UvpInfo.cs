/*
 * Keeps a process-wide registry of types marked with UvpClassAttribute and wraps each marked
 * property in a UvpPropertyInfo. Registration goes through CreateInstance. It looks the type up by
 * reference under a static lock and adds it once, so the first attribute given for a type stays.
 * AddUvpClass and GetClassByType both end there. Name lookups scan the same list
 * case-insensitively. A class's property list is built from reflection on first read and then
 * cached, keeping one property per UVP name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Common.Uvp
{
    /// <summary>
    /// A registered [UvpClass] type with its [UvpProperty] properties. Classes register on
    /// CreateInstance / AddUvpClass (the program registers every marked type it loads).
    /// </summary>
    public class UvpClassInfo
    {
        /// <summary>
        /// Guards every access to _classes. Readers get a copy or a single result, never the live
        /// list.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly List<UvpClassInfo> _classes = new List<UvpClassInfo>();

        /// <summary>
        /// Null entries compare with a null name, which string.Compare puts before any text. The
        /// comparison uses the current culture, so the order can follow the user's language.
        /// </summary>
        public static readonly IComparer<UvpClassInfo> ComparerByUiName =
            Comparer<UvpClassInfo>.Create((x, y) => string.Compare(x == null ? null : x.UiName, y == null ? null : y.UiName, StringComparison.CurrentCulture));

        /// <summary>
        /// Null until Properties is first read, then reused for the life of the instance.
        /// </summary>
        private List<UvpPropertyInfo> _properties;

        private UvpClassInfo(Type type, UvpClassAttribute attribute)
        {
            Type = type;
            Attribute = attribute;
        }

        public Type Type { get; private set; }

        public UvpClassAttribute Attribute { get; private set; }

        public string Name
        {
            get { return Attribute.Name; }
        }

        public string UiName
        {
            get { return Attribute.UiName; }
        }

        public string Description
        {
            get { return Attribute.UiDescription; }
        }

        public UVPEnvironment TreeNameEnvironment
        {
            get { return Attribute.TreeNameEnvironment; }
        }

        /// <summary>
        /// The [UvpProperty] properties of the type (interfaces included).
        /// </summary>
        public IList<UvpPropertyInfo> Properties
        {
            get
            {
                if (_properties == null)
                {
                    IEnumerable<PropertyInfo> props = Type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // For an interface, GetProperties does not return members of the interfaces it
                    // extends, so they are added here; for classes, inherited non-private
                    // properties already come back.
                    if (Type.IsInterface)
                    {
                        props = props.Concat(Type.GetInterfaces().SelectMany(i => i.GetProperties()));
                    }
                    // Unmarked properties give null and are dropped. Grouping uses the attribute's
                    // UVP name, not the member name, and the first in order wins, so the type's
                    // own property beats one with the same UVP name from an extended interface.
                    _properties = props.Select(UvpPropertyInfo.CreateInstance).Where(p => p != null)
                                       .GroupBy(p => p.Name).Select(g => g.First()).ToList();
                }
                return _properties;
            }
        }

        public static IEnumerable<UvpClassInfo> Classes
        {
            get
            {
                lock (_lock)
                {
                    // A copy taken under the lock, so later registrations do not disturb a caller
                    // that is enumerating.
                    return _classes.ToList();
                }
            }
        }

        /// <summary>
        /// The info of the type (registered on first call); null when the attribute is missing.
        /// </summary>
        public static UvpClassInfo CreateInstance(Type type, UvpClassAttribute attribute)
        {
            // Null for either argument registers nothing; CreateInstance(Type) relies on this when
            // the type carries no attribute.
            if (type == null || attribute == null)
            {
                return null;
            }
            lock (_lock)
            {
                // When the type is already registered, the stored info is returned and this
                // attribute is ignored.
                UvpClassInfo info = _classes.FirstOrDefault(c => c.Type == type);
                if (info == null)
                {
                    info = new UvpClassInfo(type, attribute);
                    _classes.Add(info);
                }
                return info;
            }
        }

        public static UvpClassInfo CreateInstance(Type type)
        {
            // Only the type's own attribute counts (inherit false), so a subclass of a marked
            // class is not registered unless it is marked too.
            return type == null ? null : CreateInstance(type, (UvpClassAttribute)System.Attribute.GetCustomAttribute(type, typeof(UvpClassAttribute), false));
        }

        /// <summary>
        /// Registers the type when it carries [UvpClass].
        /// </summary>
        public static void AddUvpClass(Type type)
        {
            CreateInstance(type);
        }

        public static void AddUvpClass(Type type, UvpClassAttribute attribute)
        {
            CreateInstance(type, attribute);
        }

        public static UvpClassInfo GetClassByType(Type type)
        {
            if (type == null)
            {
                return null;
            }
            // On a miss, CreateInstance locks again and repeats the search, so a type registered
            // in between is not added twice.
            lock (_lock)
            {
                UvpClassInfo info = _classes.FirstOrDefault(c => c.Type == type);
                if (info != null)
                {
                    return info;
                }
            }
            return CreateInstance(type);
        }

        public static UvpClassInfo GetClassByName(string name)
        {
            lock (_lock)
            {
                // If two classes share a name, the one registered first is returned.
                return _classes.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        public static UvpClassInfo[] GetClassesByName(IEnumerable<string> names)
        {
            // A null sequence counts as empty, and unknown names are dropped. Duplicates and input
            // order are kept: ["a", "x", "a"] with only "a" registered gives two entries.
            return (names ?? Enumerable.Empty<string>()).Select(GetClassByName).Where(c => c != null).ToArray();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// One [UvpProperty] property.
    /// </summary>
    public class UvpPropertyInfo
    {
        public static readonly IComparer<UvpPropertyInfo> ComparerByUiName =
            Comparer<UvpPropertyInfo>.Create((x, y) => string.Compare(x == null ? null : x.UiName, y == null ? null : y.UiName, StringComparison.CurrentCulture));

        private UvpPropertyInfo(PropertyInfo property, UvpPropertyAttribute attribute)
        {
            Property = property;
            UvpAttribute = attribute;
        }

        public PropertyInfo Property { get; private set; }

        public UvpPropertyAttribute UvpAttribute { get; private set; }

        public string Name
        {
            get { return UvpAttribute.Name; }
        }

        public string UiName
        {
            get { return UvpAttribute.UiName; }
        }

        public string Description
        {
            get { return UvpAttribute.UiDescription; }
        }

        /// <summary>The type the property returns.</summary>
        public Type ReturnType
        {
            get { return Property.PropertyType; }
        }

        /// <summary>The item type when the property returns a sequence (array, IEnumerable&lt;T&gt;; not string), else ReturnType.</summary>
        public Type ReturnTypeAsSingleType
        {
            get { return ReturnType.GetEnumeratedType(); }
        }

        public UNIT_CLASS UnitClass
        {
            get { return UvpAttribute.UnitClass; }
        }

        public UVPEnvironment UvpEnvironment
        {
            get { return UvpAttribute.Environment; }
        }

        /// <summary>
        /// Null when the property carries no [UvpProperty].
        /// </summary>
        public static UvpPropertyInfo CreateInstance(PropertyInfo property)
        {
            if (property == null)
            {
                return null;
            }
            // With inherit true, an overriding property without its own attribute still counts
            // when its base declaration has one.
            var attribute = (UvpPropertyAttribute)System.Attribute.GetCustomAttribute(property, typeof(UvpPropertyAttribute), true);
            return attribute == null ? null : new UvpPropertyInfo(property, attribute);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
