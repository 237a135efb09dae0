/*
 * XML query helpers that match elements and attributes by name or value, returning empty results
 * or false instead of throwing on null input. Names are compared as XName, so a plain string
 * matches only elements or attributes outside any namespace; values are compared by exact string
 * equality.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Extensions
{
	public static class XElementExtension
	{
		public static XElement TryGetElement(this IEnumerable<XElement> elements, string name)
		{
			return elements.EmptyIfNull().WhereNotNull().FirstOrDefault(e => name == e.Name);
		}

		public static string TryGetAttributeValue(this IEnumerable<XAttribute> attributes, string name)
		{
			return attributes.EmptyIfNull().WhereNotNull().FirstOrDefault(a => name == a.Name)?.Value;
		}

		/// <summary>
		/// A null sequence or a null or empty name returns XElement.EmptySequence.
		/// </summary>
		public static IEnumerable<XElement> WhereHasAttributeOfName(this IEnumerable<XElement> elements, string name)
		{
			if (elements == null || name == null || name.IsEmpty())
			{
				return XElement.EmptySequence;
			}

			return elements.WhereNotNull().Where(x => x.HasAttributeOfName(name));
		}

		public static IEnumerable<XElement> WhereHasAttributeOfValue(this IEnumerable<XElement> elements, string value)
		{
			if (elements == null || value == null)
			{
				return XElement.EmptySequence;
			}

			// Matches an element when any of its attributes, under any name, has exactly this
			// value.
			return elements.WhereNotNull().Where(x => x.Attributes().WhereNotNull().Any(y => y.Value == value));
		}

		public static IEnumerable<XElement> WhereHasAttributeOfNameAndOfValuesFrom(this IEnumerable<XElement> elements,
			string name, IEnumerable<string> values)
		{
			if (elements == null || name == null || name.IsEmpty() || values == null)
			{
				return XElement.EmptySequence;
			}

			// Attribute returns null when the element lacks the attribute, and HasValueFrom then
			// gives false, so such elements are skipped.
			return elements.WhereNotNull().Where(x => x.Attribute(name).HasValueFrom(values));
		}

		public static bool HasAttributeOfName(this XElement element, string name)
		{
			if (element == null || !element.HasAttributes || name == null || name.IsEmpty())
			{
				return false;
			}

			return element.Attribute(name) != null;
		}

		public static bool HasValueFrom(this XAttribute attribute, IEnumerable<string> values)
		{
			if (attribute == null || values == null)
			{
				return false;
			}

			return values.Contains(attribute.Value);
		}
	}
}
