using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Common.Uvp
{
    /// <summary>
    /// Reflection helpers of the UVP system (property paths over object graphs).
    /// </summary>
    public static class ReflectionUtilities
    {
        /// <summary>Binding flag sets used to look up properties.</summary>
        public static class PropertyFlags
        {
            /// <summary>Public instance properties (the set method is checked by GetProperty).</summary>
            public const BindingFlags PublicInstanceWithSetMethod = BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty;
        }

        /// <summary>Any sequence type except string.</summary>
        public static bool IsEnumerable(this Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }

        /// <summary>The item type of a sequence type (object for untyped ones); null for other types.</summary>
        public static Type GetEnumerableType(this Type type)
        {
            if (!type.IsEnumerable())
            {
                return null;
            }
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            Type generic = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return generic != null ? generic.GetGenericArguments()[0] : typeof(object);
        }

        /// <summary>The item type of a sequence type, else the type itself.</summary>
        public static Type GetEnumeratedType(this Type type)
        {
            return type.GetEnumerableType() ?? type;
        }

        public static bool IsNumeric(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsInteger() || type.IsFloat();
        }

        public static bool IsInteger(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)
                   || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) || type == typeof(sbyte);
        }

        public static bool IsFloat(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(float) || type == typeof(double) || type == typeof(decimal);
        }

        /// <summary>How deep arrays nest in the type: 0 for no array, 1 for T[], 2 for T[][] ...</summary>
        public static int GetArrayOfArraysRank(this Type type)
        {
            int rank = 0;
            while (type != null && type.IsArray)
            {
                rank++;
                type = type.GetElementType();
            }
            return rank;
        }

        /// <summary>The innermost element type of nested arrays (the type itself when it is no array).</summary>
        public static Type GetArrayOfArraysType(this Type type)
        {
            while (type.IsArray)
            {
                type = type.GetElementType();
            }
            return type;
        }

        public static Type CreateArrayType(this Type type)
        {
            return type.MakeArrayType();
        }

        /// <summary>Whether the property can be read from an object of the type.</summary>
        public static bool IsPropertyInvokable(this PropertyInfo property, Type type)
        {
            MethodInfo getter = property.GetGetMethod(true);
            return getter != null && getter.GetParameters().Length == 0 && type != null
                   && (property.DeclaringType.IsAssignableFrom(type) || (property.ReflectedType != null && property.ReflectedType.IsAssignableFrom(type)));
        }

        /// <summary>The items of the list in an array of their common element type (the type of the first item; object when empty).</summary>
        public static Array ArrayListToTypedArray(this ArrayList list)
        {
            Type elementType = list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(object);
            if (list.Cast<object>().Any(o => o != null && !elementType.IsInstanceOfType(o)))
            {
                elementType = typeof(object);
            }
            Array array = Array.CreateInstance(elementType, list.Count);
            list.CopyTo(array);
            return array;
        }

        public static object TypeGetCustomAttribute(Type type, Type attributeType, bool inherit)
        {
            return type == null ? null : type.GetCustomAttributes(attributeType, inherit).FirstOrDefault();
        }

        public static object PropertyGetCustomAttribute(PropertyInfo property, Type attributeType, bool inherit = true)
        {
            return property == null ? null : Attribute.GetCustomAttribute(property, attributeType, inherit);
        }

        /// <summary>Whether type is baseType or derives from it.</summary>
        public static bool IsTypeOrDescendant(Type type, Type baseType)
        {
            return type != null && baseType != null && (type == baseType || type.IsSubclassOf(baseType));
        }

        /// <summary>Whether type is baseType, derives from it or implements it.</summary>
        public static bool IsTypeDescendantOrInterface(this Type type, Type baseType)
        {
            return type != null && baseType != null && baseType.IsAssignableFrom(type);
        }

        /// <summary>The property of that name found with the flags (with a set method when the flags ask for one); null when missing.</summary>
        public static PropertyInfo GetProperty(Type type, string name, BindingFlags flags)
        {
            PropertyInfo property = type.GetProperty(name, flags & ~BindingFlags.SetProperty);
            if (property != null && (flags & BindingFlags.SetProperty) != 0 && property.GetSetMethod((flags & BindingFlags.NonPublic) != 0) == null)
            {
                return null;
            }
            return property;
        }

        /// <summary>The public instance properties of the type whose type is propertyType.</summary>
        public static PropertyInfo[] GetProperty(Type type, Type propertyType)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == propertyType).ToArray();
        }

        /// <summary>Sets the property; false when it cannot be set.</summary>
        public static bool SetProperty(object target, PropertyInfo property, object value)
        {
            if (target == null || property == null || !property.CanWrite)
            {
                return false;
            }
            try
            {
                property.SetValue(target, value, null);
                return true;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is TargetInvocationException || ex is MethodAccessException)
            {
                Log.WriteVerbose("SetProperty {0}.{1} failed: {2}", target.GetType().Name, property.Name, ex.Message);
                return false;
            }
        }

        public static bool SetProperty(object target, string propertyName, object value)
        {
            return target != null && SetProperty(target, target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), value);
        }
    }

    /// <summary>
    /// Marks a class whose objects take user-visible custom values (UVC); the name identifies the class.
    /// Marked classes are registered with AddClass when their assembly is scanned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class UvcClassAttribute : Attribute
    {
        private static readonly Dictionary<string, Type> _classes = new Dictionary<string, Type>(System.StringComparer.Ordinal);

        public UvcClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static UvcClassAttribute GetUvcClassAttribute(Type type)
        {
            return type == null ? null : (UvcClassAttribute)GetCustomAttribute(type, typeof(UvcClassAttribute), true);
        }

        public static bool IsClassMarked(Type type)
        {
            return GetUvcClassAttribute(type) != null;
        }

        public static void AddClass(Type type)
        {
            UvcClassAttribute attribute = GetUvcClassAttribute(type);
            if (attribute == null)
            {
                return;
            }
            lock (_classes)
            {
                _classes[attribute.Name] = type;
            }
        }

        public static Type GetTypeByUvcClassAttributeName(string name)
        {
            lock (_classes)
            {
                Type type;
                return name != null && _classes.TryGetValue(name, out type) ? type : null;
            }
        }
    }

    public static class DcAggregationFunctionsExtension
    {
        /// <summary>The function's name in lower case, as data collector paths write it.</summary>
        public static string toString(this DcAggregationFunctions function)
        {
            return function.ToString().ToLowerInvariant();
        }
    }
}

namespace QUADATO.Harness.Common.Uvp
{
    using System.Globalization;

    /// <summary>
    /// A property whose value is a user-visible custom value (UVC) of its class; the name identifies it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class UvcPropertyAttribute : Attribute
    {
        public UvcPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Types and instances the UVP machinery uses over and over, and the registry of UV processor types.
    /// </summary>
    public static class SharedObjects
    {
        private static readonly List<Type> _uvProcessorTypes = new List<Type>();

        public static readonly Type UvpClassAttributeType = typeof(UvpClassAttribute);
        public static readonly Type UvpUvProcessorAttributeType = typeof(UvpUvProcessorAttribute);
        public static readonly Type UvcClassAttributeType = typeof(UvcClassAttribute);
        public static readonly Type DcAggregationFunctionsType = typeof(DcAggregationFunctions);
        public static readonly object[] EmptyArrayObject = new object[0];
        public static readonly string[] EmptyArrayString = new string[0];
        public static readonly Type[] EmptyArrayType = Type.EmptyTypes;
        public static readonly Type DoubleType = typeof(double);
        public static readonly Type IntType = typeof(int);
        public static readonly Type StringType = typeof(string);
        public static readonly Type BooleanType = typeof(bool);
        public static readonly CultureInfo EnUsCulture = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// The program's colour type (MathLib's FlexColor, found by name since this assembly lies below
        /// MathLib; System.Drawing.Color when MathLib is not loaded).
        /// </summary>
        public static Type ColorType
        {
            get
            {
                return Type.GetType("QUADATO.Harness.MathLib.Styling.FlexColor, QUADATO.Harness.MathLib", false) ?? typeof(System.Drawing.Color);
            }
        }

        /// <summary>The registered UV processor types.</summary>
        public static IEnumerable<Type> UvProcessorTypes
        {
            get
            {
                lock (_uvProcessorTypes)
                {
                    return _uvProcessorTypes.ToList();
                }
            }
        }

        public static void AddUvProcessorType(Type type)
        {
            lock (_uvProcessorTypes)
            {
                if (type != null && !_uvProcessorTypes.Contains(type))
                {
                    _uvProcessorTypes.Add(type);
                }
            }
        }
    }
}
