/*
 * Serializable part entry whose ToString(separator) joins DT, Number and Variant, so "a", "1" and
 * "b" with ";" give "a;1;b".
 */
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Connector.Part
{
  [DataContract]
  public class BOMPartInfo : IBOMPartInfo
  {
    [DataMember]
    public string DT { get; set; }

    [DataMember]
    public string Number { get; set; }

    [DataMember]
    public string Variant { get; set; }

    public string ToString(string separator)
    {
      return $"{DT}{separator}{Number}{separator}{Variant}";
    }
  }
}
