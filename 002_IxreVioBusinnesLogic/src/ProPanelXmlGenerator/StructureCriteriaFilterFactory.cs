/*
 * Builds the default structure filter: seven filtering properties in a fixed order, each pairing a
 * project structure value with its localized label.
 */
using Connector.ProPanelFilter;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class StructureCriteriaFilterFactory
    {
        private const string DecimalFormat = "d";

        public static StructureCriteriaFilter Build()
        {
            // The nested initializer has no new, so it adds to the list the parameterless
            // constructor created rather than replacing it.
            return new StructureCriteriaFilter
            {
                FilteringProps =
                {
                    new FilteringProperty(ProjectStructure.HigherlLevelFunction, Strings.HigherLevelFunction),
                    new FilteringProperty(ProjectStructure.MountingLocation, Strings.MountingLocation),
                    new FilteringProperty(ProjectStructure.FunctionAssignment, Strings.FunctionalAssignment),
                    new FilteringProperty(ProjectStructure.InstallationSite, Strings.InstallationSite),
                    new FilteringProperty(ProjectStructure.UserDefined, Strings.UserDefined),
                    new FilteringProperty(ProjectStructure.HigherLevelFunctionNumber, Strings.HigherLevelFunctionNumber),
                    new FilteringProperty(ProjectStructure.MountingSiteDescribing, Strings.MountingSite)
                }
            };
        }
    }
}
