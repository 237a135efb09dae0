/*
 * Edits the two colors of a UvBoolToColorProcessor through two combo color pickers, one per
 * boolean value. The constructor loads the processor's colors into the pickers through Initialize,
 * and only then subscribes to the pickers' change events. From then on each picker change is
 * written straight into the processor's TrueColor or FalseColor, with no separate apply step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.ProjectCore.UvProcessors {
	public class BoolToColorControl : UvProcessorControl {
		public BoolToColorControl(UvBoolToColorProcessor Processor)
			: base(Processor) {
			// The null check runs after the base constructor has already been given the processor.
			if (Processor == null) {
				throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");
			}
			this._processor = Processor;
			this.InitializeComponent();
			this.Initialize(Processor);

			this._trueColorPicker.AlphaEnabled = false;
			this._falseColorPicker.AlphaEnabled = false;

			// The designer placeholder texts are replaced by LRS lookups in the Project section,
			// keyed by control and field name.
			this._trueColorHeader.Text = Singleton<LRS>.Instance["Project", "BoolToColorControl._trueColorHeader.Text", "Color for true"];
			this._falseColorHeader.Text = Singleton<LRS>.Instance["Project", "BoolToColorControl._falseColorHeader.Text", "Color for false"];
			// Handlers are attached only after Initialize has filled the pickers, so that initial
			// fill cannot write back into the processor.
			this._trueColorPicker.SelectedColorChanged += new EventHandler(_trueColorPicker_SelectedColorChanged);
			this._falseColorPicker.SelectedColorChanged += new EventHandler(_falseColorPicker_SelectedColorChanged);
		}


		void _falseColorPicker_SelectedColorChanged(object sender, EventArgs e) {
			this._processor.FalseColor = this._falseColorPicker.Color;
		}

		void _trueColorPicker_SelectedColorChanged(object sender, EventArgs e) {
			this._processor.TrueColor = this._trueColorPicker.Color;
		}

		/// <summary>
		/// Rebinds the control to the given processor and copies its two colors into the pickers.
		/// On null it returns false and changes nothing.
		/// </summary>
		public virtual Boolean Initialize(UvBoolToColorProcessor Processor) {
			if (Processor == null) {
				return false;
			}
			this._processor = Processor;
			this._trueColorPicker.Color = Processor.TrueColor;
			this._falseColorPicker.Color = Processor.FalseColor;
			return true;
		}

		public UvBoolToColorProcessor Processor {
			get {
				return this._processor;
			}
			// Assigns only while no processor is held. The constructor always stores a non-null
			// one, so Initialize is the way to switch processors.
			set {
				if (this._processor == null
					&& value != null) {
					this._processor = value;
				}
			}
		}

		public override IUvProcessor UvProcessor {
			get {
				return this._UvProcessor;
			}
		}

		/// <summary>
		/// The processor that both change handlers write into.
		/// </summary>
		protected UvBoolToColorProcessor _processor;

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._spliterMain = new System.Windows.Forms.SplitContainer();
			this._falseColorHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this._trueColorHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this._falseColorPicker = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			this._trueColorPicker = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
			((System.ComponentModel.ISupportInitialize)(this._spliterMain)).BeginInit();
			this._spliterMain.Panel1.SuspendLayout();
			this._spliterMain.Panel2.SuspendLayout();
			this._spliterMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// _spliterMain
			// 
			this._spliterMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._spliterMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this._spliterMain.Location = new System.Drawing.Point(0, 0);
			this._spliterMain.Name = "_spliterMain";
			// 
			// _spliterMain.Panel1
			// 
			this._spliterMain.Panel1.Controls.Add(this._falseColorHeader);
			this._spliterMain.Panel1.Controls.Add(this._trueColorHeader);
			// 
			// _spliterMain.Panel2
			// 
			this._spliterMain.Panel2.Controls.Add(this._falseColorPicker);
			this._spliterMain.Panel2.Controls.Add(this._trueColorPicker);
			this._spliterMain.Size = new System.Drawing.Size(241, 50);
			this._spliterMain.SplitterDistance = 110;
			this._spliterMain.TabIndex = 0;
			// 
			// _falseColorHeader
			// 
			this._falseColorHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._falseColorHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this._falseColorHeader.ForeColor = System.Drawing.SystemColors.WindowText;
			this._falseColorHeader.Location = new System.Drawing.Point(4, 24);
			this._falseColorHeader.Name = "_falseColorHeader";
			this._falseColorHeader.Size = new System.Drawing.Size(103, 23);
			this._falseColorHeader.TabIndex = 1;
			this._falseColorHeader.Text = "labelStd2";
			// 
			// _trueColorHeader
			// 
			this._trueColorHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._trueColorHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this._trueColorHeader.ForeColor = System.Drawing.SystemColors.WindowText;
			this._trueColorHeader.Location = new System.Drawing.Point(4, 1);
			this._trueColorHeader.Name = "_trueColorHeader";
			this._trueColorHeader.Size = new System.Drawing.Size(103, 23);
			this._trueColorHeader.TabIndex = 0;
			this._trueColorHeader.Text = "labelStd1";
			// 
			// _falseColorPicker
			// 
			this._falseColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._falseColorPicker.DisplayMember = "Text";
			this._falseColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._falseColorPicker.DropDownHeight = 1;
			this._falseColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._falseColorPicker.DropDownWidth = 1;
			this._falseColorPicker.FormattingEnabled = true;
			this._falseColorPicker.IntegralHeight = false;
			this._falseColorPicker.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color"});
			this._falseColorPicker.Location = new System.Drawing.Point(3, 25);
			this._falseColorPicker.Name = "_falseColorPicker";
			this._falseColorPicker.ShowAlpha = true;
			this._falseColorPicker.Size = new System.Drawing.Size(124, 22);
			this._falseColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._falseColorPicker.TabIndex = 1;
			// 
			// _trueColorPicker
			// 
			this._trueColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._trueColorPicker.DisplayMember = "Text";
			this._trueColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._trueColorPicker.DropDownHeight = 1;
			this._trueColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._trueColorPicker.DropDownWidth = 1;
			this._trueColorPicker.FormattingEnabled = true;
			this._trueColorPicker.IntegralHeight = false;
			this._trueColorPicker.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color"});
			this._trueColorPicker.Location = new System.Drawing.Point(3, 2);
			this._trueColorPicker.Name = "_trueColorPicker";
			this._trueColorPicker.ShowAlpha = true;
			this._trueColorPicker.Size = new System.Drawing.Size(124, 22);
			this._trueColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._trueColorPicker.TabIndex = 0;
			// 
			// BoolToColorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._spliterMain);
			this.Name = "BoolToColorControl";
			this.Size = new System.Drawing.Size(241, 50);
			this._spliterMain.Panel1.ResumeLayout(false);
			this._spliterMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._spliterMain)).EndInit();
			this._spliterMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer _spliterMain;
		private LabelStd _falseColorHeader;
		private LabelStd _trueColorHeader;
		private ComboBoxColorPicker _falseColorPicker;
		private ComboBoxColorPicker _trueColorPicker;

		#endregion
	}
}
