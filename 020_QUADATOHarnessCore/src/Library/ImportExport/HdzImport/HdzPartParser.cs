/*
 * Turns the import XML into HdzPart objects. It reads the version from the fileData element, then
 * reads every part element's guid, version, category, properties, nested structural properties and
 * Base64 documents. Missing elements or attributes fall back to empty values or defaults, so
 * parsing does not stop on them. Malformed Base64 in a document is the exception. Validity is not
 * checked here; callers decide what to do with incomplete parts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public static class HdzPartParser
  {
    public static HdzFileMetaData ParseFileMetaData(XDocument partData)
    {
      var fileData = new HdzFileMetaData();
      // With no fileData element, FirstOrDefault gives null. GetAttribute then returns an empty
      // string, the parse fails and the version stays 1.
      if (int.TryParse(partData.Descendants(HdzElements.FileData).FirstOrDefault().GetAttribute("version"), out var version))
      {
        fileData.Version = version;
      }

      return fileData;
    }


    public static HdzPart ParsePart(XDocument partData, GUIDVer guid)
    {
      if (partData == null)
      {
        return null;
      }

      // Returns null when the document is null or no part element matches both guid and version.
      return ParsePart(partData.Descendants(HdzElements.Part).FirstOrDefault(part => part != null && IsGuidVerEqual(part, guid)));
    }

    public static IEnumerable<HdzPart> ParseParts(XDocument partData)
    {
      if (partData == null)
      {
        return null;
      }

      // Evaluated lazily, so part elements are parsed only as the result is enumerated. A null
      // document yields null rather than an empty sequence.
      return partData.Descendants(HdzElements.Part).Select(ParsePart).WhereNotNull();
    }

    private static HdzPart ParsePart(XElement partElement)
    {
      if (partElement == null)
      {
        return null;
      }

      var part = new HdzPart
      {
        Guid = partElement.GetAttribute(HdzElements.Guid),
        Version = partElement.GetVersion(),
        CategoryType = ParseCategory(partElement.GetAttribute(HdzElements.Category))
      };
      part.Properties.AddRange(ParseProperties(partElement));
      part.StructuralProperties.AddRange(ParseStructuralProperties(partElement));
      part.Documents.AddRange(ParseDocuments(partElement));

      return part;
    }

    /// <summary>
    /// Recurses through ParseStructuralProperty, so nesting may be any depth. A missing container
    /// element gives an empty sequence.
    /// </summary>
    private static IEnumerable<StructuralHdzProperty> ParseStructuralProperties(XElement parentElement) =>
      parentElement?
        .Element(HdzElements.StructuralProperties)?
        .Elements(HdzElements.StructuralProperty)
        .Select(ParseStructuralProperty) ?? Enumerable.Empty<StructuralHdzProperty>();

    private static StructuralHdzProperty ParseStructuralProperty(XElement element)
    {
      var structuralProperty = new StructuralHdzProperty
      {
        Name = element.GetAttribute(HdzElements.PropertyName)
      };

      structuralProperty.Properties.AddRange(ParseProperties(element));
      structuralProperty.StructuralProperties.AddRange(ParseStructuralProperties(element));

      return structuralProperty;
    }

    private static IEnumerable<HdzProperty> ParseProperties(XElement parentElement) =>
      parentElement?.Element(HdzElements.Properties)
       ?.Elements(HdzElements.Property)
       .Select(ParseProperty)
       .WhereNotNull() ?? Enumerable.Empty<HdzProperty>();

    private static HdzProperty ParseProperty(XElement element)
    {
      var name = element.GetAttribute(HdzElements.PropertyName);
      // Numbers are parsed with the invariant culture, so "1.5" always means one and a half. Text
      // that cannot be parsed becomes 0.
      var numVal = double.TryParse(element.GetAttribute(HdzElements.NumVal), System.Globalization.NumberStyles.Float,
                                   System.Globalization.CultureInfo.InvariantCulture, out var parsedNumVal)
                   ? parsedNumVal
                   : 0d;
      var strVal = element.GetAttribute(HdzElements.StrVal);
      var unitClass = ParseUnitClass(element.GetAttribute(HdzElements.UnitClass));
      // The unit must parse as an integer that is a defined UNIT member; anything else becomes
      // UNIT.NONE.
      var unit = int.TryParse(element.GetAttribute(HdzElements.Unit), out var parsedUnit) && Enum<UNIT>.IsDefined(parsedUnit)
                 ? (UNIT)parsedUnit
                 : UNIT.NONE;

      return new HdzProperty
      {
        Name = name,
        StrVal = strVal,
        NumVal = numVal,
        Unit = unit,
        UnitClass = unitClass
      };
    }

    private static IEnumerable<HdzDocument> ParseDocuments(XElement parentElement) =>
      parentElement
        ?.Element(HdzElements.Documents)
        ?.Elements(HdzElements.Document)
        .Select(ParseDocument) ?? Enumerable.Empty<HdzDocument>();

    private static HdzDocument ParseDocument(XElement element)
    {
      var id = element.GetAttribute(HdzElements.DocumentId);
      var name = element.GetAttribute(HdzElements.DocumentName);
      // An empty Data attribute decodes to an empty array. Text that is not valid Base64 throws a
      // FormatException and stops parsing.
      var data = System.Convert.FromBase64String(element.GetAttribute(HdzElements.Data));
      // Everything after the last dot: "spec.v2.pdf" gives "pdf". With no dot, LastIndexOf returns
      // -1, so the whole name becomes the extension.
      var extension = name.Substring(name.LastIndexOf(".", System.StringComparison.Ordinal) + 1);

      return new HdzDocument(id)
      {
        FileName = name,
        Extension = extension,
        Data = data
      };
    }

    private static CategoryType ParseCategory(string category)
    {
      if (category.IsNullOrEmpty())
      {
        return CategoryType.None;
      }

      // Matching is exact and case-sensitive, so "connector" maps to None.
      switch (category)
      {
        case "Connector":
          return CategoryType.Connector;
        case "Wire":
          return CategoryType.Wire;
        default:
          return CategoryType.None;
      }
    }

    /// <summary>
    /// The file label "Area" maps to UNIT_CLASS.AREA. Unknown labels map to NONE.
    /// </summary>
    private static UNIT_CLASS ParseUnitClass(string unitClass)
    {
      if (unitClass.IsNullOrEmpty())
      {
        return UNIT_CLASS.NONE;
      }

      switch (unitClass)
      {
        // The file label "Text" maps to the STRING unit class, so labels and enum names are not
        // always the same.
        case "Text":
          return UNIT_CLASS.STRING;
        case "Area":
          return UNIT_CLASS.AREA;
        case "Bool":
          return UNIT_CLASS.BOOL;
        case "Length":
          return UNIT_CLASS.LENGTH;
        default:
          return UNIT_CLASS.NONE;
      }
    }

    private static string GetAttribute(this XElement element, string name)
    {
      // Never returns null: a missing element or attribute gives an empty string, which the parse
      // helpers rely on.
      return element?.Attribute(name)?.Value ?? string.Empty;
    }

    private static bool IsGuidVerEqual(XElement part, GUIDVer guidVer)
    {
      // The guid attribute text is compared with guidVer.GUID, and the version is read through
      // GetVersion.
      return part.HasAttributeOfName(HdzElements.Guid) &&
             part.GetAttribute(HdzElements.Guid).Equals(guidVer.GUID) &&
             part.GetVersion() == guidVer.Version;
    }

    private static int GetVersion(this XElement part)
    {
      // The version attribute is read only when a guid attribute exists. If the guid is missing or
      // the version will not parse, the result is 1; guid plus version="3" gives 3.
      return !int.TryParse(
          part.HasAttributeOfName(HdzElements.Guid) ? part.GetAttribute(HdzElements.Version) : string.Empty,
          out var version)
          ? 1
          : version;
    }
  }
}
