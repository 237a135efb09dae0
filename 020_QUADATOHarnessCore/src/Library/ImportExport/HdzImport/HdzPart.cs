/*
 * Holds one part as read from the import XML: its guid, version, category, plain and nested
 * properties, and attached documents. A part counts as valid only with a non-empty guid, a
 * category other than None, and at least one property.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzPart
  {
    public HdzPart()
    {
      Version = 1;
      Properties = new List<HdzProperty>();
      StructuralProperties = new List<StructuralHdzProperty>();
      Documents = new List<HdzDocument>();
    }

    public string Guid { get; set; }

    public int Version { get; set; }

    public CategoryType CategoryType { get; set; }

    public List<HdzProperty> Properties { get; set; }

    public List<StructuralHdzProperty> StructuralProperties { get; set; }

    public List<HdzDocument> Documents { get; set; }

    /// <summary>
    /// int.Parse throws on text that is not a whole number, unlike the tolerant parsing in
    /// HdzPartParser.
    /// </summary>
    public void SetVersion(string versionAsString) => Version = int.Parse(versionAsString);

    public bool IsValid() => !Guid.IsNullOrEmpty() && CategoryType != CategoryType.None && Properties.Any();
  }
}
