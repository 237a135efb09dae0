/*
 * Filter property for one ProjectStructure kind: its name, numeric ID and the structure values it
 * holds.
 */
namespace Connector.ProPanelFilter
{
  using System.Collections.Generic;

  public interface IStructurefFilterProperty
  {
    string Name { get; }

    int PropertyId { get; }

    List<IStructureValue> StructureIdentifierData { get; }

    ProjectStructure Structure { get; }
  }
}
