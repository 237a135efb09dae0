/*
 * Serializable filter entries over the project structure. StructurefFilterProperty takes its Name
 * from the structure's string form and its PropertyId from its integer cast, and starts with an
 * empty list of structure values. StructureValue pairs a value with its description.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Connector.FunctionDefinition;

#pragma warning disable 1591

namespace Connector.ProPanelFilter
{
  [DataContract]
  public class StructurefFilterProperty : IStructurefFilterProperty
  {
    public StructurefFilterProperty(ProjectStructure structure)
    {
      Structure = structure;
      Name = Structure.ToString();
      PropertyId = (int)Structure;
        StructureIdentifierData = new List<IStructureValue>();
    }

    [DataMember]
    public string Name { get; private set; }
      
    [DataMember]
    public int PropertyId { get; private set; }

    /// <summary>
    /// Not a data member, so only Name and PropertyId carry the structure through serialization.
    /// </summary>
    public ProjectStructure Structure { get; private set; }

    [DataMember]
    public List<IStructureValue> StructureIdentifierData { get; set; }
  }

  [DataContract]
  public class StructureValue : IStructureValue
  {
    [DataMember] public string Value { get; set; }
    [DataMember] public string Description { get; set; }

  }
}
