/*
 * A property editor for one occurrence that lists its alternative library parts and replaces the
 * occurrence's part with the chosen one. SetValue enables it only for exactly one BaseOccurrence
 * while a library provider exists. It then calls LoadCombo, SetComboValue and CheckIfReplaceble in
 * that order. CheckIfReplaceble decides whether the Replace button is enabled. Clicking the button
 * raises ValueChanged, and PrepareCommand then builds a replace command aimed at the newest
 * library revision of the selection. The _locked flag stops selection changes made by code from
 * re-running the check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common;


namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlAlternateParts : UserControl, IPropertyBarControlCMD
    {
        private ComboBoxEx cmbAlternatePart;

        private ButtonX btnReplace;

        private IContainer components;

        protected string _occID;

        /// <summary>
        /// Maps a combo item index to the GUID and version of the library revision shown at that
        /// index.
        /// </summary>
        private Dictionary<int, Core.Common.GUIDVerClass> _comboIndexer;

        private bool _locked;

        public ctrlAlternateParts()
        {
            InitializeComponent();
            btnReplace.Tooltip = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "Replace", "Replace"];
        }

        /// <summary>
        /// Selects the first alternative, if any, with _locked set so the change handler does
        /// nothing.
        /// </summary>
        private void SetComboValue()
        {
            _locked = true;
            if (cmbAlternatePart.Items.Count > 0)
            {
                cmbAlternatePart.SelectedIndex = 0;
            }
            _locked = false;
        }

        private void LoadCombo()
        {
            cmbAlternatePart.Items.Clear();
            _comboIndexer = new Dictionary<int, Core.Common.GUIDVerClass>();
            // Alternatives for which no library revision resolves are skipped, so the list can
            // hold fewer entries than the occurrence has alternatives.
            foreach (Core.Common.GUIDVerClass alternativePart in SelfControler<BaseOccurrence>.FindInstance(_occID).GetAlternativeParts())
            {
                Core.Library.GenericPart genericPart = ProjectLibPool.GetHighestLibraryPartRevision(alternativePart.GUID, alternativePart.Version);
                if (genericPart != null)
                {
                    // The text shows the part name with variant and the alternative's version in
                    // brackets. The stored value is the resolved revision's GuidVer, keyed by the
                    // index Items.Add returns.
                    _comboIndexer.Add(cmbAlternatePart.Items.Add(genericPart.PartNameWithVariant + " [" + Core.Utils.Utils.GetVersionString(alternativePart.Version) + "]"), new Core.Common.GUIDVerClass(genericPart.GuidVer));
                }
            }
            _locked = true;
            if (cmbAlternatePart.Items.Count > 0)
            {
                cmbAlternatePart.SelectedIndex = 0;
            }
            _locked = false;
        }

        private void EnableEditor(bool enable)
        {
            // The combo and the button are always enabled or disabled together.
            btnReplace.Enabled = (cmbAlternatePart.Enabled = enable);
        }

        private void cmbAlternatePart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_locked)
            {
                CheckIfReplaceble();
            }
        }

        private void CheckIfReplaceble()
        {
            // The command is built with a default GUIDVer only so it can be asked IsReplaceble
            // below; it is not returned or run here.
            ILibraryRePlaceCommand RePlaceCommand = StudioCMDFactory.GetRePlaceCommand(SelfControler<BaseOccurrence>.FindInstance(_occID), SelfControler<BaseOccurrence>.FindInstance(_occID).ParentOrganizer, null, default(Core.Common.GUIDVer));

            Core.Common.GUIDVerClass gUIDVerClass = null;
            // A SelectedIndex of -1, or any index without a key, leaves the value null and
            // disables the button.
            if (_comboIndexer.ContainsKey(cmbAlternatePart.SelectedIndex))
            {
                gUIDVerClass = _comboIndexer[cmbAlternatePart.SelectedIndex];
            }
            if (gUIDVerClass == null)
            {
                btnReplace.Enabled = false;
            }
            else
                btnReplace.Enabled = (RePlaceCommand != null) && !SelfControler<BaseOccurrence>.FindInstance(_occID).IsAssemblySubpart() && RePlaceCommand.IsReplaceble(SelfControler<BaseOccurrence>.FindInstance(_occID), (Core.Common.GUIDVer)gUIDVerClass);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (!_locked)
            {
                // The click only raises ValueChanged; the replacement itself comes from the
                // command that PrepareCommand returns.
                ValueChanged(this, new EventArgs());
            }
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            Core.Common.GUIDVerClass gUIDVerClass = null;
            if (_comboIndexer.ContainsKey(cmbAlternatePart.SelectedIndex))
            {
                gUIDVerClass = _comboIndexer[cmbAlternatePart.SelectedIndex];
            }
            // The highest revision is looked up again when the command is built; if none is found,
            // the value from the combo is used as it is.
            Core.Common.GUIDVerClass highestLibraryPartRevisionGuidVer = ProjectLibPool.GetHighestLibraryPartRevisionGuidVer(gUIDVerClass.GUID, gUIDVerClass.Version);
            if (highestLibraryPartRevisionGuidVer != null)
            {
                gUIDVerClass = highestLibraryPartRevisionGuidVer;
            }

            return StudioCMDFactory.GetRePlaceCommand(SelfControler<BaseOccurrence>.FindInstance(_occID), SelfControler<BaseOccurrence>.FindInstance(_occID).ParentOrganizer, null, (Core.Common.GUIDVer)gUIDVerClass);
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length != 1)
            {
                EnableEditor(enable: false);
                return;
            }
            // A value that is not a BaseOccurrence, or no library provider, leaves the editor
            // disabled.
            if (!(vals[0] is BaseOccurrence) || Core.Library.LibrarySystem.Provider == null)
            {
                EnableEditor(enable: false);
                return;
            }
            _occID = (vals[0] as BaseOccurrence).ID;
            EnableEditor(enable: true);
            LoadCombo();
            SetComboValue();
            // Called directly because SelectedIndex was set while _locked was on, so the handler
            // skipped the check.
            CheckIfReplaceble();
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
            set { }
                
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
            this.cmbAlternatePart = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnReplace = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // cmbAlternatePart
            // 
            this.cmbAlternatePart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlternatePart.DisplayMember = "Text";
            this.cmbAlternatePart.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAlternatePart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlternatePart.FormattingEnabled = true;
            this.cmbAlternatePart.ItemHeight = 15;
            this.cmbAlternatePart.Location = new System.Drawing.Point(3, 3);
            this.cmbAlternatePart.Name = "cmbAlternatePart";
            this.cmbAlternatePart.Size = new System.Drawing.Size(219, 21);
            this.cmbAlternatePart.TabIndex = 0;
            this.cmbAlternatePart.SelectedIndexChanged += new System.EventHandler(this.cmbAlternatePart_SelectedIndexChanged);
            // 
            // btnReplace
            // 
            this.btnReplace.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnReplace.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Replace;
            this.btnReplace.Location = new System.Drawing.Point(226, 3);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(22, 22);
            this.btnReplace.TabIndex = 1;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // ctrlAlternateParts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.cmbAlternatePart);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ctrlAlternateParts";
            this.Size = new System.Drawing.Size(250, 27);
            this.ResumeLayout(false);
        }
    }
}
