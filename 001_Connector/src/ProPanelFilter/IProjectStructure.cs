/*
 * One project structure entry, with a text value for each ProjectStructure member under the same
 * name, plus a list of function definitions.
 */
namespace Connector.ProPanelFilter
{
  using Connector.FunctionDefinition;

  using System.Collections.Generic;

  public interface IProjectStructure
  {
    string HigherlLevelFunction { get; }

    string MountingLocation { get; }

    string FunctionAssignment { get; }

    string InstallationSite { get; }

    string MountingSiteDescribing { get; }

    string HigherLevelFunctionNumber { get; }

    string UserDefined { get; }

    IList<IFunctionDefinitionData> FunctionDefinitions { get; }
  }
}
