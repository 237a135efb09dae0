using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// Reflection helpers.
    /// </summary>
    public static class TypeExtension
    {
        public static bool ImplementsInterface<T>(this Type type)
        {
            return typeof(T).IsInterface && typeof(T).IsAssignableFrom(type) && type != typeof(T);
        }










        /// <summary>The non-abstract types of the assemblies that derive from (or implement) the type.</summary>
        public static IEnumerable<Type> GetDerivedTypes(this Type type, IEnumerable<Assembly> assemblies)
        {
            return assemblies.SelectMany(LoadableTypes).Where(t => t != type && !t.IsAbstract && type.IsAssignableFrom(t)).ToList();
        }

        /// <summary>For each type, the types of the assemblies that derive from it.</summary>
        public static IDictionary<Type, List<Type>> GetDerivedTypes(this IEnumerable<Type> types, IEnumerable<Assembly> assemblies)
        {
            List<Type> all = assemblies.SelectMany(LoadableTypes).Where(t => !t.IsAbstract).ToList();
            return types.Distinct().ToDictionary(b => b, b => all.Where(t => t != b && b.IsAssignableFrom(t)).ToList());
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// The attribute carried by the first interface the type itself declares (not one inherited
        /// through its base type or other interfaces); null when none carries it.
        /// </summary>
        public static TAttribute GetAttributeOfFirstDirectInterface<TAttribute>(this Type type) where TAttribute : Attribute
        {
            IEnumerable<Type> inherited = (type.BaseType != null ? type.BaseType.GetInterfaces() : new Type[0])
                .Concat(type.GetInterfaces().SelectMany(i => i.GetInterfaces()));
            foreach (Type i in type.GetInterfaces().Except(inherited))
            {
                var attribute = (TAttribute)Attribute.GetCustomAttribute(i, typeof(TAttribute), false);
                if (attribute != null)
                {
                    return attribute;
                }
            }
            return null;
        }

    }
}
