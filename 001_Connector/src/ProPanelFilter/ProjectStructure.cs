/*
 * Kinds of project structure, used as dictionary keys by GetStructureValues; the values are
 * explicit and not in declaration order.
 */
namespace Connector.ProPanelFilter
{
  using System.Diagnostics.CodeAnalysis;

  public enum ProjectStructure
  {
    HigherlLevelFunction = 1120,
    MountingLocation = 1220,
    FunctionAssignment = 1320,
    InstallationSite = 1420,
    MountingSiteDescribing = 20024,
    HigherLevelFunctionNumber = 1720,
    UserDefined = 1620
  }
}
