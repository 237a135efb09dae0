// The workers of the parts service: the export and import of the parts database of the open
// system through the host's converters, each handed to the host as a job with what it was asked.
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.HEServices
{
  public partial class PartsService
  {
    /// <summary>Has the host export the parts (and address rows) the SQL filters select from the parts database of the open system into the file, through the converter.</summary>
    public void ExportPartsListFromSystem(string strFilePath, string strConverter, string strSqlFilterPart, string strSqlFilterAddress,
      string strSqlFilter3, string strSqlFilter4, string strSqlFilter5, string strSqlFilter6, string strCfgFilePath)
    {
      NativeHEServices.RunJob("ExportPartsListFromSystem", 0, strFilePath, strConverter, strSqlFilterPart, strSqlFilterAddress,
        strSqlFilter3, strSqlFilter4, strSqlFilter5, strSqlFilter6, strCfgFilePath);
    }

    /// <summary>Has the host import the content of the file into the parts database of the open system, through the converter.</summary>
    public void ImportPartsListToSystem(string strFilePath, string strConverter, string strCfgFilePath, ImportMode mode,
      [MarshalAs(UnmanagedType.U1)] bool bAdditionalLanguage, ImportIdentifier importIdentifier, string strFieldMappingScheme,
      [MarshalAs(UnmanagedType.U1)] bool bOption)
    {
      NativeHEServices.RunJob("ImportPartsListToSystem", 0, strFilePath, strConverter, strCfgFilePath, mode, bAdditionalLanguage,
        importIdentifier, strFieldMappingScheme, bOption);
    }
  }
}
