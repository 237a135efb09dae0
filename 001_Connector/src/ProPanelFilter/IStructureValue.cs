/*
 * A structure value with its description, as listed by IStructurefFilterProperty.
 */
namespace Connector.ProPanelFilter
{
  public interface IStructureValue
  {
    string Value { get; }

    string Description { get; }
  }
}
