using Connector.ProPanelFilter;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class StructureCriteriaFilterFactory
    {
        private const string DecimalFormat = "d";

        /// <summary>
        /// Builds the default filter with one property per project structure level, pairing its
        /// code with a localized label.
        /// </summary>
        public static StructureCriteriaFilter Build()
        {
            return new StructureCriteriaFilter
            {
                FilteringProps =
                {
                    new FilteringProperty(ProjectStructure.HigherLevelFunctionCode, Strings.HigherLevelFunction),
                    new FilteringProperty(ProjectStructure.MountingLocationCode, Strings.MountingLocation),
                    new FilteringProperty(ProjectStructure.FunctionalAssignmentCode, Strings.FunctionalAssignment),
                    new FilteringProperty(ProjectStructure.InstallationSiteCode, Strings.InstallationSite),
                    new FilteringProperty(ProjectStructure.UserDefinedCode, Strings.UserDefined),
                    new FilteringProperty(ProjectStructure.HigherLevelFunctionNumberCode, Strings.HigherLevelFunctionNumber),
                    new FilteringProperty(ProjectStructure.MountingSiteCode, Strings.MountingSite)
                }
            };
        }
    }
}
