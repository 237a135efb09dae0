/*
 * A part entry with DT, Number and Variant, printable with a caller-chosen separator.
 */
namespace Connector.Part
{
  public interface IBOMPartInfo
  {
    string DT { get; }

    string Number { get; }

    string Variant { get; }

    string ToString(string separator);
  }
}
