/*
 * A combo box for choosing a single occurrence's manufacturer. SetValue accepts exactly one
 * occurrence and stores only its ID. The occurrence is looked up again by that ID each time it is
 * needed. LoadCombo fills the list from the occurrence's manufacturer part provider, and
 * SetComboValue then selects the entry whose index equals the stored ManufacturerID. A user change
 * raises ValueChanged. PrepareCommand then records a ManufacturerID change from the stored value
 * to the selected index. _locked blocks that event while code changes the selection.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Primitives.StdControls;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for ctrlManufacturerNr.
    /// </summary>
    public class ctrlManufacturerNr : ComboBoxStd, IPropertyBarControlCMD
        {
        /// <summary>
        /// The key used with SelfControler&lt;BaseOccurrence&gt;.FindInstance to look up the edited
        /// occurrence.
        /// </summary>
        protected string _occID;
        /// <summary>
        /// Maps each combo index to its part entry; only its Count is read here, as the upper bound
        /// in SetComboValue.
        /// </summary>
        private Dictionary<int, PartnameValue> _comboIndexer;
        /// <summary>
        /// True while code sets the selection, so the SelectedIndexChanged handler does not raise
        /// ValueChanged.
        /// </summary>
        private bool _locked;
        #region Componentsdef_automatic
        private System.ComponentModel.IContainer components = null;
        #endregion

        public ctrlManufacturerNr()
            : base()
            {
            InitializeComponent();
            }


        private void SetComboValue()
            {
            _locked = true; //during combo initialization event handler execution must be blocked

            // ManufacturerID is used directly as a combo index, so the provider's order must match
            // the stored IDs. For example, ID 2 selects the third entry when there are at least
            // three.
            int index = SelfControler<BaseOccurrence>.FindInstance(_occID).ManufacturerID;

            // An ID at or above the entry count leaves the default selection from LoadCombo in
            // place, while an ID of -1 passes the check and clears the selection.
            if (_comboIndexer.Count > index)
                SelectedIndex = index;

            _locked = false;
            }

        private void LoadCombo()
            {
            this.Items.Clear();
            // The index map is rebuilt on every load, so it matches the freshly cleared Items.
            _comboIndexer = new Dictionary<int, PartnameValue>();
            
            foreach (PartnameValue pttype in SelfControler<BaseOccurrence>.FindInstance(_occID).GetPartProvider(PartnameType.Manufacturer))
                {

                // Items.Add returns the index of the new item, and because Items was just cleared,
                // the keys run 0, 1, 2 and so on.
                _comboIndexer.Add(this.Items.Add(pttype.GetNameIdDisplayString()),
                                            pttype);
                }
          
            _locked = true; //during combo initialization event handler execution must be blocked
            // Selects the first entry as a default, which SetComboValue may then replace.
            if (this.Items.Count > 0)
                this.SelectedIndex = 0;
            _locked = false;
            }


        /// <summary>
        /// Wired up in InitializeComponent; only selection changes made while unlocked, such as
        /// user picks, reach ValueChanged.
        /// </summary>
        private void cmbManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
            {
           if (!_locked)
                ValueChanged(this, new EventArgs());
            }


        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
            {
            CmdPropertyChange cmd = new CmdPropertyChange(SelfControler<BaseOccurrence>.FindInstance(_occID).ParentOrganizer.CurrentView);
            int origPtVal = SelfControler<BaseOccurrence>.FindInstance(_occID).ManufacturerID;
            // The raw combo index becomes the new ManufacturerID, or -1 when nothing is selected.
            int newPtVal = SelectedIndex;
            // The property is named by string, so this name must match the occurrence's
            // ManufacturerID property.
            cmd.AddChangedItem(new ChangedItem(SelfControler<BaseOccurrence>.FindInstance(_occID), "ManufacturerID", origPtVal, newPtVal));
            return cmd;
            }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
            {
            // Zero or several values disable the control; it edits one occurrence at a time.
            if (vals.Length != 1)
                {
                this.Enabled = false;
                return;
                }

            _occID = ((vals[0] as BaseOccurrence) as SelfControler<BaseOccurrence>).ID;
            // An occurrence with no ID cannot be looked up later, so the control is disabled.
            if (_occID == null)
                {
                this.Enabled = false;
                return;
            }

            this.Enabled = true;
            // LoadCombo must run before SetComboValue, because the latter checks the freshly built
            // index map.
            LoadCombo();
            SetComboValue();
            }

        /// <summary>
        /// Always reports editable, and assignments are ignored.
        /// </summary>
        public bool ReadOnly { get { return false; } set {; } }

        #region Componentsdef_manual
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            if( disposing )
                {
                if(components != null)
                {
                    components.Dispose();
                }
                }
            base.Dispose( disposing );
            }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.SuspendLayout();
            // 
            // ctrlManufacturerNr
            // 
            this.Size = new System.Drawing.Size(123, 21);
            this.SelectedIndexChanged += new System.EventHandler(this.cmbManufacturer_SelectedIndexChanged);
            this.ResumeLayout(false);
            }
        #endregion
        #endregion
        }
    }
