/*
 * One node in a tree of structural properties parsed from the import file. Each node has a name,
 * its own plain properties and child nodes. Lookup helpers filter either list by exact name and
 * return null from the First variants when nothing matches.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class StructuralHdzProperty
  {
    public StructuralHdzProperty()
    {
      Properties = new List<HdzProperty>();
      StructuralProperties = new List<StructuralHdzProperty>();
    }

    public string Name { get; set; }

    public List<HdzProperty> Properties { get; set; }
    public List<StructuralHdzProperty> StructuralProperties { get; set; }

    public IEnumerable<HdzProperty> GetProperties(string name) => Properties.WhereNameIs(name);

    public HdzProperty GetFirstProperty(string name) => Properties.FirstWhereNameIs(name);

    public IEnumerable<StructuralHdzProperty> GetStructuralProperties(string name) =>
      StructuralProperties.WhereNameIs(name);

    public StructuralHdzProperty GetFirstStructuralProperty(string name) =>
      StructuralProperties.FirstWhereNameIs(name);
  }
}
