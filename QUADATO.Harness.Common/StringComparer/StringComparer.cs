using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QUADATO.Harness.Common.StringComparer
{
    /// <summary>
    /// Comparers of names that hold numbers ("Wire2" before "Wire10").
    /// </summary>
    public static class StringComparer
    {
        /// <summary>
        /// Text compared in the culture, runs of digits by their number. Characters in ignoredChars are left
        /// out before comparing; ignoreCase compares text without case; ignoreWhiteSpace leaves out white space.
        /// </summary>
        public static IComparer<string> TextNumberComparer(CultureInfo culture, char[] ignoredChars, bool ignoreCase, bool ignoreWhiteSpace)
        {
            return new TextNumberComparerImpl(culture ?? CultureInfo.CurrentCulture, ignoredChars ?? new char[0], ignoreCase, ignoreWhiteSpace);
        }

        /// <summary>The current culture, case ignored, nothing else left out.</summary>
        public static IComparer<string> TextNumberComparer_Default()
        {
            return TextNumberComparer(CultureInfo.CurrentCulture, new char[0], true, false);
        }

        /// <summary>
        /// Like TextNumberComparer, but when decimals is set a number may carry decimals (the culture's decimal
        /// separator followed by digits), compared by value: "Part1.25" before "Part1.5" before "Part10".
        /// ignoreCase compares text without case; ignoreWhiteSpace leaves out white space.
        /// </summary>
        public static IComparer<string> TextDoubleComparer(CultureInfo culture, bool ignoreCase, bool ignoreWhiteSpace, bool decimals)
        {
            return new TextNumberComparerImpl(culture ?? CultureInfo.CurrentCulture, new char[0], ignoreCase, ignoreWhiteSpace, decimals);
        }

        /// <summary>The current culture, case ignored, decimals read.</summary>
        public static IComparer<string> TextDoubleComparer_Default()
        {
            return TextDoubleComparer(CultureInfo.CurrentCulture, true, false, true);
        }

        private sealed class TextNumberComparerImpl : IComparer<string>
        {
            private readonly CompareInfo _compare;
            private readonly CompareOptions _options;
            private readonly char[] _ignored;
            private readonly bool _ignoreWhiteSpace;
            private readonly string _decimalSeparator;

            public TextNumberComparerImpl(CultureInfo culture, char[] ignored, bool ignoreCase, bool ignoreWhiteSpace, bool decimals = false)
            {
                _decimalSeparator = decimals ? culture.NumberFormat.NumberDecimalSeparator : null;
                _compare = culture.CompareInfo;
                _options = ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None;
                _ignored = ignored;
                _ignoreWhiteSpace = ignoreWhiteSpace;
            }

            public int Compare(string x, string y)
            {
                if (ReferenceEquals(x, y)) return 0;
                if (x == null) return -1;
                if (y == null) return 1;
                x = Clean(x);
                y = Clean(y);
                int i = 0, j = 0;
                while (i < x.Length && j < y.Length)
                {
                    if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                    {
                        int si = i, sj = j;
                        while (i < x.Length && char.IsDigit(x[i])) i++;
                        while (j < y.Length && char.IsDigit(y[j])) j++;
                        int result = CompareNumbers(x.Substring(si, i - si), y.Substring(sj, j - sj));
                        if (result != 0) return result;
                        if (_decimalSeparator != null)
                        {
                            result = string.CompareOrdinal(Fraction(x, ref i), Fraction(y, ref j));
                            if (result != 0) return result;
                        }
                    }
                    else
                    {
                        int si = i, sj = j;
                        while (i < x.Length && !char.IsDigit(x[i])) i++;
                        while (j < y.Length && !char.IsDigit(y[j])) j++;
                        int result = _compare.Compare(x.Substring(si, i - si), y.Substring(sj, j - sj), _options);
                        if (result != 0) return result;
                    }
                }
                return (x.Length - i).CompareTo(y.Length - j);
            }

            /// <summary>
            /// The decimals after a number ("" when none), trailing zeros left out so they compare as text of
            /// digits; moves the position past them.
            /// </summary>
            private string Fraction(string s, ref int pos)
            {
                int sep = pos;
                if (!string.IsNullOrEmpty(_decimalSeparator) && string.CompareOrdinal(s, pos, _decimalSeparator, 0, _decimalSeparator.Length) == 0
                    && sep + _decimalSeparator.Length < s.Length && char.IsDigit(s[sep + _decimalSeparator.Length]))
                {
                    int start = sep + _decimalSeparator.Length;
                    pos = start;
                    while (pos < s.Length && char.IsDigit(s[pos])) pos++;
                    return s.Substring(start, pos - start).TrimEnd('0');
                }
                return string.Empty;
            }

            private string Clean(string s)
            {
                if (_ignored.Length == 0 && !_ignoreWhiteSpace) return s;
                return new string(s.Where(c => !_ignored.Contains(c) && !(_ignoreWhiteSpace && char.IsWhiteSpace(c))).ToArray());
            }

            /// <summary>Digit runs by value: leading zeros left out, then the longer run is the bigger number.</summary>
            private static int CompareNumbers(string a, string b)
            {
                string ta = a.TrimStart('0'), tb = b.TrimStart('0');
                if (ta.Length != tb.Length) return ta.Length.CompareTo(tb.Length);
                int result = string.CompareOrdinal(ta, tb);
                return result != 0 ? result : a.Length.CompareTo(b.Length);
            }
        }
    }
}
