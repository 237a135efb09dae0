/*
 * Gives the API access to the project's cable drawing display configurations by filling in what
 * the generic DisplayConfigurationsController base needs: the CableDrawing type, the "hxcdc"
 * import extension and CurrentProject.CableDrawingDisplayConfigurationSet.
 * GetDisplayConfigurations wraps each stored configuration in a new
 * CableDrawingDisplayConfiguration on every call, so callers get a fresh list in the set's order.
 */
using QUADATO.Harness.API.Common.Enums;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class CableDrawingDisplayConfigurationsController : DisplayConfigurationsController<CableDrawingDisplayConfiguration>
    {
        internal CableDrawingDisplayConfigurationsController()
        { }

        internal override ApiDisplayConfigurationType DisplayConfigurationType => ApiDisplayConfigurationType.CableDrawing;

        internal override string ImportDisplayConfigurationFileExt => "hxcdc";

        internal override List<CableDrawingDisplayConfiguration> GetDisplayConfigurations()
        {
            return CurrentProject.CableDrawingDisplayConfigurationSet.DisplayConfigurations.Select(d => new CableDrawingDisplayConfiguration(d)).ToList();
        }

        internal override ProjectCore.DisplayConfigurationSet GetDisplayConfigurationSet() => CurrentProject.CableDrawingDisplayConfigurationSet;

        internal override ProjectCore.DisplayConfiguration GetHarnessDisplayConfiguration(string id)
        {
            // Matches on the string form of each configuration's ID and returns null when nothing
            // matches.
            return CurrentProject.CableDrawingDisplayConfigurationSet.DisplayConfigurations.FirstOrDefault(c => c.ID.ToString() == id);
        }
    }
}
