/*
 * A property editor that picks the applicator for one wire terminal and shows the chosen
 * applicator's ID, crimp force and tool settings in three labels. SetValue stores the terminal ID,
 * LoadCombo lists the terminal's applicators, and SetComboValue selects the terminal's current
 * applicator. A user's selection raises ValueChanged. PrepareCommand then wraps the old and new
 * applicator in a CmdPropertyChange on the property "CurrectApplicator".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Interfaces;


namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlApplicator : UserControl, IPropertyBarControlCMD
    {
        protected string _terminalID;

        /// <summary>
        /// Maps a combo item index to the applicator shown at that index.
        /// </summary>
        private Dictionary<int, Core.LibEntities.Applicator> _comboIndexer;

        private bool _locked;

        private IContainer components;

        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbApplicator;

        private Primitives.StdControls.LabelStd lblApplicatorID;

        private Primitives.StdControls.LabelStd lblCrimpForce;

        private Primitives.StdControls.LabelStd lblToolOptions;

        /// <summary>
        /// Resolves the terminal from its ID on every read; the result is null if the instance
        /// found is not an IOccTerminal.
        /// </summary>
        private IOccTerminal WireTerminal => SelfControler<BaseOccurrence>.FindInstance(_terminalID) as IOccTerminal;

        public ctrlApplicator()
        {
            InitializeComponent();
        }

        private void SetComboValue()
        {
            _locked = true;
            int selectedIndex = 0;
            // Entries are compared with == against the current applicator; the last match wins,
            // and if none matches, index 0 stays.
            foreach (KeyValuePair<int, Core.LibEntities.Applicator> item in _comboIndexer)
            {
                if (item.Value == WireTerminal.CurrectApplicator)
                {
                    selectedIndex = item.Key;
                }
            }
            // Selects only an index below the entry count; with an empty list, 0 > 0 is false and
            // nothing is selected.
            if (_comboIndexer.Count > selectedIndex)
            {
                cmbApplicator.SelectedIndex = selectedIndex;
            }
            _locked = false;
        }

        private void LoadCombo()
        {
            cmbApplicator.Items.Clear();
            _comboIndexer = new Dictionary<int, Core.LibEntities.Applicator>();
            foreach (Core.LibEntities.Applicator item in WireTerminal.GetApplicatorList())
            {
                // The text is the name with variant plus the applicator ID in brackets, keyed by
                // the index Items.Add returns.
                _comboIndexer.Add(cmbApplicator.Items.Add(item.PartNameWithVariant + " [" + item.ApplicatorId.ValueHolder.StrVal + "]"), item);
            }
            _locked = true;
            if (cmbApplicator.Items.Count > 0)
            {
                cmbApplicator.SelectedIndex = 0;
            }
            _locked = false;
        }

        private void cmbApplicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_locked)
            {
                // Only user changes are reported. The labels below are refreshed even while
                // locked, so a selection made by code still updates the details.
                ValueChanged(this, new EventArgs());
            }
            Core.LibEntities.Applicator applicator = _comboIndexer[cmbApplicator.SelectedIndex];
            if (applicator != null)
            {
                lblApplicatorID.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "Applicator_id", "Applicator Id"] + ": " + applicator.ApplicatorId.ValueHolder.StrVal;
                lblCrimpForce.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "Crimp_force", "Crimp force"] + ": " + applicator.CrimpForce.ValuesStringProperty;
                lblToolOptions.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "Tool_settings", "Tool settings"] + ": " + applicator.ToolOptions.ValueHolder.StrVal;
            }
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            CmdPropertyChange cmdPropertyChange;
            // The command acts on the organizer's current view; the two flags are passed as false.
            cmdPropertyChange = new CmdPropertyChange(WireTerminal.ParentOrganizer.CurrentView, false, false);

            Core.LibEntities.Applicator currectApplicator = WireTerminal.CurrectApplicator;
            Core.LibEntities.Applicator newVal = _comboIndexer[cmbApplicator.SelectedIndex];
            // The old value is read from the terminal and the new one from the combo; the property
            // is named by string, so it must match the terminal's property name.
            Core.Common.ChangedItem changedItem = new Core.Common.ChangedItem(WireTerminal, "CurrectApplicator", currectApplicator, newVal, false);
            cmdPropertyChange.AddChangedItem(changedItem);
            return cmdPropertyChange;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length != 1)
            {
                cmbApplicator.Enabled = false;
                return;
            }
            _terminalID = (vals[0] as IOccTerminal).ID;
            if (_terminalID == null)
            {
                cmbApplicator.Enabled = false;
                return;
            }
            cmbApplicator.Enabled = true;
            LoadCombo();
            SetComboValue();
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
            // The getter always returns false, while the setter disables the whole control when
            // set to true.
            set
            {
                Enabled = !value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbApplicator = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.lblApplicatorID = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblCrimpForce = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblToolOptions = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.SuspendLayout();
            // 
            // cmbApplicator
            // 
            this.cmbApplicator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbApplicator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApplicator.FormattingEnabled = true;
            this.cmbApplicator.Location = new System.Drawing.Point(0, 0);
            this.cmbApplicator.Name = "cmbApplicator";
            this.cmbApplicator.Size = new System.Drawing.Size(127, 21);
            this.cmbApplicator.TabIndex = 0;
            this.cmbApplicator.SelectedIndexChanged += new System.EventHandler(this.cmbApplicator_SelectedIndexChanged);
            // 
            // lblApplicatorID
            // 
            this.lblApplicatorID.AutoSize = true;
            this.lblApplicatorID.Location = new System.Drawing.Point(0, 25);
            this.lblApplicatorID.Name = "lblApplicatorID";
            this.lblApplicatorID.Size = new System.Drawing.Size(74, 13);
            this.lblApplicatorID.TabIndex = 1;
            this.lblApplicatorID.Text = "Applicator ID: ";
            // 
            // lblCrimpForce
            // 
            this.lblCrimpForce.AutoSize = true;
            this.lblCrimpForce.Location = new System.Drawing.Point(0, 40);
            this.lblCrimpForce.Name = "lblCrimpForce";
            this.lblCrimpForce.Size = new System.Drawing.Size(63, 13);
            this.lblCrimpForce.TabIndex = 2;
            this.lblCrimpForce.Text = "Crimp force:";
            // 
            // lblToolOptions
            // 
            this.lblToolOptions.AutoSize = true;
            this.lblToolOptions.Location = new System.Drawing.Point(0, 55);
            this.lblToolOptions.Name = "lblToolOptions";
            this.lblToolOptions.Size = new System.Drawing.Size(68, 13);
            this.lblToolOptions.TabIndex = 3;
            this.lblToolOptions.Text = "Tool options:";
            // 
            // ctrlApplicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblToolOptions);
            this.Controls.Add(this.lblCrimpForce);
            this.Controls.Add(this.lblApplicatorID);
            this.Controls.Add(this.cmbApplicator);
            this.Name = "ctrlApplicator";
            this.Size = new System.Drawing.Size(127, 73);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
