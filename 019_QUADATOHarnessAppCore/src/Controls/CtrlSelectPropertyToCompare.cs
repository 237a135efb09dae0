/*
 * Shows six check boxes stacked in one scrolling column, each mirroring one boolean flag of a
 * CompareProperties object. UpdateUiFromStruct copies the flags into the boxes and
 * UpdateStructFromUi copies them back. A flag added to one method therefore needs its twin in the
 * other and a box of its own.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// The page of the document comparison wizard (WizCompareDocs) that picks which kinds of change
    /// are compared: one check box per flag of CompareProperties.
    /// Like its sibling page CtrlSelectObjectsToCompare, UpdateUiFromStruct and
    /// UpdateStructFromUi handle the same fields.
    /// </summary>
    public class CtrlSelectPropertyToCompare : BaseControl
    {
        /// <summary>
        /// Each box is created once in the constructor and stays paired with one CompareProperties
        /// flag.
        /// </summary>
        private readonly CheckBoxStd chkAddRemove;
        private readonly CheckBoxStd chkRouting;
        private readonly CheckBoxStd chkConnection;
        private readonly CheckBoxStd chkProperties;
        private readonly CheckBoxStd chkCustomProperties;
        private readonly CheckBoxStd chkP8Id;

        public CtrlSelectPropertyToCompare()
        {
            var lrs = Singleton<LRS>.Instance;
            // WrapContents false keeps every box in a single column, and AutoScroll adds a scroll
            // bar when the boxes outgrow the page.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // The order of these calls is the top-to-bottom order of the boxes.
            chkAddRemove = AddCheck(panel, lrs["Controls", "cmpAddRemoveChange", "Added and removed objects"]);
            chkRouting = AddCheck(panel, lrs["Controls", "cmpRoutingChange", "Routing"]);
            chkConnection = AddCheck(panel, lrs["Controls", "cmpConnectionChange", "Connections"]);
            chkProperties = AddCheck(panel, lrs["Controls", "cmpPropertiesChange", "Properties"]);
            chkCustomProperties = AddCheck(panel, lrs["Controls", "cmpCustomPropertiesChange", "User properties"]);
            chkP8Id = AddCheck(panel, lrs["Controls", "cmpP8IdChange", "Platform IDs"]);
            Controls.Add(panel);
        }

        /// <summary>
        /// AutoSize lets a box widen to fit its translated text instead of clipping it.
        /// </summary>
        private static CheckBoxStd AddCheck(Control parent, string text)
        {
            var chk = new CheckBoxStd { Text = text, AutoSize = true };
            parent.Controls.Add(chk);
            return chk;
        }

        public void UpdateUiFromStruct(CompareProperties propertiesToCompare)
        {
            chkAddRemove.Checked = propertiesToCompare.AddRemoveChange;
            chkRouting.Checked = propertiesToCompare.RoutingChange;
            chkConnection.Checked = propertiesToCompare.ConnectionChange;
            chkProperties.Checked = propertiesToCompare.PropertiesChange;
            chkCustomProperties.Checked = propertiesToCompare.CustomPropertiesChange;
            chkP8Id.Checked = propertiesToCompare.P8IdChange;
        }

        /// <summary>
        /// Every flag is overwritten, including ones the user did not touch, so the object ends up
        /// holding exactly what the boxes show.
        /// </summary>
        public void UpdateStructFromUi(CompareProperties propertiesToCompare)
        {
            propertiesToCompare.AddRemoveChange = chkAddRemove.Checked;
            propertiesToCompare.RoutingChange = chkRouting.Checked;
            propertiesToCompare.ConnectionChange = chkConnection.Checked;
            propertiesToCompare.PropertiesChange = chkProperties.Checked;
            propertiesToCompare.CustomPropertiesChange = chkCustomProperties.Checked;
            propertiesToCompare.P8IdChange = chkP8Id.Checked;
        }
    }
}
