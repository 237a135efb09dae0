/*
 * Read-only flags that tell whether the Schematic and ProPanel options are licensed.
 */
namespace Connector
{
  using System.Runtime.Serialization;

  public interface ILicenseOptions
  {
    [DataMember]
    bool HasSchematic { get; }

    [DataMember]
    bool HasProPanel { get; }
  }
}
