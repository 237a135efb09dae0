using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// Helpers on any object and on numbers.
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>True when the value equals one of <paramref name="values"/>.</summary>
        public static bool IsAnyOf<T>(this T value, params T[] values)
        {
            return values != null && values.Contains(value, EqualityComparer<T>.Default);
        }

        public static bool ObjectIs<T>(this object value)
        {
            return value is T;
        }

        public static bool NotNull(this object value) => value != null;

        /// <summary>The same test as <see cref="NotNull"/> (callers use both names).</summary>
        public static bool IsNotNull(this object value) => value != null;

        public static bool IsNull(this object value) => value == null;

        /// <summary>"1" for true, "0" for false (as exchange files write flags).</summary>
        public static string ToNumericString(this bool value) => value ? "1" : "0";

        /// <summary>The value; false when there is none.</summary>
        public static bool ToBool(this bool? value) => value ?? false;

        /// <summary>The same test as <see cref="ObjectIs{T}"/> (callers use both names).</summary>
        public static bool IsOfType<T>(this object value) => value.ObjectIs<T>();

        /// <summary>Disposes the object (when there is one); a failure is written to the log, not thrown.</summary>
        public static void SafeDispose(this IDisposable disposable)
        {
            try
            {
                disposable?.Dispose();
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString(), Log.VerbosityLevel.Error);
            }
        }

        /// <summary>Runs <paramref name="action"/> on the value when there is one.</summary>
        public static void IfNotNull<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }

        /// <summary>
        /// The attribute T on the enum member the (boxed) value names; null when it has none or the value names no
        /// single member.
        /// </summary>
        public static T GetAttributeOfType<T>(this object enumValue) where T : Attribute
        {
            Type type = enumValue.GetType();
            string name = Enum.GetName(type, enumValue);
            System.Reflection.FieldInfo field = name == null ? null : type.GetField(name);
            return field == null ? null : (T)Attribute.GetCustomAttribute(field, typeof(T), false);
        }

        /// <summary>The name of the object's type (for log lines).</summary>
        public static string GetTypeName(this object value)
        {
            return value.GetType().Name;
        }

        /// <summary>A clone of the object (it must be ICloneable) as T.</summary>
        public static T CloneAs<T>(this ICloneable value)
        {
            return value == null ? default(T) : (T)value.Clone();
        }

        /// <summary>The object as a sequence of one item; an empty sequence for null (callers take null as "nothing").</summary>
        public static IEnumerable<T> Enumerate<T>(this T value)
        {
            if (value != null)
                yield return value;
        }

        /// <summary>Returns the value; a null value is reported in developer mode (RedPillMod).</summary>
        public static T AssertNotNullRedPill<T>(this T value, string assigneeName = null, string message = null)
        {
            RedPillMod.AssertNotNullRedPill(value, assigneeName, message ?? typeof(T).Name + " is null");
            return value;
        }

        /// <summary>Returns the value; a null value is logged with the message.</summary>
        public static T AssertNotNull<T>(this T value, string message)
        {
            if (value == null)
            {
                Log.Error(message ?? typeof(T).Name + " is null");
            }
            return value;
        }

        /// <summary>Whether any bit of flag is set in value.</summary>
        public static bool TestFlag(this int value, int flag)
        {
            return (value & flag) != 0;
        }

        /// <summary>Whether any bit of flag is set in value.</summary>
        public static bool TestFlag(this Enum value, Enum flag)
        {
            return (Convert.ToInt64(value) & Convert.ToInt64(flag)) != 0;
        }





        /// <summary>The value as text with at most 3 decimals, in the current culture.</summary>
        public static string RoundedValue(this double value)
        {
            return Math.Round(value, 3).ToString("0.###", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Writes a super-verbose log line that the object was created.</summary>
        public static void LogConstructor(this object o)
        {
            Log.WriteSuperVerbose("{0} created", o.GetType().Name);
        }

        /// <summary>Writes a super-verbose log line that the object was disposed.</summary>
        public static void LogDispose(this object o)
        {
            Log.WriteSuperVerbose("{0} disposed", o.GetType().Name);
        }
    }
}
