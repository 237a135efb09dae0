/*
 * Shows the master occurrence and the list of slave occurrences for a constraint being created,
 * each as a label with the occurrence name and icon. Assigning MasterOccurrence refreshes the
 * master label straight away. Assigning SlaveOccurrences only subscribes to that collection, so
 * the slave labels are rebuilt, and the control's height recomputed, whenever the collection
 * raises CollectionChanged. Icons come from the provider passed to SetupIconProvider, and are read
 * only when a label is refreshed.
 */
using static QUADATO.Harness.Actuator.Commands.Designer.Constraints.CmdD3DCreateConstraint;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.ActuatorControls {

    /// <summary>
    /// Registered under IConstrainInfo with a singleton life definition, so every resolve of that
    /// interface shares this one control and its state.
    /// </summary>
    [IoCRegister(typeof(IConstrainInfo), LifeDefinition.Singleton)]
    public class CreateConstraintInfo : UserControl, IConstrainInfo {

        private BaseOccurrence _master;
        private ObservableCollection<BaseOccurrence> _slaves;
        private IconProvider _iconProvider;

        private IContainer components;
        private LabelStd lblMasterName;
        private LabelStd lblSlaves;
        private LabelStd lblMaster;
        private LabelFlowStd lblSlaveNames;
        private TableLayoutPanel tableLayoutPanel1;

        public CreateConstraintInfo() {
            InitializeComponent();
            // In the designer the LRS lookup is skipped, and the captions keep the texts set in
            // InitializeComponent.
            if (Utils.IsInDesigner())
                return;
            // Looked up by section and key, with the English caption passed as the third argument.
            lblMaster.Text = Singleton<LRS>.Instance["Commands", "cpConstraintMaster", "Masters:"];
            lblSlaves.Text = Singleton<LRS>.Instance["Commands", "cpConstraintSlaves", "Slaves:"];
        }

        public BaseOccurrence MasterOccurrence {
            get { return _master; }
            set {
                _master = value;
                ReloadMaster(_master);
            }
        }

        public ObservableCollection<BaseOccurrence> SlaveOccurrences {
            get { return _slaves; }
            set {
                // Detaches from the previous collection so that later changes to it no longer
                // rebuild this control's labels.
                if (_slaves != null)
                    _slaves.CollectionChanged -= _slaves_CollectionChanged;
                _slaves = value;
                // A null value leaves the slave labels as they are until a non-null collection
                // changes.
                if (_slaves != null) {
                    _slaves.CollectionChanged += _slaves_CollectionChanged;
                }
            }
        }

        public void SetupIconProvider(IconProvider prov) {
            _iconProvider = prov;
        }

        void _slaves_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            ReloadSlaves(_slaves);
            CheckCtrlSize();
        }

        private Image GetOccIcon(BaseOccurrence occ) {
            // Without a provider or occurrence the label simply gets no image.
            if (_iconProvider == null || occ == null)
                return null;
            int i = _iconProvider.GetImageIndex(occ);
            // An index outside the image list, for example -1, gives no icon instead of an
            // exception.
            return (i >= 0 && i < _iconProvider.ImageList.Images.Count) ? _iconProvider.ImageList.Images[i] : null;
        }

        private void ReloadMaster(BaseOccurrence master) {
            UpdateLabel(lblMasterName, master);
        }

        private void ReloadSlaves(IEnumerable<BaseOccurrence> slaves) {
            // A list snapshot keeps the label count and the indexed reads consistent.
            var arr = slaves.ToList();
            // Sets the number of child labels before they are filled by index.
            lblSlaveNames.LabelCount = arr.Count;
            for (int i = 0; i < arr.Count; i++) {
                UpdateLabel(lblSlaveNames[i], arr[i]);
            }
            lblSlaveNames.PerformLabelLayout();
        }

        private void UpdateLabel(LabelStd lbl, BaseOccurrence occ) {
            if (lbl == null)
                return;
            if (occ != null) {
                lbl.Text = occ.Name;
                lbl.Image = GetOccIcon(occ);
            } else {
                // A null occurrence clears both the name and the icon.
                lbl.Text = "";
                lbl.Image = null;
            }
        }

        private void CheckCtrlSize() {
            // Height follows the lower of the two bottom edges plus the bottom margin; with the
            // designer values, slave names end at 24+30=54 and the caption at 24+15=39, giving
            // 54+Margin.Bottom.
            Height = Math.Max(lblSlaves.Location.Y + lblSlaves.Height,
                lblSlaveNames.Location.Y + lblSlaveNames.Height) + Margin.Bottom;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 2x2 table with the captions in column 0 and the master name and vertical
        /// slave list in column 1.
        /// </summary>
        private void InitializeComponent() {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblMaster = new LabelStd();
            lblSlaveNames = new LabelFlowStd();
            lblSlaves = new LabelStd();
            lblMasterName = new LabelStd();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblMaster, 0, 0);
            tableLayoutPanel1.Controls.Add(lblSlaveNames, 1, 1);
            tableLayoutPanel1.Controls.Add(lblSlaves, 0, 1);
            tableLayoutPanel1.Controls.Add(lblMasterName, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(250, 340);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // lblMaster
            // 
            lblMaster.AutoSize = true;
            lblMaster.BackgroundStyle.CornerType = eCornerType.Square;
            lblMaster.ForeColor = SystemColors.InactiveCaptionText;
            lblMaster.Location = new Point(3, 3);
            lblMaster.Name = "lblMaster";
            lblMaster.Size = new Size(36, 15);
            lblMaster.TabIndex = 3;
            lblMaster.Text = "Master";
            // 
            // lblSlaveNames
            // 
            lblSlaveNames.AutoSize = true;
            lblSlaveNames.Direction = LabelFlowStd.FlowDirection.Vertical;
            lblSlaveNames.Dock = DockStyle.Fill;
            lblSlaveNames.ForeColor = SystemColors.InactiveCaptionText;
            lblSlaveNames.LabelCount = 0;
            lblSlaveNames.LabelMarginHorizontal = 4;
            lblSlaveNames.LabelMarginVertical = 4;
            lblSlaveNames.Location = new Point(45, 24);
            lblSlaveNames.Name = "lblSlaveNames";
            lblSlaveNames.Size = new Size(202, 30);
            lblSlaveNames.TabIndex = 2;
            // 
            // lblSlaves
            // 
            lblSlaves.AutoSize = true;
            lblSlaves.BackgroundStyle.CornerType = eCornerType.Square;
            lblSlaves.ForeColor = SystemColors.InactiveCaptionText;
            lblSlaves.Location = new Point(3, 24);
            lblSlaves.Name = "lblSlaves";
            lblSlaves.Size = new Size(36, 15);
            lblSlaves.TabIndex = 3;
            lblSlaves.Text = "Slaves";
            // 
            // lblMasterName
            // 
            lblMasterName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMasterName.AutoSize = true;
            lblMasterName.BackgroundStyle.CornerType = eCornerType.Square;
            lblMasterName.ForeColor = SystemColors.InactiveCaptionText;
            lblMasterName.Location = new Point(45, 3);
            lblMasterName.Name = "lblMasterName";
            lblMasterName.Size = new Size(0, 0);
            lblMasterName.TabIndex = 2;
            // 
            // CreateConstraintInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "CreateConstraintInfo";
            Size = new Size(250, 340);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
