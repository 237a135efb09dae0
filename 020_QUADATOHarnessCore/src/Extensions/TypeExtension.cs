/*
 * Finds types derived from one type or a set of types, searching the assemblies that
 * Utils.Utils.GetAssemblies returns for fixed arguments. The generic overload forwards to the
 * single-type one.
 */
using QUADATO.Harness.Core.Utils;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Extensions
{
    public static class TypeExtension
    {
        public static IEnumerable<Type> GetDerivedHarnessTypes<T>()
        {
            return GetDerivedHarnessTypes(typeof(T));
        }

        public static IEnumerable<Type> GetDerivedHarnessTypes(this Type type)
        {
            return type.GetDerivedTypes(Utils.Utils.GetAssemblies(null, false, false));
        }

        public static IDictionary<Type, List<Type>> GetDerivedHarnessTypes(this IEnumerable<Type> types)
        {
            return types.GetDerivedTypes(Utils.Utils.GetAssemblies(null, false, false));
        }
    }
}
