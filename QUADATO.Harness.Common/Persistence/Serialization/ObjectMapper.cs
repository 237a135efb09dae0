/*
 * Maps an object graph to a Node tree for the codecs and back again. ToNode tries a fixed sequence
 * of representations (primitive, parsed text, enum, Type, bytes, self-serialized, reference,
 * array, dictionary, list, tagged object, BinaryFormatter) and recurses into members and items.
 * FromNode dispatches on the node kind and uses TryConvert to fit each read value to the declared
 * member, element or key type. Reference-type containers and objects get an id when first written,
 * and any later meeting becomes a Ref node; reading registers each such value under its id before
 * its children, so shared and cyclic references come back as one instance. The id tables live in
 * the instance and are never cleared, so one mapper serves one write or one read pass.
 */
using System;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using QUADATO.Harness.Common.Persistence.Reflection;

namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// Turns an object graph into a tree of Nodes and back. [SerializedClass] objects store their
    /// [Serialized] members by tag; lists, arrays and dictionaries store their items; an object met
    /// twice is stored once and referred to. On reading, a tag the class no longer has goes to the
    /// object's removed-field handler (or is skipped), and an unknown class tag reads as null.
    /// </summary>
    public class ObjectMapper
    {
        /// <summary>
        /// Every text conversion uses the invariant culture, so numbers written on one machine
        /// parse the same on another.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly ClassSerializationInfoCollection _info = ClassSerializationInfoCollection.Instance;
        /// <summary>
        /// Keyed by identity rather than Equals, so two equal but separate objects are stored
        /// twice, while one object met twice is stored once.
        /// </summary>
        private readonly Dictionary<object, int> _written = new Dictionary<object, int>(ReferenceEqualityComparer.Default);
        private readonly Dictionary<int, object> _read = new Dictionary<int, object>();
        /// <summary>
        /// Pre-incremented before use, so the first id is 1 and 0 always means "no id", which
        /// Register and the XML codec both rely on.
        /// </summary>
        private int _nextId;

        /// <summary>
        /// Types stored as Primitive nodes; the string value is what goes into the node's Type.
        /// </summary>
        private static readonly Dictionary<Type, string> PrimitiveNames = new Dictionary<Type, string>
        {
            { typeof(string), "string" }, { typeof(bool), "bool" }, { typeof(byte), "byte" }, { typeof(sbyte), "sbyte" },
            { typeof(char), "char" }, { typeof(short), "short" }, { typeof(ushort), "ushort" }, { typeof(int), "int" },
            { typeof(uint), "uint" }, { typeof(long), "long" }, { typeof(ulong), "ulong" }, { typeof(float), "float" },
            { typeof(double), "double" }, { typeof(decimal), "decimal" }, { typeof(DateTime), "datetime" },
            { typeof(TimeSpan), "timespan" }, { typeof(Guid), "guid" },
        };
        /// <summary>
        /// Inverse lookup, used by TextToPrimitive for the names it has no special case for.
        /// </summary>
        private static readonly Dictionary<string, Type> PrimitiveTypes = PrimitiveNames.ToDictionary(p => p.Value, p => p.Key);

        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Default = new ReferenceEqualityComparer();

            /// <summary>
            /// Hides the static object.Equals(object, object) and implements the interface with
            /// pure reference comparison.
            /// </summary>
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                // RuntimeHelpers.GetHashCode ignores any GetHashCode override, which keeps hashing
                // consistent with the identity test.
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        #region Writing

        public Node ToNode(object value, string name)
        {
            if (value == null)
            {
                return new Node(name, NodeKind.Null);
            }
            Type type = value.GetType();

            string primitive;
            // A parser registered for a primitive type takes precedence, so such values are
            // written as Parsed nodes instead.
            if (PrimitiveNames.TryGetValue(type, out primitive) && _info.GetParser(type) == null)
            {
                return new Node(name, NodeKind.Primitive) { Type = primitive, Text = PrimitiveToText(value) };
            }
            IObjectParser parser = _info.GetParser(type);
            if (parser != null)
            {
                return new Node(name, NodeKind.Parsed) { Type = TypeNames.ToName(type), Text = parser.GetParsableText(value) };
            }
            if (type.IsEnum)
            {
                return new Node(name, NodeKind.Enum) { Type = TypeNames.ToName(type), Text = Convert.ToInt64(value, Inv).ToString(Inv) };
            }
            if (value is Type)
            {
                return new Node(name, NodeKind.Type) { Text = TypeNames.ToName((Type)value) };
            }
            if (value is byte[])
            {
                return new Node(name, NodeKind.Bytes) { Text = Convert.ToBase64String((byte[])value) };
            }
            if (value is IOwnSerialize)
            {
                return new Node(name, NodeKind.Own) { Type = TypeNames.ToName(type), Text = Convert.ToBase64String(((IOwnSerialize)value).BinSer() ?? new byte[0]) };
            }

            // The reference check comes after the primitive, parsed, enum, Type, byte-array and
            // self-serialized cases, so those values are written in full every time they are met
            // and are never shared.
            if (!type.IsValueType)
            {
                int id;
                if (_written.TryGetValue(value, out id))
                {
                    return new Node(name, NodeKind.Ref) { Id = id };
                }
            }

            // Arrays are tested first because they also implement IList; the element type is
            // stored, not the array type.
            if (type.IsArray)
            {
                var node = NewTracked(name, NodeKind.Array, value);
                node.Type = TypeNames.ToName(type.GetElementType());
                foreach (object item in (Array)value)
                {
                    node.Add(ToNode(item, "i"));
                }
                return node;
            }
            if (value is IDictionary)
            {
                var node = NewTracked(name, NodeKind.Dictionary, value);
                node.Type = TypeNames.ToName(type);
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    // Each entry becomes a pair node with children k and v; the pair's own kind is
                    // Null, and ReadDictionary reads only its children.
                    var pair = new Node("e", NodeKind.Null);
                    pair.Add(ToNode(e.Key, "k"));
                    pair.Add(ToNode(e.Value, "v"));
                    node.Add(pair);
                }
                return node;
            }
            if (value is IList)
            {
                var node = NewTracked(name, NodeKind.List, value);
                node.Type = TypeNames.ToName(type);
                foreach (object item in (IList)value)
                {
                    node.Add(ToNode(item, "i"));
                }
                return node;
            }
            // Tagged classes are checked after the collection cases, so a tagged class that
            // implements IList or IDictionary is stored as a collection.
            if (_info.GetTag(type) != null)
            {
                return ObjectToNode(value, type, name);
            }
            // The fallback stores the whole value as one opaque base64 block, and references
            // inside it are not shared with the rest of the tree.
            if (type.IsSerializable)
            {
                var formatter = new BinaryFormatter();
                using (var ms = new MemoryStream())
                {
                    formatter.Serialize(ms, value);
                    return new Node(name, NodeKind.Binary) { Type = TypeNames.ToName(type), Text = Convert.ToBase64String(ms.ToArray()) };
                }
            }
            throw new SerializationException("Type " + type.FullName + " is neither [SerializedClass] nor serializable");
        }

        /// <summary>
        /// Callers create the node this way before adding children, so a child that points back at
        /// the container finds it in _written and becomes a Ref. Example: a list that contains
        /// itself gets Id 1, and its item is written as Ref 1. Value types get no id.
        /// </summary>
        private Node NewTracked(string name, NodeKind kind, object value)
        {
            var node = new Node(name, kind);
            if (!value.GetType().IsValueType)
            {
                node.Id = ++_nextId;
                _written[value] = node.Id;
            }
            return node;
        }

        private Node ObjectToNode(object value, Type type, string name)
        {
            var node = NewTracked(name, NodeKind.Object, value);
            node.Type = TypeNames.ToName(type);
            // BeforeSerialize runs before any member is read and AfterSerialize runs after the
            // last one, so the object can prepare and restore member values around the write.
            var custom = value as ICustomSerializable;
            if (custom != null)
            {
                custom.BeforeSerialize();
            }
            foreach (SerializedMemberInfo m in _info.GetMembers(type))
            {
                // ShouldSerialize is consulted only for members whose attribute asks for it, and
                // only when the object implements ICustomSerializable; a skipped member has no
                // child node, so on reading it keeps whatever value creation gave it.
                if (m.Attribute.ShouldAskForSer && custom != null && !custom.ShouldSerialize(m.Tag))
                {
                    continue;
                }
                Node child = ToNode(m.GetValue(value), m.Tag);
                child.AsAttribute = m.Attribute.AsXmlAttribute;
                node.Add(child);
            }
            if (custom != null)
            {
                custom.AfterSerialize();
            }
            return node;
        }

        private static string PrimitiveToText(object value)
        {
            // Format R asks for a string that parses back to the same float or double value.
            if (value is float)
            {
                return ((float)value).ToString("R", Inv);
            }
            if (value is double)
            {
                return ((double)value).ToString("R", Inv);
            }
            if (value is DateTime)
            {
                // ToBinary keeps the DateTime kind along with the ticks, and FromBinary in
                // TextToPrimitive reverses it.
                return ((DateTime)value).ToBinary().ToString(Inv);
            }
            if (value is TimeSpan)
            {
                return ((TimeSpan)value).Ticks.ToString(Inv);
            }
            if (value is char)
            {
                // A char is stored as its code number, for example 'A' as 65, so control
                // characters and lone surrogates survive in text form.
                return ((int)(char)value).ToString(Inv);
            }
            // Everything else goes through Convert.ToString; bool gives True or False, which
            // bool.Parse reads back.
            return Convert.ToString(value, Inv);
        }

        private static object TextToPrimitive(string typeName, string text)
        {
            // These formats are handled first because Convert.ChangeType cannot read them; for
            // example, timespan text 600000000 becomes 60 seconds. A missing string text reads as
            // empty, because null strings are written as Null nodes and never reach here.
            switch (typeName)
            {
                case "string": return text ?? string.Empty;
                case "datetime": return DateTime.FromBinary(long.Parse(text, Inv));
                case "timespan": return new TimeSpan(long.Parse(text, Inv));
                case "guid": return new Guid(text);
                case "char": return (char)int.Parse(text, Inv);
                case "bool": return bool.Parse(text);
            }
            Type t;
            if (!PrimitiveTypes.TryGetValue(typeName, out t))
            {
                throw new SerializationException("Unknown primitive type " + typeName);
            }
            // The remaining numeric types are parsed with the invariant culture; malformed text
            // throws FormatException or OverflowException to the caller.
            return Convert.ChangeType(text, t, Inv);
        }

        #endregion

        #region Reading

        /// <summary>
        /// Reads a node; expected is the declared type (may be null or object).
        /// </summary>
        public object FromNode(Node node, Type expected)
        {
            // Kinds not listed here give null.
            switch (node.Kind)
            {
                case NodeKind.Null:
                    return null;
                case NodeKind.Ref:
                    {
                        object o;
                        // A Ref resolves only to an id already registered by an earlier node in
                        // reading order; an unknown id gives null rather than an error.
                        return _read.TryGetValue(node.Id, out o) ? o : null;
                    }
                case NodeKind.Primitive:
                    return TextToPrimitive(node.Type, node.Text);
                case NodeKind.Parsed:
                    {
                        // An unknown type name, or a type with no registered parser, gives null.
                        Type t = TypeNames.FromName(node.Type);
                        IObjectParser parser = t == null ? null : _info.GetParser(t);
                        return parser == null ? null : parser.ParseObject(node.Text);
                    }
                case NodeKind.Enum:
                    {
                        Type t = TypeNames.FromName(node.Type);
                        long v = long.Parse(node.Text, Inv);
                        // If the enum type cannot be found, the raw value comes back as a boxed
                        // long, which TryConvert can still fit to an enum member.
                        return t == null ? v : Enum.ToObject(t, v);
                    }
                case NodeKind.Type:
                    return TypeNames.FromName(node.Text);
                case NodeKind.Bytes:
                    return Convert.FromBase64String(node.Text ?? "");
                case NodeKind.Own:
                    {
                        Type t = TypeNames.FromName(node.Type);
                        if (t == null)
                        {
                            return null;
                        }
                        // The instance is built by CreateInstance without constructor arguments
                        // and then filled from the stored bytes; a type that does not implement
                        // IOwnSerialize makes the cast throw.
                        var own = (IOwnSerialize)CreateInstance(t);
                        own.BinDeser(Convert.FromBase64String(node.Text ?? ""));
                        return own;
                    }
                case NodeKind.Binary:
                    {
                        var formatter = new BinaryFormatter();
                        using (var ms = new MemoryStream(Convert.FromBase64String(node.Text ?? "")))
                        {
                            try
                            {
                                return formatter.Deserialize(ms);
                            }
                            catch (SerializationException ex)
                            {
                                Log.WriteVerbose("Serialization: value of {0} skipped ({1})", node.Type, ex.Message);
                                return null;
                            }
                        }
                    }
                case NodeKind.Array:
                    {
                        // An unknown element type falls back to object, so the items are kept as
                        // they were read.
                        Type elem = TypeNames.FromName(node.Type) ?? typeof(object);
                        Array array = Array.CreateInstance(elem, node.Count);
                        // Registered before the items are read, so an item that refers back to the
                        // array resolves to it.
                        Register(node, array);
                        for (int i = 0; i < node.Count; i++)
                        {
                            object item;
                            // An item that cannot be fitted to the element type leaves its slot at
                            // the default, for example 0 in an int array, so the array length
                            // always equals the child count.
                            if (TryConvert(FromNode(node.Children[i], elem), elem, out item))
                            {
                                array.SetValue(item, i);
                            }
                        }
                        return array;
                    }
                case NodeKind.List:
                    return ReadList(node, expected);
                case NodeKind.Dictionary:
                    return ReadDictionary(node, expected);
                case NodeKind.Object:
                    return ReadObject(node);
            }
            return null;
        }

        private void Register(Node node, object value)
        {
            // Nodes with id 0 were never tracked and cannot be referred to, so they are not
            // stored.
            if (node.Id != 0)
            {
                _read[node.Id] = value;
            }
        }

        private object ReadList(Node node, Type expected)
        {
            // The stored type wins; if it is unknown or not a list, a concrete expected list type
            // is used instead, otherwise List<object>.
            Type t = TypeNames.FromName(node.Type);
            if (t == null || !typeof(IList).IsAssignableFrom(t))
            {
                t = expected != null && typeof(IList).IsAssignableFrom(expected) && !expected.IsAbstract && !expected.IsInterface ? expected : typeof(List<object>);
            }
            var list = (IList)CreateInstance(t);
            Register(node, list);
            Type itemType = ItemType(t);
            for (int i = 0; i < node.Count; i++)
            {
                object item;
                // Items that do not fit the item type are dropped, so the list read back can be
                // shorter than the stored one.
                if (TryConvert(FromNode(node.Children[i], itemType), itemType, out item))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        private object ReadDictionary(Node node, Type expected)
        {
            Type t = TypeNames.FromName(node.Type);
            if (t == null || !typeof(IDictionary).IsAssignableFrom(t))
            {
                t = expected != null && typeof(IDictionary).IsAssignableFrom(expected) && !expected.IsAbstract && !expected.IsInterface ? expected : typeof(Dictionary<object, object>);
            }
            var dict = (IDictionary)CreateInstance(t);
            Register(node, dict);
            Type keyType = typeof(object), valueType = typeof(object);
            // Key and value types come from the IDictionary<,> the type implements; a non-generic
            // dictionary keeps object for both.
            Type generic = FindGeneric(t, typeof(IDictionary<,>));
            if (generic != null)
            {
                keyType = generic.GetGenericArguments()[0];
                valueType = generic.GetGenericArguments()[1];
            }
            for (int i = 0; i < node.Count; i++)
            {
                Node pair = node.Children[i];
                object key, value;
                // A pair needs exactly two children; null keys and pairs whose key or value does
                // not fit are skipped, and a repeated key overwrites the earlier value.
                if (pair.Count == 2 && TryConvert(FromNode(pair.Children[0], keyType), keyType, out key) && key != null
                    && TryConvert(FromNode(pair.Children[1], valueType), valueType, out value))
                {
                    dict[key] = value;
                }
            }
            return dict;
        }

        private object ReadObject(Node node)
        {
            Type t = TypeNames.FromName(node.Type);
            if (t == null)
            {
                // A class that no longer exists: its members are read and dropped.
                Log.WriteVerbose("Serialization: unknown class {0} skipped", node.Type);
                // Registering null under the id makes later Refs to this object read as null;
                // reading the children still registers any tracked values nested inside, so Refs
                // to those elsewhere in the tree resolve.
                Register(node, null);
                if (node.Children != null)
                {
                    foreach (Node child in node.Children)
                    {
                        FromNode(child, null);
                    }
                }
                return null;
            }
            object obj = CreateInstance(t);
            // Registered before members are read, so cyclic references back to this object resolve
            // to the new instance.
            Register(node, obj);
            var custom = obj as ICustomSerializable;
            if (custom != null)
            {
                // BeforeDeserialize runs after construction and before any member is set;
                // AfterDeserialize runs once all stored members have been applied.
                custom.BeforeDeserialize();
            }
            var withRemoved = obj as IWithRemovedFields;
            IVersionDeserializer versions = withRemoved != null ? withRemoved.RemovedFieldHandler : null;
            IList<SerializedMemberInfo> members = _info.GetMembers(t);
            if (node.Children != null)
            {
                foreach (Node child in node.Children)
                {
                    SerializedMemberInfo member = null;
                    // Members are matched to children by tag with a linear search; members that
                    // have no child in the node keep whatever CreateInstance left in them.
                    for (int i = 0; i < members.Count; i++)
                    {
                        if (members[i].Tag == child.Name)
                        {
                            member = members[i];
                            break;
                        }
                    }
                    // A child with no matching member is still read, without a declared type, so
                    // its nested ids get registered and the value can be offered to the
                    // removed-field handler.
                    object value = FromNode(child, member != null ? member.MemberType : null);
                    if (member == null)
                    {
                        if (versions == null || !versions.DeserializeRemovedField(child.Name, value))
                        {
                            Log.WriteSuperVerbose("Serialization: field {0} of {1} skipped", child.Name, t.Name);
                        }
                        continue;
                    }
                    // If a RemovedFieldHandler lists this field and the stored value is not
                    // already of the member's type, conversion is skipped and the value goes
                    // straight to DeserializeChangedField, so the handler can reinterpret an old
                    // layout.
                    bool changed = versions is RemovedFieldHandler && ((RemovedFieldHandler)versions).Contains(child.Name)
                                   && value != null && !member.MemberType.IsInstanceOfType(value);
                    object converted;
                    // A value TryConvert cannot fit is also offered to DeserializeChangedField;
                    // with no handler, or when the handler returns false, the member keeps its
                    // current value.
                    if (!changed && TryConvert(value, member.MemberType, out converted))
                    {
                        member.SetValue(obj, converted);
                    }
                    else if (versions == null || !versions.DeserializeChangedField(child.Name, value))
                    {
                        Log.WriteSuperVerbose("Serialization: field {0} of {1} does not fit {2}", child.Name, t.Name, member.MemberType.Name);
                    }
                }
            }
            if (custom != null)
            {
                custom.AfterDeserialize();
            }
            return obj;
        }

        #endregion

        #region Helpers

        public static object CreateInstance(Type t)
        {
            // Value types always have a default constructor, which Activator calls.
            if (t.IsValueType)
            {
                return Activator.CreateInstance(t);
            }
            // Any parameterless constructor is used, public or not.
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                return ctor.Invoke(null);
            }
            // Without one, the object is created without running any constructor or field
            // initializer, so every field starts at its default.
            return FormatterServices.GetUninitializedObject(t);
        }

        private static Type ItemType(Type listType)
        {
            // Example: List<int> yields int, and a non-generic ArrayList yields object.
            Type generic = FindGeneric(listType, typeof(IList<>));
            return generic != null ? generic.GetGenericArguments()[0] : typeof(object);
        }

        private static Type FindGeneric(Type type, Type genericInterface)
        {
            // The type itself is checked first because GetInterfaces on an interface such as
            // IList<int> does not include that interface; otherwise the first matching interface
            // is taken.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
            {
                return type;
            }
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
        }

        /// <summary>
        /// Fits a read value to the target type: as it is, enum from number, number to number,
        /// or a collection copied item by item into the target collection type.
        /// </summary>
        public static bool TryConvert(object value, Type target, out object result)
        {
            // result starts as the value itself, so every early success returns the value
            // unchanged.
            result = value;
            if (target == null || target == typeof(object))
            {
                return true;
            }
            if (value == null)
            {
                // Null fits reference types and Nullable<T>, but not other value types.
                return !target.IsValueType || Nullable.GetUnderlyingType(target) != null;
            }
            if (target.IsInstanceOfType(value))
            {
                return true;
            }
            // Nullable targets convert to their underlying type; the boxed result is the same
            // either way.
            Type underlying = Nullable.GetUnderlyingType(target) ?? target;
            try
            {
                if (underlying.IsEnum)
                {
                    // Numbers and other enums map by numeric value, for example 2 to the enum
                    // member whose value is 2; strings are parsed by member name.
                    if (value is Enum || value is IConvertible && !(value is string))
                    {
                        result = Enum.ToObject(underlying, Convert.ToInt64(value, Inv));
                        return true;
                    }
                    if (value is string)
                    {
                        result = Enum.Parse(underlying, (string)value);
                        return true;
                    }
                    return false;
                }
                // Numeric conversion excludes string sources for non-string targets and bool on
                // either side, so "12" does not become 12 and true does not become 1. Example:
                // long 5 fits int as 5, while 3000000000 overflows and the method returns false.
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying) && !(value is string && underlying != typeof(string)) && !(value is bool) && underlying != typeof(bool))
                {
                    result = Convert.ChangeType(value, underlying, Inv);
                    return true;
                }
                if (value is IEnumerable && !(value is string))
                {
                    // Array, dictionary and list targets are rebuilt item by item; unlike
                    // ReadList, a single item that does not fit fails the whole conversion.
                    if (underlying.IsArray)
                    {
                        Type elem = underlying.GetElementType();
                        var items = new List<object>();
                        foreach (object item in (IEnumerable)value)
                        {
                            object c;
                            if (!TryConvert(item, elem, out c))
                            {
                                return false;
                            }
                            items.Add(c);
                        }
                        Array array = Array.CreateInstance(elem, items.Count);
                        for (int i = 0; i < items.Count; i++)
                        {
                            array.SetValue(items[i], i);
                        }
                        result = array;
                        return true;
                    }
                    // Dictionary and list targets must be concrete so that CreateInstance can
                    // build them.
                    if (value is IDictionary && typeof(IDictionary).IsAssignableFrom(underlying) && !underlying.IsAbstract && !underlying.IsInterface)
                    {
                        var dict = (IDictionary)CreateInstance(underlying);
                        Type g = FindGeneric(underlying, typeof(IDictionary<,>));
                        Type kt = g != null ? g.GetGenericArguments()[0] : typeof(object);
                        Type vt = g != null ? g.GetGenericArguments()[1] : typeof(object);
                        foreach (DictionaryEntry e in (IDictionary)value)
                        {
                            object k, v;
                            // A null key that passes conversion makes the indexer throw
                            // ArgumentNullException, which is an ArgumentException and ends in the
                            // catch below.
                            if (!TryConvert(e.Key, kt, out k) || !TryConvert(e.Value, vt, out v))
                            {
                                return false;
                            }
                            dict[k] = v;
                        }
                        result = dict;
                        return true;
                    }
                    if (typeof(IList).IsAssignableFrom(underlying) && !underlying.IsAbstract && !underlying.IsInterface)
                    {
                        var list = (IList)CreateInstance(underlying);
                        Type elem = ItemType(underlying);
                        foreach (object item in (IEnumerable)value)
                        {
                            object c;
                            if (!TryConvert(item, elem, out c))
                            {
                                return false;
                            }
                            list.Add(c);
                        }
                        result = list;
                        return true;
                    }
                }
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
            }
            // The listed conversion exceptions end here with a null result and false; other
            // exception types propagate to the caller.
            result = null;
            return false;
        }

        #endregion
    }
}
