/*
 * Edits a PatternOverrideSettings value in a property bar through nine rows, each pairing an
 * enable checkbox with a pattern selector. SetValue loads the first incoming value, or a new
 * default, into the controls through UpdateUIFromSettings, which mutes ValueChanged while it
 * writes. Checkbox and selector changes made afterwards raise ValueChanged.
 * PrepareValueForSetToObj writes every row's checkbox state and selected pattern onto a clone of
 * the passed settings rather than onto the passed object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class PatternOverrideEditor : UserControl, IPropertyBarControl
	{
		/// <summary>
		/// Raised for checkbox or selector changes, but not while UpdateUIFromSettings is writing
		/// the controls.
		/// </summary>
		public event EventHandler ValueChanged;

		private IContainer components;
		private Primitives.StdControls.CheckBoxStd chkSurfaceProtection;
		private Primitives.StdControls.CheckBoxStd chkLoom;
		private Primitives.StdControls.CheckBoxStd chkWrapTape;
		private Primitives.StdControls.CheckBoxStd chkFlexTubing;
		private Primitives.StdControls.CheckBoxStd chkBraidedSleeve;
		private Primitives.StdControls.CheckBoxStd chkShrinkTubing;
		private PIPatternSelectorStudio psSurfaceProtection;
		private PIPatternSelectorStudio psLoom;
		private PIPatternSelectorStudio psWrapTape;
		private PIPatternSelectorStudio psFlexTubing;
		private PIPatternSelectorStudio psBraidedSleeve;
		private PIPatternSelectorStudio psShrinkTubing;
		private Primitives.StdControls.CheckBoxStd chkBundle;
		private PIPatternSelectorStudio psBundle;
		private Primitives.StdControls.CheckBoxStd chkCable;
		private PIPatternSelectorStudio psCable;
		private System.Windows.Forms.Panel panel1;
		private Primitives.StdControls.LabelStd lblCable;
		private Primitives.StdControls.LabelStd lblBundle;
		private Primitives.StdControls.LabelStd lblShrinkTubing;
		private Primitives.StdControls.LabelStd lblBraidedSleeve;
		private Primitives.StdControls.LabelStd lblFlexTubing;
		private Primitives.StdControls.LabelStd lblWrapTape;
		private Primitives.StdControls.LabelStd lblLoom;
		private Primitives.StdControls.LabelStd lblSurfaceProtection;
		private Primitives.StdControls.LabelStd lblFlatCable;
		private PIPatternSelectorStudio psFlatCable;
		private Primitives.StdControls.CheckBoxStd chkFlatCable;

		/// <summary>
		/// Stacks nine rows roughly 64 px apart, from y = 8 down to about y = 520, each with a
		/// checkbox near x = 8, a label at x = 25 and a selector at x = 192. Every checkbox's
		/// CheckedChanged goes to chk_Click, and every selector's SelectedAppearanceChanged goes to
		/// ps_SelectedAppearanceChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCable = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblBundle = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblShrinkTubing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblBraidedSleeve = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblFlexTubing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblWrapTape = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblLoom = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lblSurfaceProtection = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.chkSurfaceProtection = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psCable = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkLoom = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psBundle = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkWrapTape = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psShrinkTubing = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkFlexTubing = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psBraidedSleeve = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkBraidedSleeve = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psFlexTubing = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkShrinkTubing = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psWrapTape = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkBundle = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psLoom = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkCable = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psSurfaceProtection = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.chkFlatCable = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.psFlatCable = new QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio();
			this.lblFlatCable = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblFlatCable);
			this.panel1.Controls.Add(this.lblCable);
			this.panel1.Controls.Add(this.lblBundle);
			this.panel1.Controls.Add(this.lblShrinkTubing);
			this.panel1.Controls.Add(this.lblBraidedSleeve);
			this.panel1.Controls.Add(this.lblFlexTubing);
			this.panel1.Controls.Add(this.lblWrapTape);
			this.panel1.Controls.Add(this.lblLoom);
			this.panel1.Controls.Add(this.lblSurfaceProtection);
			this.panel1.Controls.Add(this.psFlatCable);
			this.panel1.Controls.Add(this.chkSurfaceProtection);
			this.panel1.Controls.Add(this.psCable);
			this.panel1.Controls.Add(this.chkLoom);
			this.panel1.Controls.Add(this.psBundle);
			this.panel1.Controls.Add(this.chkWrapTape);
			this.panel1.Controls.Add(this.psShrinkTubing);
			this.panel1.Controls.Add(this.chkFlexTubing);
			this.panel1.Controls.Add(this.psBraidedSleeve);
			this.panel1.Controls.Add(this.chkBraidedSleeve);
			this.panel1.Controls.Add(this.psFlexTubing);
			this.panel1.Controls.Add(this.chkShrinkTubing);
			this.panel1.Controls.Add(this.psWrapTape);
			this.panel1.Controls.Add(this.chkBundle);
			this.panel1.Controls.Add(this.chkFlatCable);
			this.panel1.Controls.Add(this.psLoom);
			this.panel1.Controls.Add(this.chkCable);
			this.panel1.Controls.Add(this.psSurfaceProtection);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 585);
			this.panel1.TabIndex = 26;
			// 
			// lblCable
			// 
			this.lblCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblCable.Image = QUADATO.Harness.AppCore.Properties.Resources._32_Cable1;
			this.lblCable.Location = new System.Drawing.Point(25, 454);
			this.lblCable.Name = "lblCable";
			this.lblCable.Size = new System.Drawing.Size(159, 56);
			this.lblCable.TabIndex = 40;
			this.lblCable.Text = "Cable";
			// 
			// lblBundle
			// 
			this.lblBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBundle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblBundle.Image = QUADATO.Harness.AppCore.Properties.Resources._32_Bundle1;
			this.lblBundle.Location = new System.Drawing.Point(25, 392);
			this.lblBundle.Name = "lblBundle";
			this.lblBundle.Size = new System.Drawing.Size(159, 56);
			this.lblBundle.TabIndex = 39;
			this.lblBundle.Text = "BundleDiameter";
			// 
			// lblShrinkTubing
			// 
			this.lblShrinkTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblShrinkTubing.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblShrinkTubing.Image = QUADATO.Harness.AppCore.Properties.Resources._32_ShrinkTube;
			this.lblShrinkTubing.Location = new System.Drawing.Point(25, 328);
			this.lblShrinkTubing.Name = "lblShrinkTubing";
			this.lblShrinkTubing.Size = new System.Drawing.Size(159, 56);
			this.lblShrinkTubing.TabIndex = 38;
			this.lblShrinkTubing.Text = "Shrink tubing";
			// 
			// lblBraidedSleeve
			// 
			this.lblBraidedSleeve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBraidedSleeve.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblBraidedSleeve.Image = QUADATO.Harness.AppCore.Properties.Resources._32_BraidedSleeving;
			this.lblBraidedSleeve.Location = new System.Drawing.Point(25, 264);
			this.lblBraidedSleeve.Name = "lblBraidedSleeve";
			this.lblBraidedSleeve.Size = new System.Drawing.Size(159, 56);
			this.lblBraidedSleeve.TabIndex = 37;
			this.lblBraidedSleeve.Text = "Braided sleeve";
			// 
			// lblFlexTubing
			// 
			this.lblFlexTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFlexTubing.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFlexTubing.Image = QUADATO.Harness.AppCore.Properties.Resources._32_FlexTubing;
			this.lblFlexTubing.Location = new System.Drawing.Point(25, 200);
			this.lblFlexTubing.Name = "lblFlexTubing";
			this.lblFlexTubing.Size = new System.Drawing.Size(159, 56);
			this.lblFlexTubing.TabIndex = 36;
			this.lblFlexTubing.Text = "Flex tubing";
			// 
			// lblWrapTape
			// 
			this.lblWrapTape.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWrapTape.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblWrapTape.Image = QUADATO.Harness.AppCore.Properties.Resources._32_Wrap;
			this.lblWrapTape.Location = new System.Drawing.Point(25, 136);
			this.lblWrapTape.Name = "lblWrapTape";
			this.lblWrapTape.Size = new System.Drawing.Size(159, 56);
			this.lblWrapTape.TabIndex = 35;
			this.lblWrapTape.Text = "Wrap Tape";
			// 
			// lblLoom
			// 
			this.lblLoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLoom.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblLoom.Image = QUADATO.Harness.AppCore.Properties.Resources._32_Loom;
			this.lblLoom.Location = new System.Drawing.Point(25, 72);
			this.lblLoom.Name = "lblLoom";
			this.lblLoom.Size = new System.Drawing.Size(159, 56);
			this.lblLoom.TabIndex = 34;
			this.lblLoom.Text = "Loom";
			// 
			// lblSurfaceProtection
			// 
			this.lblSurfaceProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSurfaceProtection.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSurfaceProtection.Image = QUADATO.Harness.AppCore.Properties.Resources._32_SurfaceProtection;
			this.lblSurfaceProtection.Location = new System.Drawing.Point(25, 8);
			this.lblSurfaceProtection.Name = "lblSurfaceProtection";
			this.lblSurfaceProtection.Size = new System.Drawing.Size(159, 56);
			this.lblSurfaceProtection.TabIndex = 33;
			this.lblSurfaceProtection.Text = "Surface protection";
			// 
			// chkSurfaceProtection
			// 
			this.chkSurfaceProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkSurfaceProtection.FocusCuesEnabled = false;
			this.chkSurfaceProtection.Location = new System.Drawing.Point(8, 8);
			this.chkSurfaceProtection.Name = "chkSurfaceProtection";
			this.chkSurfaceProtection.Size = new System.Drawing.Size(29, 56);
			this.chkSurfaceProtection.TabIndex = 1;
			this.chkSurfaceProtection.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psCable
			// 
			this.psCable.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psCable.CanEditLibrary = false;
			this.psCable.CanUnset = true;
			this.psCable.ColorPicker = false;
			this.psCable.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psCable.FocusCuesEnabled = false;
			this.psCable.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psCable.IsSelectedAppearanceEdited = false;
			this.psCable.Location = new System.Drawing.Point(192, 456);
			this.psCable.Name = "psCable";
			this.psCable.ReadOnly = false;
			this.psCable.Size = new System.Drawing.Size(184, 56);
			this.psCable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psCable.TabIndex = 25;
			this.psCable.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psCable.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkLoom
			// 
			this.chkLoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkLoom.FocusCuesEnabled = false;
			this.chkLoom.Location = new System.Drawing.Point(8, 72);
			this.chkLoom.Name = "chkLoom";
			this.chkLoom.Size = new System.Drawing.Size(19, 56);
			this.chkLoom.TabIndex = 5;
			this.chkLoom.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psBundle
			// 
			this.psBundle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psBundle.CanEditLibrary = false;
			this.psBundle.CanUnset = true;
			this.psBundle.ColorPicker = false;
			this.psBundle.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psBundle.FocusCuesEnabled = false;
			this.psBundle.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psBundle.IsSelectedAppearanceEdited = false;
			this.psBundle.Location = new System.Drawing.Point(192, 392);
			this.psBundle.Name = "psBundle";
			this.psBundle.ReadOnly = false;
			this.psBundle.Size = new System.Drawing.Size(184, 56);
			this.psBundle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psBundle.TabIndex = 25;
			this.psBundle.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psBundle.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkWrapTape
			// 
			this.chkWrapTape.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkWrapTape.FocusCuesEnabled = false;
			this.chkWrapTape.Location = new System.Drawing.Point(8, 136);
			this.chkWrapTape.Name = "chkWrapTape";
			this.chkWrapTape.Size = new System.Drawing.Size(19, 56);
			this.chkWrapTape.TabIndex = 9;
			this.chkWrapTape.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psShrinkTubing
			// 
			this.psShrinkTubing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psShrinkTubing.CanEditLibrary = false;
			this.psShrinkTubing.CanUnset = true;
			this.psShrinkTubing.ColorPicker = false;
			this.psShrinkTubing.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psShrinkTubing.FocusCuesEnabled = false;
			this.psShrinkTubing.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psShrinkTubing.IsSelectedAppearanceEdited = false;
			this.psShrinkTubing.Location = new System.Drawing.Point(192, 328);
			this.psShrinkTubing.Name = "psShrinkTubing";
			this.psShrinkTubing.ReadOnly = false;
			this.psShrinkTubing.Size = new System.Drawing.Size(184, 56);
			this.psShrinkTubing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psShrinkTubing.TabIndex = 25;
			this.psShrinkTubing.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psShrinkTubing.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkFlexTubing
			// 
			this.chkFlexTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkFlexTubing.FocusCuesEnabled = false;
			this.chkFlexTubing.Location = new System.Drawing.Point(8, 200);
			this.chkFlexTubing.Name = "chkFlexTubing";
			this.chkFlexTubing.Size = new System.Drawing.Size(19, 56);
			this.chkFlexTubing.TabIndex = 13;
			this.chkFlexTubing.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psBraidedSleeve
			// 
			this.psBraidedSleeve.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psBraidedSleeve.CanEditLibrary = false;
			this.psBraidedSleeve.CanUnset = true;
			this.psBraidedSleeve.ColorPicker = false;
			this.psBraidedSleeve.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psBraidedSleeve.FocusCuesEnabled = false;
			this.psBraidedSleeve.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psBraidedSleeve.IsSelectedAppearanceEdited = false;
			this.psBraidedSleeve.Location = new System.Drawing.Point(192, 264);
			this.psBraidedSleeve.Name = "psBraidedSleeve";
			this.psBraidedSleeve.ReadOnly = false;
			this.psBraidedSleeve.Size = new System.Drawing.Size(184, 56);
			this.psBraidedSleeve.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psBraidedSleeve.TabIndex = 25;
			this.psBraidedSleeve.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psBraidedSleeve.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkBraidedSleeve
			// 
			this.chkBraidedSleeve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkBraidedSleeve.FocusCuesEnabled = false;
			this.chkBraidedSleeve.Location = new System.Drawing.Point(8, 264);
			this.chkBraidedSleeve.Name = "chkBraidedSleeve";
			this.chkBraidedSleeve.Size = new System.Drawing.Size(19, 56);
			this.chkBraidedSleeve.TabIndex = 17;
			this.chkBraidedSleeve.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psFlexTubing
			// 
			this.psFlexTubing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psFlexTubing.CanEditLibrary = false;
			this.psFlexTubing.CanUnset = true;
			this.psFlexTubing.ColorPicker = false;
			this.psFlexTubing.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psFlexTubing.FocusCuesEnabled = false;
			this.psFlexTubing.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psFlexTubing.IsSelectedAppearanceEdited = false;
			this.psFlexTubing.Location = new System.Drawing.Point(192, 200);
			this.psFlexTubing.Name = "psFlexTubing";
			this.psFlexTubing.ReadOnly = false;
			this.psFlexTubing.Size = new System.Drawing.Size(184, 56);
			this.psFlexTubing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psFlexTubing.TabIndex = 25;
			this.psFlexTubing.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psFlexTubing.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkShrinkTubing
			// 
			this.chkShrinkTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkShrinkTubing.FocusCuesEnabled = false;
			this.chkShrinkTubing.Location = new System.Drawing.Point(8, 328);
			this.chkShrinkTubing.Name = "chkShrinkTubing";
			this.chkShrinkTubing.Size = new System.Drawing.Size(19, 56);
			this.chkShrinkTubing.TabIndex = 21;
			this.chkShrinkTubing.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psWrapTape
			// 
			this.psWrapTape.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psWrapTape.CanEditLibrary = false;
			this.psWrapTape.CanUnset = true;
			this.psWrapTape.ColorPicker = false;
			this.psWrapTape.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psWrapTape.FocusCuesEnabled = false;
			this.psWrapTape.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psWrapTape.IsSelectedAppearanceEdited = false;
			this.psWrapTape.Location = new System.Drawing.Point(192, 136);
			this.psWrapTape.Name = "psWrapTape";
			this.psWrapTape.ReadOnly = false;
			this.psWrapTape.Size = new System.Drawing.Size(184, 56);
			this.psWrapTape.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psWrapTape.TabIndex = 25;
			this.psWrapTape.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psWrapTape.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkBundle
			// 
			this.chkBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkBundle.FocusCuesEnabled = false;
			this.chkBundle.Location = new System.Drawing.Point(8, 392);
			this.chkBundle.Name = "chkBundle";
			this.chkBundle.Size = new System.Drawing.Size(19, 56);
			this.chkBundle.TabIndex = 21;
			this.chkBundle.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psLoom
			// 
			this.psLoom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psLoom.CanEditLibrary = false;
			this.psLoom.CanUnset = true;
			this.psLoom.ColorPicker = false;
			this.psLoom.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psLoom.FocusCuesEnabled = false;
			this.psLoom.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psLoom.IsSelectedAppearanceEdited = false;
			this.psLoom.Location = new System.Drawing.Point(192, 72);
			this.psLoom.Name = "psLoom";
			this.psLoom.ReadOnly = false;
			this.psLoom.Size = new System.Drawing.Size(184, 56);
			this.psLoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psLoom.TabIndex = 25;
			this.psLoom.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psLoom.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkCable
			// 
			this.chkCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkCable.FocusCuesEnabled = false;
			this.chkCable.Location = new System.Drawing.Point(8, 456);
			this.chkCable.Name = "chkCable";
			this.chkCable.Size = new System.Drawing.Size(19, 56);
			this.chkCable.TabIndex = 21;
			this.chkCable.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psSurfaceProtection
			// 
			this.psSurfaceProtection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psSurfaceProtection.CanEditLibrary = false;
			this.psSurfaceProtection.CanUnset = true;
			this.psSurfaceProtection.ColorPicker = false;
			this.psSurfaceProtection.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psSurfaceProtection.FocusCuesEnabled = false;
			this.psSurfaceProtection.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psSurfaceProtection.IsSelectedAppearanceEdited = false;
			this.psSurfaceProtection.Location = new System.Drawing.Point(192, 8);
			this.psSurfaceProtection.Name = "psSurfaceProtection";
			this.psSurfaceProtection.ReadOnly = false;
			this.psSurfaceProtection.Size = new System.Drawing.Size(184, 56);
			this.psSurfaceProtection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psSurfaceProtection.TabIndex = 25;
			this.psSurfaceProtection.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psSurfaceProtection.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// chkFlatCable
			// 
			this.chkFlatCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkFlatCable.FocusCuesEnabled = false;
			this.chkFlatCable.Location = new System.Drawing.Point(7, 522);
			this.chkFlatCable.Name = "chkFlatCable";
			this.chkFlatCable.Size = new System.Drawing.Size(19, 56);
			this.chkFlatCable.TabIndex = 21;
			this.chkFlatCable.CheckedChanged += new System.EventHandler(this.chk_Click);
			// 
			// psFlatCable
			// 
			this.psFlatCable.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.psFlatCable.CanEditLibrary = false;
			this.psFlatCable.CanUnset = true;
			this.psFlatCable.ColorPicker = false;
			this.psFlatCable.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.psFlatCable.FocusCuesEnabled = false;
			this.psFlatCable.ImageFixedSize = new System.Drawing.Size(50, 50);
			this.psFlatCable.IsSelectedAppearanceEdited = false;
			this.psFlatCable.Location = new System.Drawing.Point(191, 522);
			this.psFlatCable.Name = "psFlatCable";
			this.psFlatCable.ReadOnly = false;
			this.psFlatCable.Size = new System.Drawing.Size(184, 56);
			this.psFlatCable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.psFlatCable.TabIndex = 25;
			this.psFlatCable.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			this.psFlatCable.SelectedAppearanceChanged += new System.EventHandler(this.ps_SelectedAppearanceChanged);
			// 
			// lblFlatCable
			// 
			this.lblFlatCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFlatCable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFlatCable.Image = QUADATO.Harness.AppCore.Properties.Resources._32_FlatCable;
			this.lblFlatCable.Location = new System.Drawing.Point(24, 520);
			this.lblFlatCable.Name = "lblFlatCable";
			this.lblFlatCable.Size = new System.Drawing.Size(159, 56);
			this.lblFlatCable.TabIndex = 40;
			this.lblFlatCable.Text = "Cable";
			// 
			// PatternOverrideEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.panel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PatternOverrideEditor";
			this.Size = new System.Drawing.Size(480, 585);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Set to false only inside UpdateUIFromSettings, so control events fired by loading a
		/// value are not reported back as user edits.
		/// </summary>
		private bool _raiseEventEnable = true;

		public PatternOverrideEditor()
		{
			InitializeComponent();

			// Replaces the designer label texts with strings from LRS.Instance, looked up under
			// the Studio section by OccN keys.
			if (!DesignMode)
			{
				lblBraidedSleeve.Text = LRS.Instance["Studio", "OccNBraidedSleeve", "#OccNBraidedSleeve"];
				lblFlexTubing.Text = LRS.Instance["Studio", "OccNFlexTubing", "#OccNFlexTubing"];
				lblLoom.Text = LRS.Instance["Studio", "OccNLoom", "#OccNLoom"];
				lblShrinkTubing.Text = LRS.Instance["Studio", "OccNShrinkTubing", "#OccNShrinkTubing"];
				lblSurfaceProtection.Text = LRS.Instance["Studio", "OccNSurfaceProtection", "#OccNSurfaceProtection"];
				lblWrapTape.Text = LRS.Instance["Studio", "OccNWrapTape", "#OccNWrapTape"];
				lblBundle.Text = LRS.Instance["Studio", "OccNBundle", "#OccNBundle"];
				lblCable.Text = LRS.Instance["Studio", "OccNCable", "#OccNCable"];
				lblFlatCable.Text = LRS.Instance["Studio", "OccNFlatCable", "#OccNFlatCable"];
			}
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			// If valueinObj is null or not a PatternOverrideSettings, the as-cast yields null and
			// the Clone call throws a NullReferenceException.
			var newSettings = (PatternOverrideSettings)(valueinObj as PatternOverrideSettings).Clone();

			newSettings.SurfaceProtectionOverrideEnable = chkSurfaceProtection.Checked;
			// The selector's value becomes null when nothing is selected or the selection is not a
			// Pattern. The enable flag is stored separately, so an override that is switched off
			// can still keep its pattern.
			newSettings.SurfaceProtectionPattern = psSurfaceProtection.SelectedAppearance as Pattern;

			newSettings.LoomOverrideEnable = chkLoom.Checked;
			newSettings.LoomPattern = psLoom.SelectedAppearance as Pattern;
			
			newSettings.WrapTapeOverrideEnable = chkWrapTape.Checked;
			newSettings.WrapTapePattern = psWrapTape.SelectedAppearance as Pattern;
			
			newSettings.FlexTubingOverrideEnable = chkFlexTubing.Checked;
			newSettings.FlexTubingPattern = psFlexTubing.SelectedAppearance as Pattern;
			
			newSettings.BraidedSleeveOverrideEnable = chkBraidedSleeve.Checked;
			newSettings.BraidedSleevePattern = psBraidedSleeve.SelectedAppearance as Pattern;
			
			newSettings.ShrinkTubingOverrideEnable = chkShrinkTubing.Checked;
			newSettings.ShrinkTubingPattern = psShrinkTubing.SelectedAppearance as Pattern;

			newSettings.BundleOverrideEnable = chkBundle.Checked;
			newSettings.BundlePattern = psBundle.SelectedAppearance as Pattern;

			newSettings.CableOverrideEnable = chkCable.Checked;
			newSettings.CablePattern = psCable.SelectedAppearance as Pattern;

			newSettings.FlatCableOverrideEnable = chkFlatCable.Checked;
			newSettings.FlatCablePattern = psFlatCable.SelectedAppearance as Pattern;

			return newSettings;
		}

		public void SetValue(object[] vals, object[] senders)
		{
			// Only the first entry is used. An empty array gives null, and the code then falls
			// back to a fresh PatternOverrideSettings.
			var firstValue = vals.FirstOrDefault();
			var firstSender = senders.FirstOrDefault();
			var settings = firstValue as PatternOverrideSettings ?? new PatternOverrideSettings();
			UpdateUIFromSettings(settings);
		}

		public bool ReadOnly
		{
			// Read-only is simply the inverse of Enabled, so it greys out the whole control.
			get { return !Enabled; }
			set { Enabled = !value; }
		}
		private void UpdateUIFromSettings(PatternOverrideSettings settings)
		{
			if (settings != null)
			{
				_raiseEventEnable = false;
				// In the chained assignment, the flag first enables or disables the selector and
				// is then copied to the checkbox. Changing Checked fires chk_Click, which
				// recomputes all nine selectors and calls RaiseValueChanged; that call is
				// swallowed because the flag is false.
				chkSurfaceProtection.Checked = psSurfaceProtection.Enabled = settings.SurfaceProtectionOverrideEnable;
				chkLoom.Checked = psLoom.Enabled = settings.LoomOverrideEnable;
				chkWrapTape.Checked = psWrapTape.Enabled = settings.WrapTapeOverrideEnable;
				chkFlexTubing.Checked = psFlexTubing.Enabled = settings.FlexTubingOverrideEnable;
				chkBraidedSleeve.Checked = psBraidedSleeve.Enabled = settings.BraidedSleeveOverrideEnable;
				chkShrinkTubing.Checked = psShrinkTubing.Enabled = settings.ShrinkTubingOverrideEnable;
				chkBundle.Checked = psBundle.Enabled = settings.BundleOverrideEnable;
				chkCable.Checked = psCable.Enabled = settings.CableOverrideEnable;
				chkFlatCable.Checked = psFlatCable.Enabled = settings.FlatCableOverrideEnable;
				// Patterns are assigned after the enable states. The SelectedAppearanceChanged
				// events they fire are likewise muted by the flag.
				psSurfaceProtection.SelectedAppearance = settings.SurfaceProtectionPattern;
				psLoom.SelectedAppearance = settings.LoomPattern;
				psWrapTape.SelectedAppearance = settings.WrapTapePattern;
				psFlexTubing.SelectedAppearance = settings.FlexTubingPattern;
				psBraidedSleeve.SelectedAppearance = settings.BraidedSleevePattern;
				psShrinkTubing.SelectedAppearance = settings.ShrinkTubingPattern;
				psBundle.SelectedAppearance = settings.BundlePattern;
				psCable.SelectedAppearance = settings.CablePattern;
				psFlatCable.SelectedAppearance = settings.FlatCablePattern;
				_raiseEventEnable = true;
			}
		}

		private void RaiseValueChanged()
		{
			// Returns with no effect when nothing is subscribed or when a settings load is in
			// progress.
			if (ValueChanged == null || !_raiseEventEnable)
				return;
			ValueChanged(this, new EventArgs());
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// A PatternBrowserViewModel built from LibrarySystem.Provider is assigned here, but
			// only to the surface protection selector.
			var viewModel = new Appearance.PatternBrowserViewModel(LibrarySystem.Provider);
			psSurfaceProtection.DataContext = viewModel;
		}

		private void chk_Click(object sender, EventArgs e)
		{
			// A single handler serves all nine checkboxes. It ignores the sender and syncs every
			// selector's Enabled from its own checkbox, so any one change leaves all rows
			// consistent.
			psSurfaceProtection.Enabled = chkSurfaceProtection.Checked;
			psLoom.Enabled = chkLoom.Checked;
			psWrapTape.Enabled = chkWrapTape.Checked;
			psFlexTubing.Enabled = chkFlexTubing.Checked;
			psBraidedSleeve.Enabled = chkBraidedSleeve.Checked;
			psShrinkTubing.Enabled = chkShrinkTubing.Checked;
			psBundle.Enabled = chkBundle.Checked;
			psCable.Enabled = chkCable.Checked;
			psFlatCable.Enabled = chkFlatCable.Checked;
			RaiseValueChanged();
		}

		private void ps_SelectedAppearanceChanged(object sender, EventArgs e)
		{
			// Any selector change is forwarded as ValueChanged, subject to the same suppression
			// flag.
			RaiseValueChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
