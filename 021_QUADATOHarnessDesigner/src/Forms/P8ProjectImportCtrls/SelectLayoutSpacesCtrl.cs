/*
 * Shows a grid of layout spaces plus check boxes for import options. Each option is exposed as a
 * bool property, and the all-spaces box as a CheckState. The constructor localizes texts and sets
 * defaults before wiring handlers, so those first assignments run no handler of this class.
 * Terminal auto-placement stays enabled only while terminal import is checked, and it is cleared
 * when terminal import is unchecked. Changes to the all-spaces box are forwarded as
 * SelectAllLayoutSpacesCheckedChanged, except those made through SetAllLayoutSpacesWithKillEvents.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    public partial class SelectLayoutSpacesCtrl : UserControl
    {
        /// <summary>
        /// True only inside SetAllLayoutSpacesWithKillEvents. While it is set, all-spaces changes
        /// are not forwarded to subscribers.
        /// </summary>
        private bool _killEvents = false;

        public SelectLayoutSpacesCtrl()
        {
            InitializeComponent();
            // Runs before the handlers are attached, so checking chkImportTerminals here does not
            // pass through chkImportTeminals_CheckedChanged.
            InitControlsValues();
            chkImportTerminals.CheckedChanged += chkImportTeminals_CheckedChanged;
            chkAllLayoutSpaces.CheckedChanged += chkAllLayoutSpaces_CheckedChanged;
        }

        private void InitControlsValues()
        {
            // Each text is looked up in the "Controls" namespace under "SelectLayoutSpacesCtrl."
            // plus the control's Name, e.g. "SelectLayoutSpacesCtrl.chkImportTerminals".
            this.chkImportTerminals.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportTerminals.Name, "#chkImportTerminals"];
            this.chkAutoPlaceTerminals.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkAutoPlaceTerminals.Name, "#chkAutoPlaceTerminals"];
            this.chkImportEnclosure.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportEnclosure.Name, "#chkImportEnclosure"];
            this.chkImportMountingRails.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportMountingRails.Name, "#chkImportMountingRails"];
            this.chkImportBusbar.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportBusbar.Name, "#chkImportBusbar"];
            this.chkImportMountingPanels.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportMountingPanels.Name, "#chkImportMountingPanels"];
            this.chkImportWireDucts.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportWireDucts.Name, "#chkImportWireDucts"];
            this.chkImportWires.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkImportWires.Name, "#chkImportWires"];
            this.chkAllLayoutSpaces.Text = LRS.Instance["Controls", "SelectLayoutSpacesCtrl." + this.chkAllLayoutSpaces.Name, "#chkAllLayoutSpaces"];

            // Defaults: all-spaces and auto-place start unchecked, and every other option starts
            // checked. This includes chkImportWires, which the designer hides.
            this.chkAllLayoutSpaces.Checked = false;
            this.chkImportEnclosure.Checked = true;
            this.chkImportBusbar.Checked = true;
            this.chkAutoPlaceTerminals.Checked = false;
            this.chkImportMountingPanels.Checked = true;
            this.chkImportMountingRails.Checked = true;
            this.chkImportTerminals.Checked = true;
            this.chkImportWireDucts.Checked = true;
            this.chkImportWires.Checked = true;

            // Synced by hand because the terminals handler is not attached yet at this point.
            this.chkAutoPlaceTerminals.Enabled = chkImportTerminals.Checked;
        }

        /// <summary>
        /// Any CheckedChanged raised by the assignment runs while _killEvents is true, so
        /// subscribers are not notified. The flag is then reset, so later user clicks are forwarded
        /// again.
        /// </summary>
        public void SetAllLayoutSpacesWithKillEvents(CheckState state)
        {
            _killEvents = true;
            this.SelectAllLayoutSpaces = state;
            _killEvents = false;
        }

        public Harness.Primitives.Grids.FlexGrid.FlexFlexGrid LayoutSpacesGrid
        {
            // The grid itself is exposed, so callers fill and read its rows directly.
            get { return this.fgLayoutSpaces; }
        }

        public bool ImportTeminals
        {
            get { return this.chkImportTerminals.Checked; }
            // Assigning false runs chkImportTeminals_CheckedChanged once the constructor has
            // finished, which also clears AutoPlaceTerminals.
            set { this.chkImportTerminals.Checked = value; }
        }

        public bool AutoPlaceTerminals
        {
            get { return this.chkAutoPlaceTerminals.Checked; }
            // The setter does not consult ImportTeminals, so assigning true while terminal import
            // is off leaves the box checked but disabled.
            set { this.chkAutoPlaceTerminals.Checked = value; }
        }

        public bool ImportEnclosure
        {
            get { return this.chkImportEnclosure.Checked; }
            set { this.chkImportEnclosure.Checked = value; }
        }

        public bool ImportBusbar
        {
            get { return this.chkImportBusbar.Checked; }
            set { this.chkImportBusbar.Checked = value; }
        }

        public bool ImportMountingRails
        {
            get { return this.chkImportMountingRails.Checked; }
            set { this.chkImportMountingRails.Checked = value; }
        }

        public bool ImportMountingPanels
        {
            get { return this.chkImportMountingPanels.Checked; }
            set { this.chkImportMountingPanels.Checked = value; }
        }
        public bool ImportWireDucts
        {
            get { return this.chkImportWireDucts.Checked; }
            set { this.chkImportWireDucts.Checked = value; }
        }

        public bool ImportWires
        {
            get { return this.chkImportWires.Checked; }
            // Backed by a check box the designer hides. It still defaults to true and can be set
            // in code.
            set { this.chkImportWires.Checked = value; }
        }

        /// <summary>
        /// A CheckState rather than a bool, so callers can set and read Indeterminate as well.
        /// </summary>
        public CheckState SelectAllLayoutSpaces
        {
            get { return this.chkAllLayoutSpaces.CheckState; }
            set { this.chkAllLayoutSpaces.CheckState = value; }
        }

        private void chkImportTeminals_CheckedChanged(object sender, System.EventArgs eventArgs)
        {
            // Disabling and clearing go together, so auto-placement never stays checked after
            // terminal import is switched off.
            chkAutoPlaceTerminals.Enabled = chkImportTerminals.Checked;
            if (chkAutoPlaceTerminals.Enabled == false)
            {
                chkAutoPlaceTerminals.Checked = false;
            }
        }

        private void chkAllLayoutSpaces_CheckedChanged(object sender, System.EventArgs eventArgs)
        {
            // The null test skips raising when nobody has subscribed. _killEvents suppresses
            // programmatic changes made through SetAllLayoutSpacesWithKillEvents.
            if (SelectAllLayoutSpacesCheckedChanged != null && _killEvents == false)
            {
                SelectAllLayoutSpacesCheckedChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Raised with this control as sender and empty EventArgs.
        /// </summary>
        public event System.EventHandler SelectAllLayoutSpacesCheckedChanged;
    }
}
