using System;
using System.Reflection;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Attributes;


namespace QUADATO.Harness.Core.Serialization
{
    /// <summary>
    /// Provides static methods for get information about serialized
    /// class contstruction.
    /// </summary>
    public static class SerInfo
    {
        /// <summary>
        /// Maps each registered type to its numeric id and back. Register overwrites, so a later
        /// type with the same id or the same type wins in both maps.
        /// </summary>
        private static Dictionary<Type, int> _dictTS;
        private static Dictionary<int, Type> _dictST;

        private static bool __loaded;
        /// <summary>
        /// Builds the registry once per AppDomain, so only assemblies already loaded at that moment
        /// are scanned.
        /// </summary>
        static SerInfo()
        {
            _dictTS = new Dictionary<Type, int>();
            _dictST = new Dictionary<int, Type>();
            __loaded = false;
            Init();
        }

        private static void Register(Type typ, int id)
        {
            // Both maps are written together so that Get(int) and Get(Type) stay inverse for every
            // registered pair.
            _dictST[id] = typ;
            _dictTS[typ] = id;
        }

        public static Type Get(int id)
        {
            // Throws KeyNotFoundException for an id that was never registered. There is no
            // fallback.
            return _dictST[id];
        }

        public static int Get(Type t)
        {
            // Throws KeyNotFoundException for an unregistered type.
            return _dictTS[t];
        }



        private static void Init()
        {
            if (__loaded) return;
            // Built-in ids are fixed values written into binary data. Changing one makes existing
            // data read back as a different type.
            Register(typeof(int), 0);
            Register(typeof(long), 1);
            Register(typeof(double), 2);
            Register(typeof(float), 3);
            Register(typeof(decimal), 4);
            Register(typeof(short), 5);
            Register(typeof(ushort), 6);
            Register(typeof(uint), 7);
            Register(typeof(ulong), 8);
            Register(typeof(byte), 9);
            Register(typeof(sbyte), 10);
            Register(typeof(string), 20);
            Register(typeof(char), 21);
            Register(typeof(DateTime), 25);

            var all = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var asm in all)
            {
                // Only assemblies whose full name contains "QUADATO.Harness." are scanned for
                // BinSerAttribute types.
                if (asm.FullName.Contains("QUADATO.Harness."))
                {
                    // GetExportedTypes only returns public types, so non-public classes carrying
                    // the attribute are never registered.
                    var exportedTypes = asm.GetExportedTypes();
                    foreach (var t in exportedTypes)
                    {
                        var a = GetAttrib(t);
                        // An attribute id equal to a built-in id such as 0 or 20 replaces that
                        // built-in mapping.
                        if (a != null)
                            Register(t, a.ID);
                    }
                }
            }
            __loaded = true;

        }

        /// <summary>
        /// returns attributes of given type
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static BinSerAttribute GetAttrib(Type t)
        {
            //get BinSerAttribute
            object[] arr = t.GetCustomAttributes(typeof(BinSerAttribute), true);
            // With inherit set to true, a subclass without its own attribute picks up its base
            // class's attribute and id.
            if (arr.Length == 0)
                return null;
            else
                return arr[0] as BinSerAttribute;
        }



    }
    /// <summary>
    /// Provides information about serialized class type.
    /// </summary>
    public class ClassInfo
    {
        private Type _targetType;
        private object _Instance;

        public object Instance
        {
            get => _Instance;
            set => _Instance = value;
        }

        public ClassInfo(Type target)
        {
            _targetType = target;
        }


        /// <summary>
        /// Returns null and logs the error when the type has no usable parameterless constructor or
        /// its constructor throws.
        /// </summary>
        public object CreateInstance()
        {
            try
            {
                _Instance = Activator.CreateInstance(_targetType);
                return _Instance;
            }
            catch (Exception e)
            {
                Log.Write("ClassInfo.CreateInstance", String.Format("Cannot create instance of a type : {0} \n {1}",
                    _targetType.FullName, e.Message));
                return null;
            }
        }

        public Type GetType(string fieldName)
        {
            // Looks at public and non-public instance fields declared on the type. Inherited
            // private fields are not found.
            FieldInfo fi = _targetType.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (fi == null)
                return null;
            return fi.FieldType;
        }

        public static bool IsSimple(Type t)
        {
            // Covers fewer types than the registry: uint, ushort, ulong and char are not simple
            // here, while bool is.
            return (t == typeof(string) ||
                t == typeof(double) ||
                t == typeof(int) ||
                t == typeof(float) ||
                t == typeof(short) ||
                t == typeof(long) ||
                t == typeof(decimal) ||
                t == typeof(byte) ||
                t == typeof(sbyte) ||
                t == typeof(bool) ||
                t == typeof(DateTime) ||
                t.IsEnum);
        }

        /// <summary>
        /// Determines if type of the field is "simple" - simple type is int,double,float,string,bool,DateTime etc
        /// Simple types can be serialized with binary writer and read with binary reader.
        /// Other types are serialzed in stream (incomplete)
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool IsSimpleType(string fieldName, out Type typ)
        {
            // For an unknown field, typ is null and the result is false.
            typ = GetType(fieldName);
            return typ != null && IsSimple(typ);
        }

        /// <summary>
        /// sets value of the field.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="Obj"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool SetValue(string fieldName, object Obj, object val)
        {
            FieldInfo fi = _targetType.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (fi == null)
                return false;
            fi.SetValue(Obj, val);
            return true;
        }

        /// <summary>
        /// returns true if field was set or false if not (field does not exists
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool SetValue(string fieldName, object val)
        {
            // Uses the instance set by CreateInstance or Instance. With a null instance,
            // FieldInfo.SetValue throws for an instance field.
            return SetValue(fieldName, _Instance, val);
        }

        /// <summary>
        /// Sets the field as empty string or empty array - only used in deserialization.
        /// </summary>
        /// <param name="name"></param>
        public void SetFieldEmpty(String name)
        {
            if (_Instance == null) return;
            FieldInfo _fi = _targetType.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // An unknown field name makes _fi null and the field is left as it is.
            if (_fi == null) return;
            if (_fi.FieldType.IsArray)
            {
                // All dimensions are zero, so a rank-2 int field gets an empty int[0,0].
                int[] lngths = new int[_fi.FieldType.GetArrayRank()];
                _fi.SetValue(_Instance, Array.CreateInstance(_fi.FieldType.GetElementType(), lngths));
            }
            else
                if (_fi.FieldType == typeof(String))
                _fi.SetValue(_Instance, "");
            else
                _fi.SetValue(_Instance, Activator.CreateInstance(_fi.FieldType));
        }

        public static string GetFullQualifiedName(Type t)
        {
            // Core library types are left unqualified, since Type.GetType resolves them without an
            // assembly name.
            if (t.Assembly.FullName.Contains("mscorlib"))
                return t.FullName;
            // Example: "Ns.Foo, MyLib". Version and public key are dropped, so any loaded version
            // of the assembly can match.
            return String.Format("{0}, {1}", t.FullName, GetAssemblyName(t));

        }

        public static string GetAssemblyName(Type t)
        {
            return t.Assembly.FullName.Split(',')[0];
        }

        public static object CreateDefaultInstance(Type t)
        {

            if (t == typeof(String))
                return "";
            // Value types yield their zero value. Reference types need a parameterless
            // constructor.
            return Activator.CreateInstance(t);
        }

    }
}
