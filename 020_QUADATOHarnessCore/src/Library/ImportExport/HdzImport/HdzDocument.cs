/*
 * Holds one document attached to an imported part: its id, file name, raw bytes and extension.
 */
namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzDocument
  {
    public HdzDocument(string id)
    {
      Id = id;
    }

    public string Id { get; set; }

    public string FileName { get; set; }

    public byte[] Data { get; set; }

    public string Extension { get; set; }
  }
}
