/*
 * Edits a ShrinkLabelType property through four radio-style check boxes in a property bar.
 * SetValue loads the values of one or more selected objects into the buttons while change events
 * are suppressed. A user check raises ValueChanged, after which the host calls
 * PrepareValueForSetToObj to turn the checked button back into a value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class ShrinkLabelEditor : System.Windows.Forms.UserControl , IPropertyBarControl
	{
		/// <summary>
		/// Set while SetValue runs so that changing the buttons from code does not raise
		/// ValueChanged back to the host.
		/// </summary>
		bool _killEvents = false;

		#region IPropertyBarControl Members

		#region Designer Controls
		private System.ComponentModel.IContainer components;
		private Primitives.StdControls.CheckBoxStd rdbLength;
		private Primitives.StdControls.CheckBoxStd rdbCut;
		private Primitives.StdControls.CheckBoxStd rdbRatio;
		private Primitives.StdControls.CheckBoxStd rdbNone;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
		#endregion

		public ShrinkLabelEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		void OnValueChanged()
		{
			if (!_killEvents && (null != ValueChanged))
			{
				ValueChanged(this,new EventArgs());
			}
		}
		#region IPropertyBarControlBase Members

		/// <summary>
		/// Starts from the object's current value and overwrites it with the checked button's
		/// value. If no button is checked, as after a mixed selection, the value passes through
		/// unchanged. Buttons map to values in the same pairing as SetValue, so a loaded value
		/// round-trips.
		/// </summary>
		public object PrepareValueForSetToObj(object valueinObj)
		{
			ShrinkLabelType value = (ShrinkLabelType)valueinObj;
			if (this.rdbLength.Checked) value	= ShrinkLabelType.ShrinkLabelToRatio;
			if (this.rdbCut.Checked) value		= ShrinkLabelType.CutLabel;
			if (this.rdbRatio.Checked) value	= ShrinkLabelType.ShrinkLabelToLength;
			if (this.rdbNone.Checked) value		= ShrinkLabelType.Wholelabel;
			return value; 
		}

		public event System.EventHandler ValueChanged;

		public void SetValue(object[] vals, object[] senders)
		{
			bool sameVal = true;

			this._killEvents = true;

			foreach (object value in vals)
			{
				// One value of any other type disables the editor and returns before the buttons
				// are touched.
				if (!(value is ShrinkLabelType))
				{
					this.Enabled = false;
					return;
				}
			}
			
			// An empty array disables the editor because there is nothing to show.
			if (vals.Length > 0)
			{
				this.Enabled = true;
				ShrinkLabelType type = (ShrinkLabelType)vals[0];
				if (vals.Length > 1)
				{
					//if more than one item is selected, check whether all items have the same value, else select nothing
					for (int ix = 1; ix < vals.Length; ix++)
					{
						// For example, the values {CutLabel, CutLabel, Wholelabel} clear sameVal,
						// so all four buttons below end up unchecked.
						if (type != (ShrinkLabelType)vals[ix])
						{
							sameVal = false;
						}
					}
				}

			
				this.rdbLength.Checked = (sameVal?(type == ShrinkLabelType.ShrinkLabelToRatio):false);
				this.rdbCut.Checked = (sameVal?(type== ShrinkLabelType.CutLabel):false);
				this.rdbRatio.Checked = (sameVal?(type== ShrinkLabelType.ShrinkLabelToLength):false);
				this.rdbNone.Checked = (sameVal?(type== ShrinkLabelType.Wholelabel):false);
			}
			else
			{
				this.Enabled = false;
			}
			this._killEvents = false;
		}

		public bool ReadOnly
		{
			get
			{
				return !this.Enabled;
			}
			set
			{
				// Setting true disables the control; setting false leaves Enabled as it is, so
				// only SetValue can enable it again.
				this.Enabled = this.Enabled && !value;
			}
		}
		#endregion
		#endregion
		
		/// <summary>
		/// CheckedChanged also fires when a button is cleared; only the newly checked button raises
		/// ValueChanged.
		/// </summary>
		private void rdbLength_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbLength.Checked)
				OnValueChanged();
		}

		private void rdbCut_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbCut.Checked)
				OnValueChanged();
		}

		private void rdbRatio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbRatio.Checked)
				OnValueChanged();
		}

		private void rdbNone_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbNone.Checked)
				OnValueChanged();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components		= new System.ComponentModel.Container();
			rdbLength		= new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			rdbCut			= new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			rdbRatio		= new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			rdbNone			= new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			langRes1		= new Harness.Common.LrsSystem.LangRes(components);
			((System.ComponentModel.ISupportInitialize)langRes1).BeginInit();
			this.SuspendLayout();
			// 
			// rdbLength
			// 
			this.rdbLength.AutoSize = true;
			// 
			// 
			// 
			this.rdbLength.BackgroundStyle.Class = "";
			this.rdbLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbLength.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbLength.Checked = true;
			this.rdbLength.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbLength.CheckValue = "Y";
			this.rdbLength.Location = new System.Drawing.Point(4, 4);
			this.langRes1.SetLRSable(this.rdbLength, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.rdbLength.Name = "rdbLength";
			this.rdbLength.Size = new System.Drawing.Size(87, 15);
			this.rdbLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.rdbLength.TabIndex = 0;
			this.rdbLength.Text = "Shrink length";
			this.rdbLength.CheckedChanged += new System.EventHandler(this.rdbLength_CheckedChanged);
			// 
			// rdbCut
			// 
			this.rdbCut.AutoSize = true;
			// 
			// 
			// 
			this.rdbCut.BackgroundStyle.Class = "";
			this.rdbCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbCut.Location = new System.Drawing.Point(4, 24);
			this.langRes1.SetLRSable(this.rdbCut, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.rdbCut.Name = "rdbCut";
			this.rdbCut.Size = new System.Drawing.Size(73, 15);
			this.rdbCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.rdbCut.TabIndex = 1;
			this.rdbCut.Text = "Cut length";
			this.rdbCut.CheckedChanged += new System.EventHandler(this.rdbCut_CheckedChanged);
			// 
			// rdbRatio
			// 
			this.rdbRatio.AutoSize = true;
			// 
			// 
			// 
			this.rdbRatio.BackgroundStyle.Class = "";
			this.rdbRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbRatio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbRatio.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.rdbRatio, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.rdbRatio.Name = "rdbRatio";
			this.rdbRatio.Size = new System.Drawing.Size(78, 15);
			this.rdbRatio.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.rdbRatio.TabIndex = 2;
			this.rdbRatio.Text = "Shrink ratio";
			this.rdbRatio.CheckedChanged += new System.EventHandler(this.rdbRatio_CheckedChanged);
			// 
			// rdbNone
			// 
			this.rdbNone.AutoSize = true;
			// 
			// 
			// 
			this.rdbNone.BackgroundStyle.Class = "";
			this.rdbNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbNone.Location = new System.Drawing.Point(4, 64);
			this.langRes1.SetLRSable(this.rdbNone, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.rdbNone.Name = "rdbNone";
			this.rdbNone.Size = new System.Drawing.Size(49, 15);
			this.rdbNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.rdbNone.TabIndex = 3;
			this.rdbNone.Text = "None";
			this.rdbNone.CheckedChanged += new System.EventHandler(this.rdbNone_CheckedChanged);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "ShrinkLabelEditor";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// ShrinkLabelEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rdbNone);
			this.Controls.Add(this.rdbRatio);
			this.Controls.Add(this.rdbCut);
			this.Controls.Add(this.rdbLength);
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "ShrinkLabelEditor";
			this.Size = new System.Drawing.Size(140, 84);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
