// Small helpers over values that 025 (PlatformDataSearcher) calls.
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common
{
    public static class Enumeration
    {
        /// <summary>Whether the value is one of the given values (a null value is none of them).</summary>
        public static bool In<T>(T value, params T[] values)
        {
            return value != null && values.Contains(value, EqualityComparer<T>.Default);
        }
    }
}

namespace QUADATO.Harness.Common.Extensions
{
    using System;

    /// <summary>Equality comparers made of two functions.</summary>
    public static class EqualityFactory
    {
        public static IEqualityComparer<T> Create<T>(Func<T, T, bool> equals, Func<T, int> hash)
        {
            return new FuncEqualityComparer<T>(equals, hash);
        }

        private sealed class FuncEqualityComparer<T> : IEqualityComparer<T>
        {
            private readonly Func<T, T, bool> _equals;
            private readonly Func<T, int> _hash;

            public FuncEqualityComparer(Func<T, T, bool> equals, Func<T, int> hash)
            {
                _equals = equals;
                _hash = hash;
            }

            public bool Equals(T x, T y) => _equals(x, y);

            public int GetHashCode(T obj) => _hash(obj);
        }
    }
}
