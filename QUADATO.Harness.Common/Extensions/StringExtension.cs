using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// String helpers used all over the program.
    /// </summary>
    public static class StringExtension
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>string.Format with the current culture; the text itself when no arguments are given.</summary>
        /// <summary>Reports the text as a developer failure (RedPillMod.FailByPET).</summary>
        public static void FailByPET(this string message)
        {
            RedPillMod.FailByPET(message);
        }

        /// <summary>The text with its start replaced when it starts with oldStart (case-insensitively, as paths); else unchanged.</summary>
        public static string ReplaceStart(this string text, string oldStart, string newStart)
        {
            if (text == null || string.IsNullOrEmpty(oldStart) || !text.StartsWith(oldStart, System.StringComparison.OrdinalIgnoreCase))
                return text;
            return newStart + text.Substring(oldStart.Length);
        }

        /// <summary>The text without the given characters at its start and its end.</summary>
        public static string TrimBothEnds(this string text, char[] chars)
        {
            return text.Trim(chars);
        }

        public static string FormatMe(this string format, params object[] args)
        {
            if (format == null)
            {
                return null;
            }
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>"true"/"yes"/"1" and "false"/"no"/"0" (any case); null for anything else.</summary>
        public static bool? ToBool(this string value)
        {
            if (value == null)
            {
                return null;
            }
            switch (value.Trim().ToLowerInvariant())
            {
                case "true":
                case "yes":
                case "1":
                    return true;
                case "false":
                case "no":
                case "0":
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Whether the text matches the pattern: the whole text (wholeText) or a part of it, compared in
        /// the culture given (ordinal when null), with or without case.
        /// </summary>
        /// <summary>The first of the texts that is neither null nor empty; null when there is none.</summary>
        public static string FirstNonEmptyString(params string[] values) => FirstNonEmptyString((System.Collections.Generic.IEnumerable<string>)values);

        public static string FirstNonEmptyString(this System.Collections.Generic.IEnumerable<string> values) => values?.FirstOrDefault(v => !string.IsNullOrEmpty(v));

        public static bool Match(this string text, string pattern, bool caseSensitive = false, bool wholeText = true, CultureInfo culture = null, bool checkEmptyOrNullStringIsEqual = true)
        {
            // Without checkEmptyOrNullStringIsEqual, a null or empty text on either side never matches.
            if (!checkEmptyOrNullStringIsEqual && (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern)))
            {
                return false;
            }
            bool ignoreCase = !caseSensitive;
            if (text == null || pattern == null)
            {
                return text == pattern;
            }
            if (culture == null)
            {
                StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                return wholeText ? string.Equals(text, pattern, cmp) : text.IndexOf(pattern, cmp) >= 0;
            }
            CompareOptions options = ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None;
            return wholeText ? culture.CompareInfo.Compare(text, pattern, options) == 0 : culture.CompareInfo.IndexOf(text, pattern, options) >= 0;
        }

        /// <summary>The first maxLength characters (the whole text when it is shorter).</summary>
        public static string TrimStringFromRight(this string text, int maxLength)
        {
            if (text == null || maxLength < 0 || text.Length <= maxLength)
            {
                return text;
            }
            return text.Substring(0, maxLength);
        }

        /// <summary>The text with every character a file name may not hold replaced by '_'.</summary>
        public static string ToValidFileName(this string text)
        {
            if (text == null)
            {
                return null;
            }
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string(text.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>The character as text, a backslash doubled (for regular expressions and escaped strings).</summary>
        public static string EscapeBackSlashes(this char c)
        {
            return c == '\\' ? "\\\\" : c.ToString();
        }

        /// <summary>The first maxLength characters followed by suffix when the text is longer; else the text (null stays null).</summary>
        public static string Truncate(this string text, int maxLength, string suffix)
        {
            if (text == null || text.Length <= maxLength)
                return text;
            return text.Substring(0, maxLength) + suffix;
        }

        /// <summary>The text with each quotation mark escaped with a backslash (for a quoted dot-graph label).</summary>
        public static string EscapeQuotation(this string text)
        {
            return text?.Replace("\"", "\\\"");
        }

        /// <summary>ToString of the object, or the given text for null.</summary>
        public static string ToStringEx(this object value, string nullText)
        {
            return value == null ? nullText : value.ToString();
        }
    }
}
