using QUADATO.Harness.AppCore.PropGrid;

namespace QUADATO.Harness.AppCore.Settings
{
    /// <summary>
    /// Settings editor of a ValueHolder shown with its unit (named by the settings' Editor
    /// strings, e.g. WorkspaceSettings.DefaultBundleDiameter).
    /// The settings screen sets its unit class and hands it the value like the property
    /// grid's one-value unit editor, whose work it takes over; propEditSettings shows it without a
    /// group box.
    /// </summary>
    public class ValHolderUnitCtr : n1LabCtrl
    {
    }
}
