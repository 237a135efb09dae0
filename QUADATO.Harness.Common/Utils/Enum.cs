using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common.Utils
{
    /// <summary>
    /// Typed helpers of the enum T.
    /// </summary>
    public static class Enum<T> where T : struct
    {
        public static IEnumerable<T> GetValues()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static bool IsDefined(object value)
        {
            return value != null && Enum.IsDefined(typeof(T), value is string ? value : Convert.ChangeType(value, Enum.GetUnderlyingType(typeof(T))));
        }

        public static T Parse(string text)
        {
            return (T)Enum.Parse(typeof(T), text, true);
        }

        /// <summary>Parses the name (any case); value keeps its old content when the text is no member.</summary>
        public static bool TryParse(string text, ref T value)
        {
            T parsed;
            if (text != null && Enum.TryParse(text, true, out parsed))
            {
                value = parsed;
                return true;
            }
            return false;
        }
    }
}
