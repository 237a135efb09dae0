/*
 * Implements an import source over an XML file. The file is loaded, its metadata and part elements
 * are parsed, and each part is converted by PartConverter into a GenericPart kept under its
 * GUIDVer. If loading fails, the error is logged and the import ends up holding no parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzImportFile : IImportFile
  {
    public HdzImportFile(string path)
      : this(ConvertToXDocument(path))
    { }

    /// <summary>
    /// Keys are unique, so each GUIDVer maps to the first part converted for it.
    /// </summary>
    private readonly Dictionary<GUIDVer, GenericPart> _parts = new Dictionary<GUIDVer, GenericPart>();
    private readonly PartConverter _partConverter = new PartConverter();
    private readonly HdzFileMetaData _fileData = new HdzFileMetaData();

    public HdzImportFile(XDocument document)
    {
      // With no document, the part map stays empty and FileVersion reports the default of 1.
      if (document == null)
      {
        return;
      }

      _fileData = HdzPartParser.ParseFileMetaData(document);
      HdzPartParser
        .ParseParts(document)
        .WhereNotNull()
        .ForEach(part =>
        {
          var genericPart = _partConverter.GetPart(part);
          // Parts that fail conversion are skipped, as are later duplicates of a GUIDVer that is
          // already stored; the first occurrence wins.
          if (genericPart == null || _parts.ContainsKey(genericPart.GuidVer))
          {
            return;
          }

          _parts.Add(genericPart.GuidVer, genericPart);
        });
    }

    public int FileVersion => _fileData.Version;

    public List<GUIDVer> GuidVerList => _parts.Select(part => part.Key).ToList();

    public AppearanceBase Appearance { get; }

    public GenericPart GetGenericPart(GUIDVer guid)
    {
      // Returns null when the GUIDVer was not imported.
      _parts.TryGetValue(guid, out var genericPart);
      return genericPart;
    }

    public void Initialize()
    {
    }

    public void Dispose()
    {
    }

    private static XDocument ConvertToXDocument(string path)
    {
      try
      {
        return XDocument.Load(path);
      }
      catch (Exception e)
      {
        // Load errors are logged with a localized message, then turned into a null document for
        // the constructor to handle.
        Log.Error(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Library", "quadato_import_wrong_format", "Wrong import file format"] + Environment.NewLine + e.Message, Log.VerbosityLevel.Normal);
        return null;
      }
    }
  }
}
