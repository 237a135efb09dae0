/*
 * Holds the element and attribute names that the parser looks for in the import XML. PropertyName
 * and DocumentName share the text "Name" but apply to different elements. Guid, Version and
 * Category are read as attributes of the part element, not as child elements.
 */
namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzElements
  {
    public const string FileData = "fileData";
    public const string Part = "part";
    public const string Version = "version";
    public const string Guid = "guid";
    public const string Category = "categoryType";

    public const string Documents = "documents";
    public const string Document = "document";

    public const string Properties = "properties";
    public const string Property = "property";

    public const string StructuralProperties = "structuralProperties";
    public const string StructuralProperty = "structuralProperty";

    public const string PropertyName = "Name";
    public const string NumVal = "NumVal";
    public const string StrVal = "StrVal";
    public const string Unit = "Unit";
    public const string UnitClass = "UnitClass";

    public const string DocumentName = "Name";
    public const string DocumentId = "Id";
    public const string Data = "Data";
  }
}
