/*
 * Holds the serializer's type knowledge in one process-wide instance: tag-to-type maps filled by
 * scanning assemblies for [SerializedClass], names registered for simple types, a text parser per
 * type, and a cache of each type's [Serialized] members. The instance is built eagerly, and its
 * constructor scans every loaded assembly and hooks AssemblyLoad so later assemblies are scanned
 * as they load. All maps share one lock; Scan records each assembly once, and the first concrete
 * type seen for a tag keeps it. An unknown tag triggers a single probe that loads the remaining
 * DLLs beside the program.
 */
using System;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Common.Persistence.Reflection
{
    /// <summary>
    /// How a registered simple type is stored.
    /// </summary>
    public enum SerializeType
    {
        Simple,
        Generic,
        Enumerable,
        Dictionary,
    }

    /// <summary>
    /// One [Serialized] member of a class.
    /// </summary>
    public class SerializedMemberInfo
    {
        /// <summary>
        /// GetMembers sets exactly one of Field and Property; the other stays null and picks the
        /// branch in MemberType, GetValue and SetValue.
        /// </summary>
        public string Tag;
        public SerializedAttribute Attribute;
        public FieldInfo Field;
        public PropertyInfo Property;

        public Type MemberType
        {
            get { return Field != null ? Field.FieldType : Property.PropertyType; }
        }

        public object GetValue(object owner)
        {
            return Field != null ? Field.GetValue(owner) : Property.GetValue(owner, null);
        }

        public void SetValue(object owner, object value)
        {
            if (Field != null)
            {
                Field.SetValue(owner, value);
            }
            else if (Property.CanWrite)
            {
                Property.SetValue(owner, value, null);
            }
        }
    }

    /// <summary>
    /// The serializer's knowledge of types: [SerializedClass] tags (found in every loaded assembly and
    /// in assemblies loaded later), names registered for simple types, and text parsers of types.
    /// </summary>
    public class ClassSerializationInfoCollection
    {
        private static readonly ClassSerializationInfoCollection _instance = new ClassSerializationInfoCollection();

        private readonly object _lock = new object();
        private readonly Dictionary<string, Type> _typesByTag = new Dictionary<string, Type>();
        private readonly Dictionary<Type, string> _tagsByType = new Dictionary<Type, string>();
        private readonly Dictionary<string, Type> _typesByName = new Dictionary<string, Type>();
        private readonly Dictionary<Type, string> _namesByType = new Dictionary<Type, string>();
        private readonly Dictionary<Type, IObjectParser> _parsers = new Dictionary<Type, IObjectParser>();
        private readonly Dictionary<Type, List<SerializedMemberInfo>> _members = new Dictionary<Type, List<SerializedMemberInfo>>();
        private readonly HashSet<Assembly> _scanned = new HashSet<Assembly>();
        private bool _probed;

        private ClassSerializationInfoCollection()
        {
            // The handler is attached before the loop, so an assembly loaded while the current
            // ones are scanned is not missed; one seen by both is scanned once, since Scan checks
            // _scanned.
            AppDomain.CurrentDomain.AssemblyLoad += (s, e) => Scan(e.LoadedAssembly);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Scan(a);
            }
        }

        public static ClassSerializationInfoCollection Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Values of the type are written as the parser's text.
        /// </summary>
        public void RegisterType(Type type, IObjectParser parser)
        {
            lock (_lock)
            {
                // A later registration for the same type replaces its parser.
                _parsers[type] = parser;
            }
        }

        /// <summary>
        /// Makes sure the type can be written; types without a tag or parser are stored by their name.
        /// </summary>
        public void RegisterTypeIfNeeded(Type type)
        {
            // Scans the type's assembly if that has not happened yet, which records the type's tag
            // when it carries [SerializedClass].
            Scan(type.Assembly);
        }

        /// <summary>
        /// Stores the type under the given name (names that older files used).
        /// </summary>
        public void RegisterSimpleType(Type type, string name, SerializeType serializeType)
        {
            lock (_lock)
            {
                // Both directions are set; registering a name again for another type redirects the
                // name, while the first type keeps its entry in _namesByType.
                _typesByName[name] = type;
                _namesByType[type] = name;
            }
        }

        public IObjectParser GetParser(Type type)
        {
            lock (_lock)
            {
                IObjectParser parser;
                return _parsers.TryGetValue(type, out parser) ? parser : null;
            }
        }

        public string GetTag(Type type)
        {
            // Scanning the type's assembly first lets a type from an assembly not seen yet be
            // found. The result is null when the type has no attribute, is abstract or a generic
            // definition, or lost its tag to a type scanned earlier.
            Scan(type.Assembly);
            lock (_lock)
            {
                string tag;
                return _tagsByType.TryGetValue(type, out tag) ? tag : null;
            }
        }

        /// <summary>
        /// The [SerializedClass] type of the tag. An unknown tag makes the program's assemblies that are not
        /// loaded yet (beside the program) load once, since a class is only found in a loaded assembly.
        /// </summary>
        public Type GetTypeByTag(string tag)
        {
            lock (_lock)
            {
                Type t;
                if (_typesByTag.TryGetValue(tag, out t))
                {
                    return t;
                }
                // The probe runs at most once per process; after it, an unknown tag returns null
                // without touching the disk again.
                if (!_probed)
                {
                    _probed = true;
                    LoadProgramAssemblies();
                    return _typesByTag.TryGetValue(tag, out t) ? t : null;
                }
                return null;
            }
        }

        private void LoadProgramAssemblies()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(dir) || !System.IO.Directory.Exists(dir))
            {
                return;
            }
            // Loaded assemblies are matched by simple name, ignoring case, against DLL file names;
            // only the program folder itself is searched, not its subfolders.
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetName().Name), System.StringComparer.OrdinalIgnoreCase);
            foreach (string file in System.IO.Directory.GetFiles(dir, "*.dll"))
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(file);
                if (loaded.Contains(name))
                {
                    continue;
                }
                try
                {
                    // LoadFrom raises AssemblyLoad, whose handler scans on this thread while the
                    // lock is held; the lock is re-entrant, and _scanned makes this second Scan
                    // return at once.
                    Scan(Assembly.LoadFrom(file));
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is System.IO.IOException || ex is System.Security.SecurityException)
                {
                    // Not a managed assembly of the program.
                }
            }
        }

        public string GetRegisteredName(Type type)
        {
            lock (_lock)
            {
                string name;
                return _namesByType.TryGetValue(type, out name) ? name : null;
            }
        }

        public Type GetTypeByRegisteredName(string name)
        {
            lock (_lock)
            {
                Type t;
                return _typesByName.TryGetValue(name, out t) ? t : null;
            }
        }

        /// <summary>
        /// The [Serialized] fields and properties of the type and its base types.
        /// </summary>
        public IList<SerializedMemberInfo> GetMembers(Type type)
        {
            lock (_lock)
            {
                List<SerializedMemberInfo> list;
                // Results are cached per type and the same list instance is returned on every
                // call, so a caller changing it changes the cache.
                if (_members.TryGetValue(type, out list))
                {
                    return list;
                }
                list = new List<SerializedMemberInfo>();
                var tags = new HashSet<string>();
                // DeclaredOnly visits each member once, at the level declaring it, while the loop
                // climbs from the type to just below object.
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        var a = (SerializedAttribute)Attribute.GetCustomAttribute(f, typeof(SerializedAttribute));
                        // The first member seen for a tag wins: members of a derived class come
                        // before those of its bases, and fields before properties at the same
                        // level, so a base member whose tag is taken is left out.
                        if (a != null && tags.Add(a.Tag))
                        {
                            list.Add(new SerializedMemberInfo { Tag = a.Tag, Attribute = a, Field = f });
                        }
                    }
                    foreach (PropertyInfo p in t.GetProperties(flags))
                    {
                        var a = (SerializedAttribute)Attribute.GetCustomAttribute(p, typeof(SerializedAttribute));
                        // Indexed properties and properties without a getter are left out.
                        if (a != null && p.GetIndexParameters().Length == 0 && p.CanRead && tags.Add(a.Tag))
                        {
                            list.Add(new SerializedMemberInfo { Tag = a.Tag, Attribute = a, Property = p });
                        }
                    }
                }
                _members[type] = list;
                return list;
            }
        }

        private void Scan(Assembly assembly)
        {
            if (assembly == null || assembly.IsDynamic)
            {
                return;
            }
            lock (_lock)
            {
                // The assembly is marked before its types are read, so one whose types cannot be
                // read is not tried again.
                if (!_scanned.Add(assembly))
                {
                    return;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // Types that did load are still scanned when others in the assembly fail.
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    return;
                }
                foreach (Type t in types)
                {
                    SerializedClassAttribute a;
                    try
                    {
                        a = (SerializedClassAttribute)Attribute.GetCustomAttribute(t, typeof(SerializedClassAttribute), false);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // An abstract class is never written or read as itself: a tag it shares with its concrete
                    // subclass (e.g. 025's OccSingleWireBase/OccWire "o3_wire") belongs to the subclass.
                    if (a == null || t.IsGenericTypeDefinition || t.IsAbstract)
                    {
                        continue;
                    }
                    // Without a name on the attribute, the type's full name is the tag.
                    string tag = string.IsNullOrEmpty(a.Name) ? t.FullName : a.Name;
                    // The first type recorded for a tag keeps it; another type with the same tag
                    // is logged and gets no entry in either map, and the same type seen again is
                    // skipped silently.
                    if (_typesByTag.ContainsKey(tag))
                    {
                        if (_typesByTag[tag] != t)
                        {
                            Log.WriteVerbose("Serialization: class tag {0} of {1} is already used by {2}", tag, t.FullName, _typesByTag[tag].FullName);
                        }
                        continue;
                    }
                    _typesByTag[tag] = t;
                    _tagsByType[t] = tag;
                }
            }
        }
    }
}
