/*
 * Edits a single LocalGridSpacing. A drop-down lists its ANGLES in degrees, and a label shows the
 * spacing count for the current angle. SetValue works on a clone of the incoming value, so picking
 * an angle changes only the editor's copy, which PrepareValueForSetToObj then returns for the grid
 * to apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Common;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class LocalGridEditor : UserControl, IPropertyBarControl
	{
        public LocalGridEditor()
        {
            this.InitializeComponent();
            // The localized caption is fetched once and reused for every spacing label.
            _spaceCpt = Singleton<LRS>.Instance["Count", "Count"];
        }

		/// <summary>
		/// Null until SetValue receives exactly one LocalGridSpacing; PrepareValueForSetToObj
		/// returns whatever this holds.
		/// </summary>
		LocalGridSpacing _myAngleID = null;

	    bool _killEvents;
        string _spaceCpt;

        public object PrepareValueForSetToObj(object valueinObj)
        {
                return _myAngleID;
        }

	    public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;

            cmbAngle.Items.Clear();

            // Any other selection leaves the combo empty and the previous clone in place.
            if (vals.Length == 1 && vals[0] is LocalGridSpacing)
            {
                _myAngleID = ((LocalGridSpacing)vals[0]).Clone();

                foreach (var v in _myAngleID.ANGLES)
                {
                    cmbAngle.Items.Add(v + "°");
                }

                // Selecting the stored index raises SelectedIndexChanged, which _killEvents turns
                // into a no-op here.
                cmbAngle.SelectedIndex = _myAngleID.AngleIndex;
                lblSpacing.Text = _spaceCpt + " " + _myAngleID.Spacing;
            }

            _killEvents = false;
        }

        public bool ReadOnly
        {
	        get { return !Enabled; }
	        // Unlike the other editors, setting false re-enables the control.
	        set { Enabled = !value; }
        }

        void cmbAngle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                // Example: picking the third item sets AngleInDegrees to ANGLES[2], and the label
                // then shows the Spacing that the clone reports.
                if (cmbAngle.SelectedIndex < _myAngleID.ANGLES.GetLength(0))
                {
                    // Set while the clone is updated and listeners are notified, so a re-entrant
                    // selection change is ignored.
                    _killEvents = true;
                    _myAngleID.AngleInDegrees = _myAngleID.ANGLES[cmbAngle.SelectedIndex];
                    lblSpacing.Text = _spaceCpt + " " + _myAngleID.Spacing;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                    _killEvents = false;
                }
            }
        }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
	        if (_myAngleID != null)
	        {
	            lblSpacing.Text = _spaceCpt + ": " + _myAngleID.Spacing;
	        }
		}
		
		
		private System.Windows.Forms.Label lblSpacing;
		private ComboBoxStd cmbAngle;
		private LangRes langRes1;
		private IContainer components;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblSpacing = new System.Windows.Forms.Label();
            this.cmbAngle = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpacing
            // 
            this.lblSpacing.AutoSize = true;
            this.lblSpacing.Location = new System.Drawing.Point(8, 28);
            this.langRes1.SetLRSable(this.lblSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblSpacing.Name = "lblSpacing";
            this.lblSpacing.Size = new System.Drawing.Size(86, 13);
            this.lblSpacing.TabIndex = 1;
            this.lblSpacing.Text = "Space count: 10";
            // 
            // cmbAngle
            // 
            this.cmbAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAngle.FormattingEnabled = true;
            this.cmbAngle.Location = new System.Drawing.Point(0, 4);
            this.langRes1.SetLRSable(this.cmbAngle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbAngle.Name = "cmbAngle";
            this.cmbAngle.Size = new System.Drawing.Size(116, 21);
            this.cmbAngle.TabIndex = 0;
            this.cmbAngle.SelectedIndexChanged += new System.EventHandler(this.cmbAngle_SelectedIndexChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "LocalGridEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // LocalGridEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbAngle);
            this.Controls.Add(this.lblSpacing);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "LocalGridEditor";
            this.Size = new System.Drawing.Size(116, 46);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}		
	}
}
