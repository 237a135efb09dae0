/*
 * Edits a LengthsAnnotationsSettings object inside a property grid, using a combo box for
 * visibility and an embedded FontEditor for the FlexFont. SetValue loads the settings and pushes
 * their values into both child controls. A change in either child writes into that same held
 * object and raises ValueChanged. The host then calls PrepareValueForSetToObj to get a clone of
 * the edited settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;
using LengthAnnotationsVisibility = QUADATO.Harness.Core.LengthAnnotationsVisibility;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class LengthsAnnotationsEditor : System.Windows.Forms.UserControl, IPropertyBarControl
	{
		private System.ComponentModel.IContainer components = null;
		private FontEditor fontEditor1;
		private GroupBoxStd grpFont;
		private ComboBoxStd cbVisibility;
		private LabelStd lblVisibility;

		public LengthsAnnotationsEditor()
		{
			InitializeComponent();


			// The combo lists names in Enum.GetNames order, and the handlers treat the combo index
			// as the enum value, so the enum values must run 0, 1, 2 in that order.
			this.cbVisibility.Items.AddRange(GetListOfVisibility());
			this.cbVisibility.SelectedItem = 1;

			this.lblVisibility.Text = Singleton<LRS>.Instance["PropGrid", "pgnLengthAnnotationsDefaultVisibility", "Default visibility"];

			this.grpFont.Text = Singleton<LRS>.Instance["PropGrid", "pgnLengthAnnotationsFont", "Font"];

			fontEditor1.ValueChanged += fontEditor1_ValueChanged;
		}

		#region IPropertyBarControl Members
		/// <summary>
		/// Stays null until SetValue runs, so both change handlers depend on SetValue having been
		/// called first.
		/// </summary>
		private LengthsAnnotationsSettings _settings;
		private bool _readOnly = false;
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				this._readOnly = value;
				this.fontEditor1.ReadOnly = this._readOnly;
				this.cbVisibility.Enabled = !this._readOnly;
			}
		}
		/// <summary>
		/// Ignores its argument and returns a clone, so the object handed back is separate from the
		/// instance this editor keeps changing.
		/// </summary>
		public object PrepareValueForSetToObj(object valueinObj)
		{
			return this._settings.Clone();
		}
		public void SetValue(object[] vals, object[] senders)
		{
			// Anything other than exactly one LengthsAnnotationsSettings, such as several selected
			// objects or null, falls back to new default settings.
			if (vals != null && vals.Length == 1 && vals[0] is LengthsAnnotationsSettings)
				this._settings = (LengthsAnnotationsSettings)vals[0];
			else
				this._settings = new LengthsAnnotationsSettings(); ;

			// _settings must be assigned before this line, because changing SelectedIndex can fire
			// cbVisibility_ChangeSelectedIndex, which writes into _settings and raises
			// ValueChanged.
			this.cbVisibility.SelectedIndex = (int)_settings.LengthAnnotationsVisibility;

			this.fontEditor1.SetValue(new object[] { this._settings.FlexFont }, null);
		}
		#endregion IPropertyBarControl Members

		private void cbVisibility_ChangeSelectedIndex(object sender, EventArgs e)
		{
			this._settings.LengthAnnotationsVisibility = (QUADATO.Harness.Core.LengthAnnotationsVisibility)this.cbVisibility.SelectedIndex;
			this.ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void fontEditor1_ValueChanged(object sender, EventArgs e)
		{
			// Font changes update _settings and, like the visibility handler, raise ValueChanged.
			this._settings.FlexFont = (QUADATO.Harness.MathLib.Styling.FlexFont)(sender as FontEditor).PrepareValueForSetToObj(this._settings.FlexFont);
			this.ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private string[] GetListOfVisibility()
		{
			// Replaces each enum name with its localized text under the key
			// LengthAnnotationsVisibility.<name>, keeping enum order.
			string[] arr = Enum.GetNames(typeof(QUADATO.Harness.Core.LengthAnnotationsVisibility));
			for (int i = 0; i < arr.Length; i++)
				arr[i] = Singleton<LRS>.Instance["PropGrid", "LengthAnnotationsVisibility." + arr[i], "LengthAnnotationsVisibility." + arr[i]];
			return arr;
		}

		#region IPropertyBarControl Members

		public event EventHandler ValueChanged;

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Unhooks the font editor handler before the child controls are disposed.
				fontEditor1.ValueChanged -= fontEditor1_ValueChanged;
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.fontEditor1 = new FontEditor();
			this.grpFont = new GroupBoxStd();
			this.cbVisibility = new ComboBoxStd();
			this.lblVisibility = new LabelStd();
			this.grpFont.SuspendLayout();
			this.SuspendLayout();
			// 
			// fontEditor1
			// 
			this.fontEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.fontEditor1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.fontEditor1.Location = new System.Drawing.Point(10, 0);
			this.fontEditor1.Name = "fontEditor1";
			this.fontEditor1.ReadOnly = false;
			this.fontEditor1.Size = new System.Drawing.Size(233, 110);
			this.fontEditor1.TabIndex = 0;
			this.fontEditor1.Tag = "";
			// 
			// grpFont
			// 
			this.grpFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpFont.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.grpFont.Controls.Add(this.fontEditor1);
			this.grpFont.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpFont.DrawTitleBox = false;
			this.grpFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpFont.IsControlInvalid = false;
			this.grpFont.Location = new System.Drawing.Point(0, 50);
			this.grpFont.Name = "grpFont";
			this.grpFont.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.grpFont.Size = new System.Drawing.Size(253, 135);
			this.grpFont.Style.BackColor2SchemePart = ((eColorSchemePart)(51));
			this.grpFont.Style.BackColorSchemePart = ((eColorSchemePart)(51));
			this.grpFont.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpFont.Style.BorderBottomWidth = 1;
			this.grpFont.Style.BorderColorSchemePart = ((eColorSchemePart)(52));
			this.grpFont.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpFont.Style.BorderLeftWidth = 1;
			this.grpFont.Style.BorderRight = eStyleBorderType.Solid;
			this.grpFont.Style.BorderRightWidth = 1;
			this.grpFont.Style.BorderTop = eStyleBorderType.Solid;
			this.grpFont.Style.BorderTopWidth = 1;
			this.grpFont.Style.CornerDiameter = 4;
			this.grpFont.Style.CornerType = eCornerType.Square;
			this.grpFont.Style.TextColorSchemePart = ((eColorSchemePart)(7));
			this.grpFont.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpFont.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpFont.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpFont.TabIndex = 2;
			this.grpFont.Text = "#Font";
			// 
			// cbVisibility
			// 
			this.cbVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbVisibility.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVisibility.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbVisibility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbVisibility.FormattingEnabled = true;
			this.cbVisibility.IsControlInvalid = false;
			this.cbVisibility.ItemHeight = 16;
			this.cbVisibility.Location = new System.Drawing.Point(0, 21);
			this.cbVisibility.Name = "cbVisibility";
			this.cbVisibility.Size = new System.Drawing.Size(253, 22);
			this.cbVisibility.TabIndex = 1;
			this.cbVisibility.SelectedIndexChanged += new System.EventHandler(this.cbVisibility_ChangeSelectedIndex);
			// 
			// lblVisibility
			// 
			this.lblVisibility.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblVisibility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVisibility.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblVisibility.IsControlInvalid = false;
			this.lblVisibility.Location = new System.Drawing.Point(0, 0);
			this.lblVisibility.Name = "lblVisibility";
			this.lblVisibility.Size = new System.Drawing.Size(100, 21);
			this.lblVisibility.TabIndex = 0;
			this.lblVisibility.Text = "#DefaultVisibility";
			// 
			// LengthsAnnotationsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblVisibility);
			this.Controls.Add(this.cbVisibility);
			this.Controls.Add(this.grpFont);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Location = new System.Drawing.Point(300, 0);
			this.Name = "LengthsAnnotationsEditor";
			this.Size = new System.Drawing.Size(253, 193);
			this.grpFont.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
