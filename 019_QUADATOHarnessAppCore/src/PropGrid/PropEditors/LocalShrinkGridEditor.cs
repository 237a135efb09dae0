/*
 * Edits a LocalGridDividing with two inputs: a NumericUpDown for the Multipling count and a
 * drop-down of the PROMILES ratios shown as percentages. A label shows the resulting Dividing
 * value. SetValue keeps the result of Clone() on the incoming object and fills the controls while
 * _killEvents suppresses their change handlers. Each user change updates the kept object and
 * raises ValueChanged. PrepareValueForSetToObj then hands back that kept object, not the value the
 * host passes in.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class LocalShrinkGridEditor : UserControl, IPropertyBarControl
    {
        private LocalGridDividing _myRatio;
        private bool _killEvents;
        /// <summary>
        /// Caption placed before the Dividing value in lblSpacing; it is read once from the LRS
        /// singleton in the constructor.
        /// </summary>
        private string _spaceCpt;
        private System.ComponentModel.IContainer components;

        #region IPropertyBarControl Members
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return _myRatio;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            // The list is cleared even when the input is not a single LocalGridDividing, while
            // _myRatio keeps its last value.
            cmbRatio.Items.Clear();
            if (vals.Length == 1 && vals[0] is LocalGridDividing)
            {
                _myRatio = ((LocalGridDividing)vals[0]).Clone();
                // Multipling must lie within the designer range of 1 to 10, because NumericUpDown
                // throws for values outside Minimum and Maximum.
                nudMultiple.Value = _myRatio.Multipling;
                foreach (var n in _myRatio.PROMILES)
                {
                    // PROMILES holds thousandths, so dividing by 10 gives percent: 125 becomes
                    // "12.5 %", and list order matches the array.
                    cmbRatio.Items.Add((n / 10f).ToString() + " %");
                }
                cmbRatio.SelectedIndex = _myRatio.RatioIndex;
                lblSpacing.Text = _spaceCpt + " " + _myRatio.Dividing.ToString();
            }
            _killEvents = false;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }
        #endregion

        #region Constructor
        public LocalShrinkGridEditor()
        {
            InitializeComponent();

            _spaceCpt = Common.Singleton<LRS>.Instance["Count", "Count"]; 
        }
        #endregion

        private void cmbRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_killEvents && cmbRatio.SelectedIndex < _myRatio.PROMILES.GetLength(0))
            {
                _killEvents = true;
                _myRatio.RatioInPromiles = _myRatio.PROMILES[cmbRatio.SelectedIndex];
                // The label is read again after the ratio is set, so it shows Dividing as it
                // stands after the change.
                lblSpacing.Text = _spaceCpt + " " + _myRatio.Dividing.ToString();
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
                _killEvents = false;
            }
        }

        private void nudMultiple_ValueChanged(object sender, EventArgs e)
        {
            if (!_killEvents)
            {
                _killEvents = true;
                // Unlike the ratio handler, this one leaves lblSpacing unchanged and only stores
                // the new count before raising ValueChanged.
                _myRatio.Multipling = (int)nudMultiple.Value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
                _killEvents = false;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_myRatio != null)
            {
                // Repeats the label update when the control is created, in case SetValue already
                // ran before that point.
                lblSpacing.Text = _spaceCpt + ": " + _myRatio.Dividing.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.cmbRatio = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.lblSpacing = new System.Windows.Forms.Label();
            this.nudMultiple = new System.Windows.Forms.NumericUpDown();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudMultiple)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbRatio
            // 
            this.cmbRatio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRatio.FormattingEnabled = true;
            this.cmbRatio.Location = new System.Drawing.Point(66, 3);
            this.cmbRatio.Name = "cmbRatio";
            this.cmbRatio.Size = new System.Drawing.Size(58, 21);
            this.cmbRatio.TabIndex = 2;
            this.cmbRatio.SelectedIndexChanged += new System.EventHandler(this.cmbRatio_SelectedIndexChanged);
            // 
            // lblSpacing
            // 
            this.lblSpacing.AutoSize = true;
            this.lblSpacing.Location = new System.Drawing.Point(4, 32);
            this.lblSpacing.Name = "lblSpacing";
            this.lblSpacing.Size = new System.Drawing.Size(85, 13);
            this.lblSpacing.TabIndex = 3;
            this.lblSpacing.Text = "Divide count: 10";
            // 
            // nudMultiple
            // 
            this.nudMultiple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudMultiple.Location = new System.Drawing.Point(3, 3);
            this.nudMultiple.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMultiple.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMultiple.Name = "nudMultiple";
            this.nudMultiple.Size = new System.Drawing.Size(57, 20);
            this.nudMultiple.TabIndex = 4;
            this.nudMultiple.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMultiple.ValueChanged += new System.EventHandler(this.nudMultiple_ValueChanged);
            // 
            // tlpMain
            // 
            this.tlpMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.cmbRatio, 1, 0);
            this.tlpMain.Controls.Add(this.nudMultiple, 0, 0);
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(127, 28);
            this.tlpMain.TabIndex = 5;
            // 
            // LocalShrinkGridEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.lblSpacing);
            this.Name = "LocalShrinkGridEditor";
            this.Size = new System.Drawing.Size(128, 50);
            ((System.ComponentModel.ISupportInitialize)(this.nudMultiple)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbRatio;
        private System.Windows.Forms.Label lblSpacing;
        private System.Windows.Forms.NumericUpDown nudMultiple;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
    }
}
