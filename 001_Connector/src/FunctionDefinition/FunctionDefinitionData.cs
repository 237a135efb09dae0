/*
 * Serializable function definition record located by trade, area and category. It offers two
 * display forms, the name followed by either the P8 object id or the function definition id in
 * angle brackets. ToString joins trade, area, category and name with backslashes.
 */
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Connector.FunctionDefinition
{
  [DataContract]
  public class FunctionDefinitionData : IFunctionDefinitionData
  {
    public FunctionDefinitionData()
    {
    }

    [DataMember]
    public string Trade { get; set; }

    [DataMember]
    public string Area { get; set; }
    [DataMember]
    public string Category { get; set; }
    [DataMember]
    public string Name { get; set; }
    [DataMember]
    public string P8ObjectID { get; set; }
    [DataMember]
    public string FctDefId { get; set; }

    public string TypicalCellValue
    {
      get
      {
        // For example, Name "M1" with P8ObjectID "7" gives "M1<7>"; a null part prints as empty.
        return $"{Name}<{P8ObjectID}>";
      }
    }

    public string FullName
    {
      get
      {
        return $"{Name}<{FctDefId}>";
      }
    }

    public override string ToString()
    {
      return $"{Trade}\\{Area}\\{Category}\\{Name}";
    }
  }
}
