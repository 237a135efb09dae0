/*
 * Serializable record of the seven identifier parts of a project structure, together with the
 * function definitions attached to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Connector.FunctionDefinition;

#pragma warning disable 1591

namespace Connector.ProPanelFilter
{
  [DataContract]
  public class ProjectStructureData : IProjectStructure
  {
    public ProjectStructureData()
    {
      FunctionDefinitions = new List<IFunctionDefinitionData>();
    }

    [DataMember]
    public string HigherlLevelFunction { get; set; }     
    [DataMember]
    public string MountingLocation { get; set; }         
    [DataMember]
    public string FunctionAssignment { get; set; }       
    [DataMember]
    public string InstallationSite { get; set; }         
    [DataMember]
    public string MountingSiteDescribing { get; set; }   
    [DataMember]
    public string HigherLevelFunctionNumber { get; set; }
    [DataMember]
    public string UserDefined { get; set; }

    /// <summary>
    /// The private setter means the list created in the constructor is filled in place.
    /// </summary>
    [DataMember]
    public IList<IFunctionDefinitionData> FunctionDefinitions { get; private set; }

    public override string ToString()
    {
      // Joins all seven parts with backslashes in a fixed order. Null or empty parts still keep
      // their separators, so setting only HigherlLevelFunction to "X" gives X followed by six
      // backslashes.
      var result = string.Join("\\", new []
      {
        HigherlLevelFunction,
        MountingLocation,
        FunctionAssignment,
        InstallationSite,
        MountingSiteDescribing,
        HigherLevelFunctionNumber,
        UserDefined
      });
      return result;
    }
  }
}
