namespace Connector
{
  using System.Collections.Generic;
  using System.ServiceModel;

  using Connector.ProPanelFilter;

  /// <summary>
  /// Declared as its own contract and inherited by IQuadatoService, so these filter operations are
  /// exposed on the same endpoint.
  /// </summary>
  [ServiceContract]
  [ServiceKnownType(typeof(ProjectStructureData))]
  [ServiceKnownType(typeof(StructurefFilterProperty))]
  [ServiceKnownType(typeof(StructureValue))]
  public interface IProPanelFiltering
  {

    /// <summary>
    /// Structures come back as interfaces, so their concrete types must be declared known types.
    /// </summary>
    [OperationContract]
    bool GetStructures(string projectFileName, string language, out List<IProjectStructure> structures);

    /// <summary>
    /// Results are keyed by the ProjectStructure enum, so each structure kind can appear at most
    /// once.
    /// </summary>
    [OperationContract]
    bool GetStructureValues(string projectFileName, string language, out Dictionary<ProjectStructure, IStructurefFilterProperty> structureIdentifiers);

  }
}
