/*
 * String helpers for counting words, encoding, null-tolerant parsing, joining and splitting.
 */
using System;
using System.Text;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Extensions
{
	public static class StringExtensions
	{
		public static int WordCount(this string str)
		{
			// Empty pieces are removed, so "Hi. How are you?" counts 4 words; a null string
			// throws.
			return str.Split(new char[] {' ', '.', '?'}, StringSplitOptions.RemoveEmptyEntries).Length;
		}

		public static byte[] ToByteArray(this string s, Encoding encoding = null)
		{
			encoding = encoding ?? new UTF8Encoding();
			return encoding.GetBytes(s);
		}

		public static Version TryParseVersion(this string versionString)
		{
			// Version.TryParse needs at least major and minor parts, so "1.2" parses but "1" gives
			// null.
			if (versionString != null && Version.TryParse(versionString, out var version))
			{
				return version;
			}

			return null;
		}

		public static int? TryParseInt(this string number)
		{
			if (number != null && int.TryParse(number, out var result))
			{
				return result;
			}

			return null;
		}

		/// <summary>
		/// A blank side is dropped along with the separator: ("a", "b", ", ") gives "a, b", ("  ",
		/// null) gives "" and ("a", " ") gives "a".
		/// </summary>
		public static string ConcatenateSafely(this string first, string second, string separator = null)
		{
			if (first.IsNullOrWhiteSpace())
				return second ?? string.Empty;
			if (second.IsNullOrWhiteSpace())
				return first;
			return first + (separator ?? string.Empty) + second;
		}

		/// <summary>
		/// index must lie between 0 and the length: "abcdef" at 2 gives "ab" and "cdef".
		/// </summary>
		public static string[] Split(this string s, int index)
		{
			return new[] {s.Substring(0, index), s.Substring(index)};
		}
	}
}
