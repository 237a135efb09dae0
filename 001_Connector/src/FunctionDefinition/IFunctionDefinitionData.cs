/*
 * Read-only data for a function definition: trade, area, category and name, plus identifiers, a
 * full name and a typical cell value.
 */
namespace Connector.FunctionDefinition
{
  using IxreVio.Resources;


  /// <summary>
  /// Parameters of the FunctionDefinition
  /// </summary>
  public interface IFunctionDefinitionData
  {
    string Trade { get; }

    string Area { get; }

    string Category { get; }

    string Name { get; }

    string P8ObjectID { get; }

    string TypicalCellValue { get; }

    string FullName { get; }

    string FctDefId { get; }


  }
}
