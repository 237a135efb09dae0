/*
 * File-level metadata read from the import file; the version defaults to 1.
 */
namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzFileMetaData
  {
    public int Version { get; set; } = 1;
  }
}
