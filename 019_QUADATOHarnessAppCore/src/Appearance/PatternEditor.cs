/*
 * A modal dialog edits a PatternViewModel in place: a name, an outline block and two line blocks,
 * each with angle, spacing, thickness and offset, plus a live preview. The constructor only builds
 * the controls and stores the model. OnCreateControl localizes the texts, registers two-way
 * bindings in a BindingManager, ties each Enable checkbox to its fields and pushes model values
 * into the controls. OK stores a preview image on the model. Cancel, Reset and a close with reason
 * UserClosing call the model's Reset, and Reset also refreshes the controls.
 */
using QUADATO.Harness.AppCore.Bindings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Appearance
{
	public class PatternEditor : Form
	{
		/// <summary>
		/// Every binding getter and setter reads or writes this model, and the preview uses it as
		/// its data context.
		/// </summary>
		private readonly PatternViewModel _vmPat;
		/// <summary>
		/// Stays null until OnCreateControl runs, which is why FormClosed disposes it through a
		/// null-conditional call.
		/// </summary>
		private BindingManager _bnd;
		private IContainer components;
		private LabelStd lblName;
		private TextBoxStd tbName;
		private GroupBoxStd groupBoxOutline;
		private GroupBoxStd groupBoxFirstLine;
		private GroupBoxStd groupBoxSecondLine;
		private CheckBoxStd cbEnableOutline;
		private CheckBoxStd cbBaseline;
		private PropGrid.PIEnumCombo comboOutlineType;
		private LabelStd lblOutlineOffset;
		private LabelStd lblOutlineType;
		private LabelStd lblOutlineHeight;
		private LabelStd lblOutlineWidth;
		private LabelStd lblOutlineSpacing;
		private LabelStd lblOutlineThickness;
		private TextBoxStd tbOutlineOffset;
		private TextBoxStd tbOutlineHeight;
		private TextBoxStd tbOutlineWidth;
		private TextBoxStd tbOutlineSpacing;
		private CheckBoxStd cbEnable1;
		private LabelStd lblAngle1;
		private LabelStd lblSpacing1;
		private LabelStd lblThickness1;
		private LabelStd lblOffset1;
		private TextBoxStd tbThickness1;
		private TextBoxStd tbSpacing1;
		private TextBoxStd tbAngle1;
		private LabelStd lblOffset2;
		private LabelStd lblThickness2;
		private LabelStd lblSpacing2;
		private LabelStd lblAngle2;
		private CheckBoxStd cbEnable2;
		private TextBoxStd tbThickness2;
		private TextBoxStd tbSpacing2;
		private TextBoxStd tbAngle2;
		private ButtonStd btnOk;
		private ButtonStd btnReset;
		private ButtonStd btnCancel;
		private PatternPreview patternPreview;
		private TextBoxStd tbOffset1;
		private TextBoxStd tbOffset2;
		private TextBoxStd tbOutlineThickness;
		private FlexHelpProvider helpProvider1;

		/// <summary>
		/// Shows the wait cursor, which OnCreateControl restores once setup is finished; the model
		/// is only stored here and read later.
		/// </summary>
		public PatternEditor(PatternViewModel vmPat)
		{
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			this._vmPat = vmPat;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.BackColor = ControlUtils.GetFormBGColor();
			this.groupBoxFirstLine.Load2007Style();
			this.groupBoxSecondLine.Load2007Style();
			this.groupBoxOutline.Load2007Style();
			// Restores the saved size under the "pattern.editor" key, the same key that FormClosed
			// saves under.
			UIFormSet.LoadControlSize("pattern.editor", this);
			// Each caption is looked up in the LRS singleton by section and key, replacing the
			// default texts set in InitializeComponent.
			QUADATO.Harness.Common.LrsSystem.LRS instance = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance;
			this.Text = instance["Controls", "frmPatternEditor", "frmPatternEditor"];
			this.lblName.Text = instance["PropGrid", "pgnName", "pgnName"];
			this.groupBoxOutline.Text = instance["PropGrid", "pgcOutline", "pgcOutline"];
			this.groupBoxFirstLine.Text = instance["PropGrid", "pgcFirstLine", "pgcFirstLine"];
			this.groupBoxSecondLine.Text = instance["PropGrid", "pgcSecondLine", "pgcSecondLine"];
			this.cbEnableOutline.Text = instance["PropGrid", "pgnEnable", "pgnEnable"];
			this.cbBaseline.Text = instance["PropGrid", "pgnBaseline", "pgnBaseline"];
			this.lblOutlineWidth.Text = instance["PropGrid", "pgnOutlineWidth", "pgnOutlineWidth"];
			this.lblOutlineHeight.Text = instance["PropGrid", "pgnOutlineHeight", "pgnOutlineHeight"];
			this.lblOutlineSpacing.Text = instance["PropGrid", "pgnOutlineSpacing", "pgnOutlineSpacing"];
			this.lblOutlineOffset.Text = instance["PropGrid", "pgnOutlineOffset", "pgnOutlineOffset"];
			this.lblOutlineType.Text = instance["PropGrid", "pgnOutlineType", "pgnOutlineType"];
			this.lblOutlineThickness.Text = instance["PropGrid", "pgnThickness", "pgnThickness"];
			this.cbEnable1.Text = instance["PropGrid", "pgnEnable", "pgnEnable"];
			this.lblAngle1.Text = instance["PropGrid", "pgnAngle", "pgnAngle"];
			this.lblSpacing1.Text = instance["PropGrid", "pgnLineSpacing", "pgnLineSpacing"];
			this.lblThickness1.Text = instance["PropGrid", "pgnThickness", "pgnThickness"];
			this.lblOffset1.Text = instance["PropGrid", "pgnOffset", "pgnOffset"];
			this.cbEnable2.Text = instance["PropGrid", "pgnEnable", "pgnEnable"];
			this.lblAngle2.Text = instance["PropGrid", "pgnAngle", "pgnAngle"];
			this.lblSpacing2.Text = instance["PropGrid", "pgnLineSpacing", "pgnLineSpacing"];
			this.lblThickness2.Text = instance["PropGrid", "pgnThickness", "pgnThickness"];
			this.lblOffset2.Text = instance["PropGrid", "pgnOffset", "pgnOffset"];
			this.btnOk.Text = instance["Controls", "btnOk", "btnOk"];
			this.btnCancel.Text = instance["Controls", "btnCancel", "btnCancel"];
			this.btnReset.Text = instance["Controls", "btnReset", "btnReset"];
			// Each Add pairs a control with a getter and setter on the model; the numeric boxes
			// also pass a UNIT_CLASS, LENGTH for all but the two angle boxes.
			this._bnd = new BindingManager();
			this._bnd.Add(this.tbName, () => this._vmPat.Name, s => this._vmPat.Name = s);
			this._bnd.Add(this.cbEnableOutline, () => this._vmPat.OutlineEnabled, b => this._vmPat.OutlineEnabled = b);
			this._bnd.Add(this.cbBaseline, () => this._vmPat.OutlineBaseline, b => this._vmPat.OutlineBaseline = b);
			// Fills the combo from OutlineType, passing OutlineType.Box in the extra array, before
			// the combo's binding is registered.
			this.comboOutlineType.SetEnum(typeof(OutlineType), new object[] { OutlineType.Box });
			this._bnd.Add<OutlineType>(this.comboOutlineType, () => this._vmPat.OutlineType, ot => this._vmPat.OutlineType = ot);
			this._bnd.Add(this.tbOutlineSpacing, () => this._vmPat.OutlineSpacing, vh => this._vmPat.OutlineSpacing = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOutlineWidth, () => this._vmPat.OutlineWidth, vh => this._vmPat.OutlineWidth = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOutlineHeight, () => this._vmPat.OutlineHeight, vh => this._vmPat.OutlineHeight = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOutlineThickness, () => this._vmPat.OutlineThickness, vh => this._vmPat.OutlineThickness = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOutlineOffset, () => this._vmPat.OutlineOffset, vh => this._vmPat.OutlineOffset = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.cbEnable1, () => this._vmPat.Enabled1, b => this._vmPat.Enabled1 = b);
			this._bnd.Add(this.tbAngle1, () => this._vmPat.Angle1, vh => this._vmPat.Angle1 = vh, UNIT_CLASS.ANGLE);
			this._bnd.Add(this.tbSpacing1, () => this._vmPat.Spacing1, vh => this._vmPat.Spacing1 = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbThickness1, () => this._vmPat.Thickness1, vh => this._vmPat.Thickness1 = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOffset1, () => this._vmPat.Offset1, vh => this._vmPat.Offset1 = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.cbEnable2, () => this._vmPat.Enabled2, b => this._vmPat.Enabled2 = b);
			this._bnd.Add(this.tbAngle2, () => this._vmPat.Angle2, vh => this._vmPat.Angle2 = vh, UNIT_CLASS.ANGLE);
			this._bnd.Add(this.tbSpacing2, () => this._vmPat.Spacing2, vh => this._vmPat.Spacing2 = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbThickness2, () => this._vmPat.Thickness2, vh => this._vmPat.Thickness2 = vh, UNIT_CLASS.LENGTH);
			this._bnd.Add(this.tbOffset2, () => this._vmPat.Offset2, vh => this._vmPat.Offset2 = vh, UNIT_CLASS.LENGTH);
			// While a group's Enable box is cleared, these three handlers disable that group's
			// fields. The outline handler also covers cbBaseline and the shape combo, but never
			// disables the checkbox itself, so it can always be ticked again.
			EventHandler evHnd1 = (sender, args) =>
		   {
			   bool isChk = this.cbEnableOutline.Checked;
			   this.cbBaseline.Enabled = isChk;
			   this.comboOutlineType.Enabled = isChk;
			   this.tbOutlineSpacing.Enabled = isChk;
			   this.tbOutlineWidth.Enabled = isChk;
			   this.tbOutlineHeight.Enabled = isChk;
			   this.tbOutlineThickness.Enabled = isChk;
			   this.tbOutlineOffset.Enabled = isChk;
		   };
			EventHandler evHnd2 = (sender, args) =>
		   {
			   bool isChk = this.cbEnable1.Checked;
			   this.tbAngle1.Enabled = isChk;
			   this.tbSpacing1.Enabled = isChk;
			   this.tbThickness1.Enabled = isChk;
			   this.tbOffset1.Enabled = isChk;
		   };
			EventHandler evHnd3 = (sender, args) =>
		   {
			   bool isChk = this.cbEnable2.Checked;
			   this.tbAngle2.Enabled = isChk;
			   this.tbSpacing2.Enabled = isChk;
			   this.tbThickness2.Enabled = isChk;
			   this.tbOffset2.Enabled = isChk;
		   };
			// Subscribing before ModelToControls means that a checkbox change made while loading
			// model values also runs its handler.
			this.cbEnableOutline.CheckedChanged += evHnd1;
			this.cbEnable1.CheckedChanged += evHnd2;
			this.cbEnable2.CheckedChanged += evHnd3;
			// Applies the current checkbox states once by hand, because no CheckedChanged has
			// fired yet.
			evHnd1(this, EventArgs.Empty);
			evHnd2(this, EventArgs.Empty);
			evHnd3(this, EventArgs.Empty);
			this._bnd.ModelToControls();
			// The preview gets the model only after the controls have been loaded from it.
			this.patternPreview.DataContext = this._vmPat;
			Cursor.Current = this.DefaultCursor;
			this.tbName.Focus();
			// Picks the help topic by application name; any other name returns early and sets no
			// help topic. Nothing else follows, so the early return skips no setup.
			if (ApplicationInfo.ApplicationName == "HLibrary")
			{
				this.helpProvider1.SetHelpKeyword(this, "LIB_Pattern_Editor.htm");
				this.helpProvider1.SetHelpString(this, "LIB_Pattern_Editor.htm");
			}
			else
			{
				if (!(ApplicationInfo.ApplicationName == "HStudio"))
					return;
				this.helpProvider1.SetHelpKeyword(this, "NLB_Pattern_Editor.htm");
				this.helpProvider1.SetHelpString(this, "NLB_Pattern_Editor.htm");
			}
		}

		/// <summary>
		/// Stores the preview image on the model before setting DialogResult, which closes the
		/// modal dialog with OK.
		/// </summary>
		public void btnOk_Click(object sender, EventArgs e)
		{
			this._vmPat.Preview = this.patternPreview.GetPreviewImage();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Reverts the model; because btnCancel is the form's CancelButton, pressing Escape also
		/// comes here.
		/// </summary>
		public void btnCancel_Click(object sender, EventArgs e)
		{
			this._vmPat.Reset();
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Reverts the model and then reloads every bound control, leaving the dialog open. Without
		/// ModelToControls the controls would keep the edited values while the model held the reset
		/// ones.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			this._vmPat.Reset();
			this._bnd.ModelToControls();
		}

		/// <summary>
		/// Saves the size under the key used when loading. A close with reason UserClosing, such as
		/// the title-bar close button, also reverts the model. The binding manager and the preview
		/// are then disposed.
		/// </summary>
		private void PatternEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			UIFormSet.SaveControlSize("pattern.editor", this);
			if (e.CloseReason == CloseReason.UserClosing)
				this._vmPat.Reset();
			this._bnd?.Dispose();
			this.patternPreview?.Dispose();
		}

		/// <summary>
		/// When disposing, frees the components container if one was created, then lets the base
		/// form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: creates the controls, nests them in the three group boxes, sets the tab
		/// order, and wires the button clicks and FormClosed. Its texts are defaults that
		/// OnCreateControl overwrites with localized strings.
		/// </summary>
		private void InitializeComponent()
		{
			lblName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			groupBoxOutline = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			tbOutlineThickness = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			lblOutlineThickness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			comboOutlineType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
			tbOutlineOffset = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbOutlineHeight = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbOutlineWidth = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbOutlineSpacing = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			lblOutlineOffset = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblOutlineHeight = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblOutlineWidth = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblOutlineSpacing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblOutlineType = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			cbBaseline = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			cbEnableOutline = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			groupBoxFirstLine = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			tbOffset1 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			lblOffset1 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			tbThickness1 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbSpacing1 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbAngle1 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			lblThickness1 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblSpacing1 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblAngle1 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			cbEnable1 = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			groupBoxSecondLine = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			tbOffset2 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbThickness2 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbSpacing2 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			tbAngle2 = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			lblOffset2 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblThickness2 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblSpacing2 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			lblAngle2 = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			cbEnable2 = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			btnCancel = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			btnOk = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			tbName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
			btnReset = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
			patternPreview = new PatternPreview();
			groupBoxOutline.SuspendLayout();
			groupBoxFirstLine.SuspendLayout();
			groupBoxSecondLine.SuspendLayout();
			SuspendLayout();
			// lblName
			lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblName.ForeColor = System.Drawing.SystemColors.WindowText;
			lblName.Location = new System.Drawing.Point(23, 13);
			lblName.Name = "lblName";
			lblName.Size = new System.Drawing.Size(75, 21);
			lblName.TabIndex = 0;
			lblName.Text = "Name";
			// groupBoxOutline
			groupBoxOutline.CanvasColor = System.Drawing.SystemColors.Control;
			groupBoxOutline.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			groupBoxOutline.Controls.Add(tbOutlineThickness);
			groupBoxOutline.Controls.Add(lblOutlineThickness);
			groupBoxOutline.Controls.Add(comboOutlineType);
			groupBoxOutline.Controls.Add(tbOutlineOffset);
			groupBoxOutline.Controls.Add(tbOutlineHeight);
			groupBoxOutline.Controls.Add(tbOutlineWidth);
			groupBoxOutline.Controls.Add(tbOutlineSpacing);
			groupBoxOutline.Controls.Add(lblOutlineOffset);
			groupBoxOutline.Controls.Add(lblOutlineHeight);
			groupBoxOutline.Controls.Add(lblOutlineWidth);
			groupBoxOutline.Controls.Add(lblOutlineSpacing);
			groupBoxOutline.Controls.Add(lblOutlineType);
			groupBoxOutline.Controls.Add(cbBaseline);
			groupBoxOutline.Controls.Add(cbEnableOutline);
			groupBoxOutline.DisabledBackColor = System.Drawing.Color.Empty;
			groupBoxOutline.DrawTitleBox = false;
			groupBoxOutline.Location = new System.Drawing.Point(14, 198);
			groupBoxOutline.Name = "groupBoxOutline";
			groupBoxOutline.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			groupBoxOutline.Size = new System.Drawing.Size(263, 379);
			groupBoxOutline.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			groupBoxOutline.Style.BackColorGradientAngle = 90;
			groupBoxOutline.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			groupBoxOutline.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxOutline.Style.BorderBottomWidth = 1;
			groupBoxOutline.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			groupBoxOutline.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxOutline.Style.BorderLeftWidth = 1;
			groupBoxOutline.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxOutline.Style.BorderRightWidth = 1;
			groupBoxOutline.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxOutline.Style.BorderTopWidth = 1;
			groupBoxOutline.Style.CornerDiameter = 4;
			groupBoxOutline.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			groupBoxOutline.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			groupBoxOutline.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			groupBoxOutline.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			groupBoxOutline.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxOutline.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxOutline.TabIndex = 1;
			groupBoxOutline.Text = "Outline";
			// tbOutlineThickness
			tbOutlineThickness.Border.Class = "TextBoxBorder";
			tbOutlineThickness.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOutlineThickness.ButtonCustom.Tooltip = "";
			tbOutlineThickness.ButtonCustom2.Tooltip = "";
			tbOutlineThickness.Location = new System.Drawing.Point(10, 268);
			tbOutlineThickness.Name = "tbOutlineThickness";
			tbOutlineThickness.Size = new System.Drawing.Size(240, 21);
			tbOutlineThickness.TabIndex = 8;
			// lblOutlineThickness
			lblOutlineThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineThickness.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineThickness.Location = new System.Drawing.Point(5, 245);
			lblOutlineThickness.Name = "lblOutlineThickness";
			lblOutlineThickness.Size = new System.Drawing.Size(240, 21);
			lblOutlineThickness.TabIndex = 13;
			lblOutlineThickness.Text = "Thickness";
			// comboOutlineType
			comboOutlineType.DisplayMember = "Text";
			comboOutlineType.DrawMode = DrawMode.OwnerDrawFixed;
			comboOutlineType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboOutlineType.FormattingEnabled = true;
			comboOutlineType.ItemHeight = 15;
			comboOutlineType.Location = new System.Drawing.Point(10, 55);
			comboOutlineType.Name = "comboOutlineType";
			comboOutlineType.ReadOnly = false;
			comboOutlineType.Size = new System.Drawing.Size(241, 21);
			comboOutlineType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			comboOutlineType.TabIndex = 4;
			// tbOutlineOffset
			tbOutlineOffset.Border.Class = "TextBoxBorder";
			tbOutlineOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOutlineOffset.ButtonCustom.Tooltip = "";
			tbOutlineOffset.ButtonCustom2.Tooltip = "";
			tbOutlineOffset.Location = new System.Drawing.Point(9, 322);
			tbOutlineOffset.Name = "tbOutlineOffset";
			tbOutlineOffset.Size = new System.Drawing.Size(240, 21);
			tbOutlineOffset.TabIndex = 9;
			// tbOutlineHeight
			tbOutlineHeight.Border.Class = "TextBoxBorder";
			tbOutlineHeight.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOutlineHeight.ButtonCustom.Tooltip = "";
			tbOutlineHeight.ButtonCustom2.Tooltip = "";
			tbOutlineHeight.Location = new System.Drawing.Point(10, 214);
			tbOutlineHeight.Name = "tbOutlineHeight";
			tbOutlineHeight.Size = new System.Drawing.Size(240, 21);
			tbOutlineHeight.TabIndex = 7;
			// tbOutlineWidth
			tbOutlineWidth.Border.Class = "TextBoxBorder";
			tbOutlineWidth.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOutlineWidth.ButtonCustom.Tooltip = "";
			tbOutlineWidth.ButtonCustom2.Tooltip = "";
			tbOutlineWidth.Location = new System.Drawing.Point(10, 161);
			tbOutlineWidth.Name = "tbOutlineWidth";
			tbOutlineWidth.Size = new System.Drawing.Size(240, 21);
			tbOutlineWidth.TabIndex = 6;
			// tbOutlineSpacing
			tbOutlineSpacing.Border.Class = "TextBoxBorder";
			tbOutlineSpacing.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOutlineSpacing.ButtonCustom.Tooltip = "";
			tbOutlineSpacing.ButtonCustom2.Tooltip = "";
			tbOutlineSpacing.Location = new System.Drawing.Point(10, 107);
			tbOutlineSpacing.Name = "tbOutlineSpacing";
			tbOutlineSpacing.Size = new System.Drawing.Size(240, 21);
			tbOutlineSpacing.TabIndex = 5;
			// lblOutlineOffset
			lblOutlineOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineOffset.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineOffset.Location = new System.Drawing.Point(5, 299);
			lblOutlineOffset.Name = "lblOutlineOffset";
			lblOutlineOffset.Size = new System.Drawing.Size(240, 21);
			lblOutlineOffset.TabIndex = 0;
			lblOutlineOffset.Text = "Offset";
			// lblOutlineHeight
			lblOutlineHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineHeight.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineHeight.Location = new System.Drawing.Point(5, 191);
			lblOutlineHeight.Name = "lblOutlineHeight";
			lblOutlineHeight.Size = new System.Drawing.Size(240, 21);
			lblOutlineHeight.TabIndex = 0;
			lblOutlineHeight.Text = "Height";
			// lblOutlineWidth
			lblOutlineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineWidth.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineWidth.Location = new System.Drawing.Point(5, 138);
			lblOutlineWidth.Name = "lblOutlineWidth";
			lblOutlineWidth.Size = new System.Drawing.Size(240, 21);
			lblOutlineWidth.TabIndex = 0;
			lblOutlineWidth.Text = "Width";
			// lblOutlineSpacing
			lblOutlineSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineSpacing.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineSpacing.Location = new System.Drawing.Point(5, 84);
			lblOutlineSpacing.Name = "lblOutlineSpacing";
			lblOutlineSpacing.Size = new System.Drawing.Size(240, 21);
			lblOutlineSpacing.TabIndex = 0;
			lblOutlineSpacing.Text = "Spacing";
			// lblOutlineType
			lblOutlineType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOutlineType.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOutlineType.Location = new System.Drawing.Point(5, 30);
			lblOutlineType.Name = "lblOutlineType";
			lblOutlineType.Size = new System.Drawing.Size(241, 23);
			lblOutlineType.TabIndex = 0;
			lblOutlineType.Text = "Shape";
			// cbBaseline
			cbBaseline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbBaseline.FocusCuesEnabled = false;
			cbBaseline.Location = new System.Drawing.Point(133, 2);
			cbBaseline.Name = "cbBaseline";
			cbBaseline.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			cbBaseline.Size = new System.Drawing.Size(116, 22);
			cbBaseline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbBaseline.TabIndex = 3;
			cbBaseline.Text = "Baseline";
			// cbEnableOutline
			cbEnableOutline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbEnableOutline.FocusCuesEnabled = false;
			cbEnableOutline.Location = new System.Drawing.Point(7, 2);
			cbEnableOutline.Name = "cbEnableOutline";
			cbEnableOutline.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			cbEnableOutline.Size = new System.Drawing.Size(119, 22);
			cbEnableOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbEnableOutline.TabIndex = 2;
			cbEnableOutline.Text = "Enable";
			// groupBoxFirstLine
			groupBoxFirstLine.CanvasColor = System.Drawing.SystemColors.Control;
			groupBoxFirstLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			groupBoxFirstLine.Controls.Add(tbOffset1);
			groupBoxFirstLine.Controls.Add(lblOffset1);
			groupBoxFirstLine.Controls.Add(tbThickness1);
			groupBoxFirstLine.Controls.Add(tbSpacing1);
			groupBoxFirstLine.Controls.Add(tbAngle1);
			groupBoxFirstLine.Controls.Add(lblThickness1);
			groupBoxFirstLine.Controls.Add(lblSpacing1);
			groupBoxFirstLine.Controls.Add(lblAngle1);
			groupBoxFirstLine.Controls.Add(cbEnable1);
			groupBoxFirstLine.DisabledBackColor = System.Drawing.Color.Empty;
			groupBoxFirstLine.DrawTitleBox = false;
			groupBoxFirstLine.Location = new System.Drawing.Point(296, 13);
			groupBoxFirstLine.Name = "groupBoxFirstLine";
			groupBoxFirstLine.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			groupBoxFirstLine.Size = new System.Drawing.Size(264, 287);
			groupBoxFirstLine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			groupBoxFirstLine.Style.BackColorGradientAngle = 90;
			groupBoxFirstLine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			groupBoxFirstLine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxFirstLine.Style.BorderBottomWidth = 1;
			groupBoxFirstLine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			groupBoxFirstLine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxFirstLine.Style.BorderLeftWidth = 1;
			groupBoxFirstLine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxFirstLine.Style.BorderRightWidth = 1;
			groupBoxFirstLine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxFirstLine.Style.BorderTopWidth = 1;
			groupBoxFirstLine.Style.CornerDiameter = 4;
			groupBoxFirstLine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			groupBoxFirstLine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			groupBoxFirstLine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			groupBoxFirstLine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			groupBoxFirstLine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxFirstLine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxFirstLine.TabIndex = 2;
			groupBoxFirstLine.Text = "First line";
			// tbOffset1
			tbOffset1.Border.Class = "TextBoxBorder";
			tbOffset1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOffset1.ButtonCustom.Tooltip = "";
			tbOffset1.ButtonCustom2.Tooltip = "";
			tbOffset1.Location = new System.Drawing.Point(10, 215);
			tbOffset1.Name = "tbOffset1";
			tbOffset1.Size = new System.Drawing.Size(240, 21);
			tbOffset1.TabIndex = 14;
			// lblOffset1
			lblOffset1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOffset1.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOffset1.Location = new System.Drawing.Point(5, 192);
			lblOffset1.Name = "lblOffset1";
			lblOffset1.Size = new System.Drawing.Size(240, 21);
			lblOffset1.TabIndex = 0;
			lblOffset1.Text = "Offset";
			// tbThickness1
			tbThickness1.Border.Class = "TextBoxBorder";
			tbThickness1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbThickness1.ButtonCustom.Tooltip = "";
			tbThickness1.ButtonCustom2.Tooltip = "";
			tbThickness1.Location = new System.Drawing.Point(10, 161);
			tbThickness1.Name = "tbThickness1";
			tbThickness1.Size = new System.Drawing.Size(240, 21);
			tbThickness1.TabIndex = 13;
			// tbSpacing1
			tbSpacing1.Border.Class = "TextBoxBorder";
			tbSpacing1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbSpacing1.ButtonCustom.Tooltip = "";
			tbSpacing1.ButtonCustom2.Tooltip = "";
			tbSpacing1.Location = new System.Drawing.Point(10, 107);
			tbSpacing1.Name = "tbSpacing1";
			tbSpacing1.Size = new System.Drawing.Size(240, 21);
			tbSpacing1.TabIndex = 12;
			// tbAngle1
			tbAngle1.Border.Class = "TextBoxBorder";
			tbAngle1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbAngle1.ButtonCustom.Tooltip = "";
			tbAngle1.ButtonCustom2.Tooltip = "";
			tbAngle1.Location = new System.Drawing.Point(10, 53);
			tbAngle1.Name = "tbAngle1";
			tbAngle1.Size = new System.Drawing.Size(240, 21);
			tbAngle1.TabIndex = 11;
			// lblThickness1
			lblThickness1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblThickness1.ForeColor = System.Drawing.SystemColors.WindowText;
			lblThickness1.Location = new System.Drawing.Point(5, 138);
			lblThickness1.Name = "lblThickness1";
			lblThickness1.Size = new System.Drawing.Size(240, 21);
			lblThickness1.TabIndex = 0;
			lblThickness1.Text = "Thickness";
			// lblSpacing1
			lblSpacing1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblSpacing1.ForeColor = System.Drawing.SystemColors.WindowText;
			lblSpacing1.Location = new System.Drawing.Point(5, 84);
			lblSpacing1.Name = "lblSpacing1";
			lblSpacing1.Size = new System.Drawing.Size(240, 21);
			lblSpacing1.TabIndex = 0;
			lblSpacing1.Text = "Spacing";
			// lblAngle1
			lblAngle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblAngle1.ForeColor = System.Drawing.SystemColors.WindowText;
			lblAngle1.Location = new System.Drawing.Point(5, 30);
			lblAngle1.Name = "lblAngle1";
			lblAngle1.Size = new System.Drawing.Size(240, 21);
			lblAngle1.TabIndex = 0;
			lblAngle1.Text = "Angle";
			// cbEnable1
			cbEnable1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbEnable1.FocusCuesEnabled = false;
			cbEnable1.Location = new System.Drawing.Point(7, 2);
			cbEnable1.Name = "cbEnable1";
			cbEnable1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			cbEnable1.Size = new System.Drawing.Size(240, 22);
			cbEnable1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbEnable1.TabIndex = 10;
			cbEnable1.Text = "Enable";
			// groupBoxSecondLine
			groupBoxSecondLine.CanvasColor = System.Drawing.SystemColors.Control;
			groupBoxSecondLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			groupBoxSecondLine.Controls.Add(tbOffset2);
			groupBoxSecondLine.Controls.Add(tbThickness2);
			groupBoxSecondLine.Controls.Add(tbSpacing2);
			groupBoxSecondLine.Controls.Add(tbAngle2);
			groupBoxSecondLine.Controls.Add(lblOffset2);
			groupBoxSecondLine.Controls.Add(lblThickness2);
			groupBoxSecondLine.Controls.Add(lblSpacing2);
			groupBoxSecondLine.Controls.Add(lblAngle2);
			groupBoxSecondLine.Controls.Add(cbEnable2);
			groupBoxSecondLine.DisabledBackColor = System.Drawing.Color.Empty;
			groupBoxSecondLine.DrawTitleBox = false;
			groupBoxSecondLine.Location = new System.Drawing.Point(296, 306);
			groupBoxSecondLine.Name = "groupBoxSecondLine";
			groupBoxSecondLine.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			groupBoxSecondLine.Size = new System.Drawing.Size(264, 271);
			groupBoxSecondLine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			groupBoxSecondLine.Style.BackColorGradientAngle = 90;
			groupBoxSecondLine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			groupBoxSecondLine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxSecondLine.Style.BorderBottomWidth = 1;
			groupBoxSecondLine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			groupBoxSecondLine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxSecondLine.Style.BorderLeftWidth = 1;
			groupBoxSecondLine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxSecondLine.Style.BorderRightWidth = 1;
			groupBoxSecondLine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			groupBoxSecondLine.Style.BorderTopWidth = 1;
			groupBoxSecondLine.Style.CornerDiameter = 4;
			groupBoxSecondLine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			groupBoxSecondLine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			groupBoxSecondLine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			groupBoxSecondLine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			groupBoxSecondLine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxSecondLine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			groupBoxSecondLine.TabIndex = 3;
			groupBoxSecondLine.Text = "Second Line";
			// tbOffset2
			tbOffset2.Border.Class = "TextBoxBorder";
			tbOffset2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbOffset2.ButtonCustom.Tooltip = "";
			tbOffset2.ButtonCustom2.Tooltip = "";
			tbOffset2.Location = new System.Drawing.Point(10, 214);
			tbOffset2.Name = "tbOffset2";
			tbOffset2.Size = new System.Drawing.Size(240, 21);
			tbOffset2.TabIndex = 19;
			// tbThickness2
			tbThickness2.Border.Class = "TextBoxBorder";
			tbThickness2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbThickness2.ButtonCustom.Tooltip = "";
			tbThickness2.ButtonCustom2.Tooltip = "";
			tbThickness2.Location = new System.Drawing.Point(10, 160);
			tbThickness2.Name = "tbThickness2";
			tbThickness2.Size = new System.Drawing.Size(240, 21);
			tbThickness2.TabIndex = 18;
			// tbSpacing2
			tbSpacing2.Border.Class = "TextBoxBorder";
			tbSpacing2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbSpacing2.ButtonCustom.Tooltip = "";
			tbSpacing2.ButtonCustom2.Tooltip = "";
			tbSpacing2.Location = new System.Drawing.Point(10, 106);
			tbSpacing2.Name = "tbSpacing2";
			tbSpacing2.Size = new System.Drawing.Size(240, 21);
			tbSpacing2.TabIndex = 17;
			// tbAngle2
			tbAngle2.Border.Class = "TextBoxBorder";
			tbAngle2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbAngle2.ButtonCustom.Tooltip = "";
			tbAngle2.ButtonCustom2.Tooltip = "";
			tbAngle2.Location = new System.Drawing.Point(10, 53);
			tbAngle2.Name = "tbAngle2";
			tbAngle2.Size = new System.Drawing.Size(240, 21);
			tbAngle2.TabIndex = 16;
			// lblOffset2
			lblOffset2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblOffset2.ForeColor = System.Drawing.SystemColors.WindowText;
			lblOffset2.Location = new System.Drawing.Point(5, 191);
			lblOffset2.Name = "lblOffset2";
			lblOffset2.Size = new System.Drawing.Size(240, 23);
			lblOffset2.TabIndex = 0;
			lblOffset2.Text = "Offset";
			// lblThickness2
			lblThickness2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblThickness2.ForeColor = System.Drawing.SystemColors.WindowText;
			lblThickness2.Location = new System.Drawing.Point(5, 137);
			lblThickness2.Name = "lblThickness2";
			lblThickness2.Size = new System.Drawing.Size(240, 23);
			lblThickness2.TabIndex = 0;
			lblThickness2.Text = "Thickness";
			// lblSpacing2
			lblSpacing2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblSpacing2.ForeColor = System.Drawing.SystemColors.WindowText;
			lblSpacing2.Location = new System.Drawing.Point(5, 82);
			lblSpacing2.Name = "lblSpacing2";
			lblSpacing2.Size = new System.Drawing.Size(240, 23);
			lblSpacing2.TabIndex = 0;
			lblSpacing2.Text = "Spacing";
			// lblAngle2
			lblAngle2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblAngle2.ForeColor = System.Drawing.SystemColors.WindowText;
			lblAngle2.Location = new System.Drawing.Point(5, 30);
			lblAngle2.Name = "lblAngle2";
			lblAngle2.Size = new System.Drawing.Size(240, 23);
			lblAngle2.TabIndex = 0;
			lblAngle2.Text = "Angle";
			// cbEnable2
			cbEnable2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbEnable2.FocusCuesEnabled = false;
			cbEnable2.Location = new System.Drawing.Point(7, 2);
			cbEnable2.Name = "cbEnable2";
			cbEnable2.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			cbEnable2.Size = new System.Drawing.Size(240, 22);
			cbEnable2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbEnable2.TabIndex = 15;
			cbEnable2.Text = "Enable";
			// btnCancel
			btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(458, 600);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(100, 28);
			btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnCancel.TabIndex = 22;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// btnOk
			btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnOk.Location = new System.Drawing.Point(238, 600);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(100, 28);
			btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnOk.TabIndex = 20;
			btnOk.Text = "OK";
			btnOk.Click += new System.EventHandler(btnOk_Click);
			// tbName
			tbName.Border.Class = "TextBoxBorder";
			tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbName.ButtonCustom.Tooltip = "";
			tbName.ButtonCustom2.Tooltip = "";
			tbName.Location = new System.Drawing.Point(27, 36);
			tbName.Name = "tbName";
			tbName.Size = new System.Drawing.Size(240, 21);
			tbName.TabIndex = 1;
			// btnReset
			btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnReset.Location = new System.Drawing.Point(343, 600);
			btnReset.Name = "btnReset";
			btnReset.Size = new System.Drawing.Size(100, 28);
			btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnReset.TabIndex = 21;
			btnReset.Text = "Reset";
			btnReset.Click += new System.EventHandler(btnReset_Click);
			// patternPreview
			patternPreview.BackColor = System.Drawing.Color.SteelBlue;
			patternPreview.Location = new System.Drawing.Point(45, 63);
			patternPreview.Name = "patternPreview";
			patternPreview.Size = new System.Drawing.Size(204, 123);
			patternPreview.TabIndex = 0;
			patternPreview.TabStop = false;
			// PatternEditor
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(573, 647);
			Controls.Add(patternPreview);
			Controls.Add(btnReset);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Controls.Add(tbName);
			Controls.Add(groupBoxSecondLine);
			Controls.Add(groupBoxFirstLine);
			Controls.Add(groupBoxOutline);
			Controls.Add(lblName);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			FormBorderStyle = FormBorderStyle.FixedDialog;
			helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PatternEditor";
			helpProvider1.SetShowHelp(this, true);
			ShowInTaskbar = false;
			Text = "Pattern editor";
			FormClosed += PatternEditor_FormClosed;
			groupBoxOutline.ResumeLayout(false);
			groupBoxFirstLine.ResumeLayout(false);
			groupBoxSecondLine.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
