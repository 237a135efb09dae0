/*
 * Provides name lookups over plain and structural property lists. Names are compared with
 * string.Equals, which is exact and case-sensitive. An item with a null Name would throw, but the
 * parser sets names to an empty string when the attribute is missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public static class HdzPropertiesExtensions
  {
    public static IEnumerable<HdzProperty> WhereNameIs(this List<HdzProperty> properties, string name) =>
      properties.Where(property => property.Name.Equals(name));

    public static HdzProperty FirstWhereNameIs(this List<HdzProperty> properties, string name) =>
      properties.FirstOrDefault(property => property.Name.Equals(name));

    public static IEnumerable<StructuralHdzProperty> WhereNameIs(
      this List<StructuralHdzProperty> properties,
      string name) =>
      properties.Where(property => property.Name.Equals(name));

    public static StructuralHdzProperty FirstWhereNameIs(this List<StructuralHdzProperty> properties, string name) =>
      properties.FirstOrDefault(property => property.Name.Equals(name));
  }
}
