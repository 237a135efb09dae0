/*
 * A WinForms user control that edits the note display settings of one or more selected pin
 * occurrences on a nailboard. SetValue loads the selection into the child controls, showing a
 * mixed state where pins disagree. While it does so, _killEvents stops those programmatic changes
 * from raising ValueChanged. Later user edits go through OnNoteChanged to raise ValueChanged, and
 * PrepareCommand packs the current control states into one CmdN2DChangePinNoteSupport. SetControls
 * recomputes which controls are enabled from the checkbox states, and GetVAlign reads the
 * alignment choice back, giving Unknown whenever it does not apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public class PinNoteEditor : UserControl, IPropertyBarControlCMD
  {
    #region Members
    /// <summary>
    /// While true, OnNoteChanged raises nothing, so SetValue can fill every control without each
    /// fill reporting a user edit.
    /// </summary>
    private bool _killEvents;
    #endregion

    #region Constructors
    public PinNoteEditor()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      if (!DesignMode)
      {
      cmbVAlignType.Items.Clear();
      // GetVAlign later casts the selected item of this combo to EnumcmbInfo and reads its val
      // back as a VAlignEnum.
      cmbVAlignType.SetEnum(typeof(VAlignEnum), VAlignEnum.Unknown);
      }

      // Applies the enable rules to the designer defaults. Defaults starts checked, so every
      // dependent control starts disabled.
      SetControls();
    }
    #endregion

    #region IPropertyBarControlCMD Implementation
    /// <summary>
    /// Each element of changedobj must be an OccNPin, since the cast throws otherwise. There must
    /// be at least one, because the first pin's ParentOrganizer, cast to FlexNailboard, is handed
    /// to the command. A null changedobj yields null. CheckState values, Indeterminate included,
    /// are passed on unchanged.
    /// </summary>
    public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
    {
      List<OccNPin> pinList = new List<OccNPin>();

      if (changedobj != null)
      {
        CheckState defaults = chkDefaults.CheckState;
        CheckState showNote = chkShowNote.CheckState;
        CheckState showInnerNote = chkShowInnerNote.CheckState;
        String fontName;
        Single fontSize;
        CheckState fontBold;
        CheckState fontItalic;
        CheckState fontUnderline;
        this.fontNoteEditor.GetEnterFontValues(out fontName, out fontSize, out fontBold, out fontItalic, out fontUnderline);
        // A combo with no selection, which is how SetValue shows mixed values, maps to Unknown for
        // the note type and to None for the inner note type.
        FanOutPinNote noteType = this.cmbNoteType.SelectedIndex != -1 ? ((NoteTypeItem)this.cmbNoteType.SelectedItem).NoteType : FanOutPinNote.Unknown;
        FanOutInnerPinNote innerNoteType = this.cmbInnerNoteType.SelectedIndex != -1 ? ((InnerNoteTypeItem)this.cmbInnerNoteType.SelectedItem).InnerNoteType : FanOutInnerPinNote.None;
        String innerNotePrefix = this.tbInnerNotePrefix.Property.ValueString();
        CheckState showUnits = this.chkShowUnits.CheckState;
        CheckState alignText = chkAlignText.CheckState;
        VAlignEnum verticalAlign = GetVAlign();
        // An empty offset text is sent as null; otherwise a Clone of the editor's holder is sent.
        ValueHolder vAlignOffset = this.AlignOffsetText.Property.ValueHolder.StrVal != "" ? this.AlignOffsetText.Property.ValueHolder.Clone() : null;

        foreach (Object occ in changedobj)
        {
          pinList.Add((OccNPin)occ);
        }

        // undoable for changing note
        return new CmdN2DChangePinNoteSupport((FlexNailboard)pinList[0].ParentOrganizer, pinList, defaults, showNote, showInnerNote, fontName,
        fontSize, fontBold, fontItalic, fontUnderline, noteType, innerNoteType, innerNotePrefix, showUnits, alignText, verticalAlign, vAlignOffset);
      }

      return null;
    }

    public event EventHandler ValueChanged;

    /// <summary>
    /// If any value is not an OccNPin, the control is disabled and the method returns before the
    /// controls are touched. An empty array skips loading and only reruns SetControls.
    /// </summary>
    public void SetValue(object[] vals, object[] senders)
    {
      _killEvents = true;

      foreach (Object ob in vals)
      {
        if (!(ob is OccNPin))
        {
          Enabled = false;
          return;
        }
      }

      if (vals.Length != 0)
      {
        Enabled = true;
        // The first pin supplies the reference values, and every other pin is compared against
        // them.
        OccNPin pinNote = (OccNPin)vals[0];

        // get properties values from first pin
        bool defaults = pinNote.Default;
        bool showNote = pinNote.ShowNote;
        bool showInnerNote = pinNote.ShowInnerNote;
        FanOutPinNote noteType = pinNote.NoteType;
        FanOutInnerPinNote innerNoteType = pinNote.InnerNoteType;
        String innerNotePrefix = pinNote.InnerNotePrefix;
        List<Object> fonts = new List<Object>();
        fonts.Add(pinNote.NoteFont);
        bool showUnits = pinNote.ShowUnits;
        bool alignText = pinNote.AlignText;
        VAlignEnum verticalAlign = pinNote.VAlign;
        // A pin with no offset is shown as 0 in the default unit of the STRING unit class.
        ValueHolder vAlignOffset = pinNote.VAlignOffset ?? new ValueHolder(0d, Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.STRING));

        // These are switched off first; SetControls at the end decides their final state.
        lbVAlign.Enabled = lbVAlignOffset.Enabled = this.cmbVAlignType.Enabled = this.AlignOffsetText.Enabled = false;

        bool sameDefaults = true;
        bool sameShowNote = true;
        bool sameShowInnerNote = true;
        bool sameNoteType = true;
        bool sameInnerNoteType = true;
        bool sameInnerNotePrefix = true;
        bool sameShowUnits = true;
        bool sameAlignText = true;

        // check other pin notes
        if (vals.Length > 1)
        {
          // Any pin that differs clears the matching same flag. Fonts are collected from every pin
          // so that fontNoteEditor receives all of them rather than a single compared value.
          for (int i = 1; i < vals.Length; i++)
          {
            OccNPin nPin = (OccNPin)vals[i];
            if (defaults != nPin.Default) sameDefaults = false;
            if (showNote != nPin.ShowNote) sameShowNote = false;
            if (showInnerNote != nPin.ShowInnerNote) sameShowInnerNote = false;
            if (noteType != nPin.NoteType) sameNoteType = false;
            if (innerNoteType != nPin.InnerNoteType) sameInnerNoteType = false;
            if (innerNotePrefix != nPin.InnerNotePrefix) sameInnerNotePrefix = false;
            fonts.Add(nPin.NoteFont);
            if (showUnits != nPin.ShowUnits) sameShowUnits = false;
            if (alignText != nPin.AlignText) sameAlignText = false;
          }
        }

        // set controls content
        this.chkDefaults.CheckState = sameDefaults ? ToCheckState(pinNote.Default) : CheckState.Indeterminate;
        this.chkShowNote.CheckState = sameShowNote ? ToCheckState(pinNote.ShowNote) : CheckState.Indeterminate;
        this.chkShowInnerNote.CheckState = sameShowInnerNote ? ToCheckState(pinNote.ShowInnerNote) : CheckState.Indeterminate;
        // A differing flag shows as Indeterminate. Otherwise the first pin's bool becomes Checked
        // or Unchecked.
        this.chkShowUnits.CheckState = sameShowUnits ? ToCheckState(pinNote.ShowUnits) : CheckState.Indeterminate;
        this.chkAlignText.CheckState = sameAlignText ? ToCheckState(pinNote.AlignText) : CheckState.Indeterminate;

        PropDef stringPropDef = new PropDef(UNIT_CLASS.STRING, "PlaceHolder", PROP_TYPE.STRING);
        // When prefixes differ, the Property is built with the flag constructor instead of a
        // value.
        this.tbInnerNotePrefix.Property = sameInnerNotePrefix ? new Property(stringPropDef, new ValueHolder(innerNotePrefix)) : new Property(stringPropDef, true);
        // senders must hold at least one element.
        this.fontNoteEditor.SetValue(fonts.ToArray(), new object[] { senders[0] });

        int selectedItem = -1;
        // The list is rebuilt on every call and leaves out Unknown, so an index counts only the
        // remaining enum values. For example, the second non-Unknown value ends up at index 1.
        this.cmbNoteType.Items.Clear();
        foreach (FanOutPinNote type in Enum.GetValues(typeof(FanOutPinNote)))
        {
          if (type != FanOutPinNote.Unknown)
          {
            NoteTypeItem ni = new NoteTypeItem(type);
            this.cmbNoteType.Items.Add(ni);
            if (sameNoteType && noteType == type)
            {
              selectedItem = this.cmbNoteType.Items.Count - 1;
            }
          }
        }
        // Mixed note types leave no selection, which PrepareCommand turns back into Unknown.
        this.cmbNoteType.SelectedIndex = sameNoteType ? selectedItem : -1;

        selectedItem = -1;
        this.cmbInnerNoteType.Items.Clear();
        // Unlike the note type list, every inner note value is listed, None included.
        foreach (FanOutInnerPinNote type in Enum.GetValues(typeof(FanOutInnerPinNote)))
        {
          InnerNoteTypeItem ini = new InnerNoteTypeItem(type);
          this.cmbInnerNoteType.Items.Add(ini);
          if (sameInnerNoteType && innerNoteType == type)
          {
            selectedItem = this.cmbInnerNoteType.Items.Count - 1;
          }
        }
        this.cmbInnerNoteType.SelectedIndex = sameInnerNoteType ? selectedItem : -1;

        // verticalAlign properties
        PropDef vAlignPropDef = new PropDef(UNIT_CLASS.STRING, "PlaceHolder", PROP_TYPE.STRING);
        // Alignment is not compared across pins. With several pins the combo text is cleared,
        // which makes GetVAlign return Unknown.
        if (vals.Length > 1)
        {
          this.AlignOffsetText.Enabled = this.cmbVAlignType.Enabled = false;
          this.cmbVAlignType.Text = string.Empty;
          this.AlignOffsetText.Property = new Property(vAlignPropDef, true);
        }
        else
        {
          // With a single pin, that pin's alignment and offset are shown.
          this.cmbVAlignType.SetValue(new object[] { verticalAlign }, new object[] { this });
          this.AlignOffsetText.Property = new Property(vAlignPropDef, vAlignOffset);
        }
      }
      // The flag is cleared before SetControls, so later user edits raise ValueChanged again.
      _killEvents = false;
      SetControls();
    }

    public bool ReadOnly
    {
      get { return !Enabled; }
      // Setting true disables the control. Setting false leaves Enabled as it is, so this setter
      // never enables the control.
      set { Enabled = (Enabled && !value); }
    }
    #endregion

    #region Controls Events
    /// <summary>
    /// Handlers whose control feeds the enable rules also call SetControls. The others, such as
    /// show units, only report the change.
    /// </summary>
    private void chkDefaults_CheckedChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
      SetControls();
    }

    private void chkShowNote_CheckedChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
      SetControls();
    }

    private void chkShowInnerNote_CheckedChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
      SetControls();
    }

    private void chkShowUnits_CheckedChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }

    private void chkAlignText_CheckedChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
      SetControls();
    }

    private void cmbNoteType_SelectedIndexChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }

    private void fontNoteEditor_ValueChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }

    /// <summary>
    /// The offset editor's state depends on the chosen alignment, so SetControls is rerun here.
    /// </summary>
    private void cmbVAlignType_SelectedValueChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
      SetControls();
    }

    private void AlignOffsetText_ValueChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }

    private void tbInnerNotePrefix_ValueChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }

    private void cmbInnerNoteType_SelectedIndexChanged(object sender,
      EventArgs e)
    {
      OnNoteChanged();
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Raises ValueChanged only when SetValue is not filling the controls and someone has
    /// subscribed.
    /// </summary>
    private void OnNoteChanged()
    {
      if (!_killEvents)
      {
        if (ValueChanged != null)
        {
          ValueChanged(this, new EventArgs());
        }
      }
    }

    private CheckState ToCheckState(bool value)
    {
      if (value)
      {
        return CheckState.Checked;
      }
      return CheckState.Unchecked;
    }

    /// <summary>
    /// With Defaults checked, everything but Defaults is disabled. The note settings also need Show
    /// note or Show inner note. Alignment needs Show inner note and Align text, and the offset
    /// needs an alignment other than None or Unknown. For example, with Defaults off, inner note
    /// and Align text on, and None chosen, the combo is enabled but the offset is not.
    /// </summary>
    private void SetControls()
    {
      bool cbState = !chkDefaults.Checked;
      bool noteCbState = cbState && (chkShowNote.Checked || chkShowInnerNote.Checked);
      bool vAlignEnabled = cbState && this.chkShowInnerNote.Checked && this.chkAlignText.Checked;
      VAlignEnum vAlign = GetVAlign();

      chkShowNote.Enabled = chkShowInnerNote.Enabled = cbState;

      lblNoteType.Enabled = cmbNoteType.Enabled = noteCbState;
      lblNoteFont.Enabled = fontNoteEditor.Enabled = noteCbState;
      chkShowUnits.Enabled = chkAlignText.Enabled = noteCbState;

      lbVAlign.Enabled = this.cmbVAlignType.Enabled = vAlignEnabled;
      lbVAlignOffset.Enabled = this.AlignOffsetText.Enabled = vAlignEnabled && vAlign != VAlignEnum.None && vAlign != VAlignEnum.Unknown;

      lblInnerNoteType.Enabled = cmbInnerNoteType.Enabled = cbState && this.chkShowInnerNote.Checked;
      lblInnerNotePrefix.Enabled = tbInnerNotePrefix.Enabled = cbState && this.chkShowInnerNote.Checked;
    }

    /// <summary>
    /// Returns Unknown when defaults apply, when no note is shown, when the combo text is blank, or
    /// when nothing is selected. Otherwise it returns the selected enum value.
    /// </summary>
    private VAlignEnum GetVAlign()
    {
      if (this.chkDefaults.Checked || (!this.chkShowNote.Checked && !chkShowInnerNote.Checked))
      {
        return VAlignEnum.Unknown;
      }

      if (string.IsNullOrEmpty(this.cmbVAlignType.Text))
      {
        return VAlignEnum.Unknown;
      }

      EnumcmbInfo cmb = (EnumcmbInfo)cmbVAlignType.SelectedItem;
      if (cmb != null)
      {
        return (VAlignEnum)cmb.val;
      }
      return VAlignEnum.Unknown;
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private FontEditor fontNoteEditor;
    private CheckBoxStd chkAlignText;
    private CheckBoxStd chkDefaults;
    private CheckBoxStd chkShowUnits;
    private Label lblNoteType;
    private Label lblNoteFont;
    private CheckBoxStd chkShowNote;
    private CheckBoxStd chkShowInnerNote;
    private LangRes langRes1;
    /// <summary>
    /// PrepareCommand treats an empty value in this editor as no offset.
    /// </summary>
    private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit AlignOffsetText;
    private QUADATO.Harness.AppCore.PropGrid.PIEnumCombo cmbVAlignType;
    private System.Windows.Forms.Label lbVAlignOffset;
    private System.Windows.Forms.Label lbVAlign;
    private Label lblInnerNoteType;
    private PIEnumCombo cmbInnerNoteType;
    private Label lblInnerNotePrefix;
    private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit tbInnerNotePrefix;
    private PIEnumCombo cmbNoteType;
    #endregion

    #region Windows Form Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components owns langRes1, which was created with it, so disposing the container also
      // releases that component.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.chkAlignText = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkDefaults = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkShowUnits = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.cmbNoteType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
      this.lblNoteType = new System.Windows.Forms.Label();
      this.lblNoteFont = new System.Windows.Forms.Label();
      this.chkShowNote = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkShowInnerNote = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
      this.AlignOffsetText = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
      this.lbVAlignOffset = new System.Windows.Forms.Label();
      this.lbVAlign = new System.Windows.Forms.Label();
      this.lblInnerNoteType = new System.Windows.Forms.Label();
      this.cmbInnerNoteType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
      this.cmbVAlignType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
      this.fontNoteEditor = new QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor();
      this.lblInnerNotePrefix = new System.Windows.Forms.Label();
      this.tbInnerNotePrefix = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.SuspendLayout();
      // 
      // chkAlignText
      // 
      this.chkAlignText.AutoSize = true;
      // 
      // 
      // 
      this.chkAlignText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkAlignText.FocusCuesEnabled = false;
      this.chkAlignText.IsControlInvalid = false;
      this.chkAlignText.Location = new System.Drawing.Point(0, 224);
      this.langRes1.SetLRSable(this.chkAlignText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkAlignText.Name = "chkAlignText";
      this.chkAlignText.Size = new System.Drawing.Size(68, 15);
      this.chkAlignText.TabIndex = 8;
      this.chkAlignText.Text = "Align text";
      this.chkAlignText.CheckedChanged += new System.EventHandler(this.chkAlignText_CheckedChanged);
      // 
      // chkDefaults
      // 
      this.chkDefaults.AutoSize = true;
      // 
      // 
      // 
      this.chkDefaults.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkDefaults.Checked = true;
      this.chkDefaults.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkDefaults.CheckValue = "Y";
      this.chkDefaults.FocusCuesEnabled = false;
      this.chkDefaults.IsControlInvalid = false;
      this.chkDefaults.Location = new System.Drawing.Point(0, 8);
      this.langRes1.SetLRSable(this.chkDefaults, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkDefaults.Name = "chkDefaults";
      this.chkDefaults.Size = new System.Drawing.Size(63, 15);
      this.chkDefaults.TabIndex = 7;
      this.chkDefaults.Text = "Defaults";
      this.chkDefaults.CheckedChanged += new System.EventHandler(this.chkDefaults_CheckedChanged);
      // 
      // chkShowUnits
      // 
      this.chkShowUnits.AutoSize = true;
      // 
      // 
      // 
      this.chkShowUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkShowUnits.Checked = true;
      this.chkShowUnits.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowUnits.CheckValue = "Y";
      this.chkShowUnits.FocusCuesEnabled = false;
      this.chkShowUnits.IsControlInvalid = false;
      this.chkShowUnits.Location = new System.Drawing.Point(0, 204);
      this.langRes1.SetLRSable(this.chkShowUnits, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkShowUnits.Name = "chkShowUnits";
      this.chkShowUnits.Size = new System.Drawing.Size(76, 15);
      this.chkShowUnits.TabIndex = 9;
      this.chkShowUnits.Text = "Show units";
      this.chkShowUnits.CheckedChanged += new System.EventHandler(this.chkShowUnits_CheckedChanged);
      // 
      // cmbNoteType
      // 
      this.cmbNoteType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbNoteType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbNoteType.FormattingEnabled = true;
      this.cmbNoteType.IsControlInvalid = false;
      this.cmbNoteType.ItemHeight = 15;
      this.cmbNoteType.Location = new System.Drawing.Point(0, 48);
      this.langRes1.SetLRSable(this.cmbNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbNoteType.Name = "cmbNoteType";
      this.cmbNoteType.ReadOnly = false;
      this.cmbNoteType.Size = new System.Drawing.Size(216, 21);
      this.cmbNoteType.TabIndex = 10;
      this.cmbNoteType.SelectedIndexChanged += new System.EventHandler(this.cmbNoteType_SelectedIndexChanged);
      // 
      // lblNoteType
      // 
      this.lblNoteType.AutoSize = true;
      this.lblNoteType.Location = new System.Drawing.Point(16, 32);
      this.langRes1.SetLRSable(this.lblNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblNoteType.Name = "lblNoteType";
      this.lblNoteType.Size = new System.Drawing.Size(56, 13);
      this.lblNoteType.TabIndex = 11;
      this.lblNoteType.Text = "Note type:";
      // 
      // lblNoteFont
      // 
      this.lblNoteFont.AutoSize = true;
      this.lblNoteFont.Location = new System.Drawing.Point(16, 76);
      this.langRes1.SetLRSable(this.lblNoteFont, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblNoteFont.Name = "lblNoteFont";
      this.lblNoteFont.Size = new System.Drawing.Size(54, 13);
      this.lblNoteFont.TabIndex = 12;
      this.lblNoteFont.Text = "Note font:";
      // 
      // chkShowNote
      // 
      this.chkShowNote.AutoSize = true;
      // 
      // 
      // 
      this.chkShowNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkShowNote.Checked = true;
      this.chkShowNote.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowNote.CheckValue = "Y";
      this.chkShowNote.FocusCuesEnabled = false;
      this.chkShowNote.IsControlInvalid = false;
      this.chkShowNote.Location = new System.Drawing.Point(0, 244);
      this.langRes1.SetLRSable(this.chkShowNote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkShowNote.Name = "chkShowNote";
      this.chkShowNote.Size = new System.Drawing.Size(74, 15);
      this.chkShowNote.TabIndex = 14;
      this.chkShowNote.Text = "Show note";
      this.chkShowNote.CheckedChanged += new System.EventHandler(this.chkShowNote_CheckedChanged);
      // 
      // chkShowInnerNote
      // 
      this.chkShowInnerNote.AutoSize = true;
      // 
      // 
      // 
      this.chkShowInnerNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkShowInnerNote.FocusCuesEnabled = false;
      this.chkShowInnerNote.IsControlInvalid = false;
      this.chkShowInnerNote.Location = new System.Drawing.Point(0, 264);
      this.langRes1.SetLRSable(this.chkShowInnerNote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkShowInnerNote.Name = "chkShowInnerNote";
      this.chkShowInnerNote.Size = new System.Drawing.Size(102, 15);
      this.chkShowInnerNote.TabIndex = 13;
      this.chkShowInnerNote.Text = "Show inner note";
      this.chkShowInnerNote.CheckedChanged += new System.EventHandler(this.chkShowInnerNote_CheckedChanged);
      // 
      // langRes1
      // 
      this.langRes1.ControlClass = "PinNoteEditor";
      this.langRes1.Namespace = "Controls";
      this.langRes1.Parent = this;
      // 
      // AlignOffsetText
      // 
      this.AlignOffsetText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.AlignOffsetText.EnterSelectsNextControl = true;
      this.AlignOffsetText.ForeColor = System.Drawing.Color.Black;
      this.AlignOffsetText.IsControlInvalid = false;
      this.AlignOffsetText.Location = new System.Drawing.Point(18, 416);
      this.langRes1.SetLRSable(this.AlignOffsetText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.AlignOffsetText.MultiLine = false;
      this.AlignOffsetText.Name = "AlignOffsetText";
      this.AlignOffsetText.ReadOnly = false;
      this.AlignOffsetText.Size = new System.Drawing.Size(198, 20);
      this.AlignOffsetText.TabIndex = 3;
      this.AlignOffsetText.Tag = "@nolrs";
      this.AlignOffsetText.Type = QUADATO.Harness.Common.UNIT_CLASS.STRING;
      this.AlignOffsetText.ValueChanged += new System.EventHandler(this.AlignOffsetText_ValueChanged);
      // 
      // lbVAlignOffset
      // 
      this.lbVAlignOffset.AutoSize = true;
      this.lbVAlignOffset.Location = new System.Drawing.Point(18, 400);
      this.langRes1.SetLRSable(this.lbVAlignOffset, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lbVAlignOffset.Name = "lbVAlignOffset";
      this.lbVAlignOffset.Size = new System.Drawing.Size(38, 13);
      this.lbVAlignOffset.TabIndex = 13;
      this.lbVAlignOffset.Text = "Offset:";
      // 
      // lbVAlign
      // 
      this.lbVAlign.AutoSize = true;
      this.lbVAlign.Location = new System.Drawing.Point(18, 360);
      this.langRes1.SetLRSable(this.lbVAlign, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lbVAlign.Name = "lbVAlign";
      this.lbVAlign.Size = new System.Drawing.Size(58, 13);
      this.lbVAlign.TabIndex = 13;
      this.lbVAlign.Text = "Note align:";
      // 
      // lblInnerNoteType
      // 
      this.lblInnerNoteType.AutoSize = true;
      this.lblInnerNoteType.Location = new System.Drawing.Point(18, 282);
      this.langRes1.SetLRSable(this.lblInnerNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblInnerNoteType.Name = "lblInnerNoteType";
      this.lblInnerNoteType.Size = new System.Drawing.Size(81, 13);
      this.lblInnerNoteType.TabIndex = 16;
      this.lblInnerNoteType.Text = "Inner note type:";
      // 
      // cmbInnerNoteType
      // 
      this.cmbInnerNoteType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbInnerNoteType.DisplayMember = "Text";
      this.cmbInnerNoteType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbInnerNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbInnerNoteType.FormattingEnabled = true;
      this.cmbInnerNoteType.IsControlInvalid = false;
      this.cmbInnerNoteType.ItemHeight = 14;
      this.cmbInnerNoteType.Location = new System.Drawing.Point(18, 298);
      this.langRes1.SetLRSable(this.cmbInnerNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbInnerNoteType.Name = "cmbInnerNoteType";
      this.cmbInnerNoteType.ReadOnly = false;
      this.cmbInnerNoteType.Size = new System.Drawing.Size(198, 20);
      this.cmbInnerNoteType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cmbInnerNoteType.TabIndex = 15;
      this.cmbInnerNoteType.SelectedIndexChanged += new System.EventHandler(this.cmbInnerNoteType_SelectedIndexChanged);
      // 
      // cmbVAlignType
      // 
      this.cmbVAlignType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbVAlignType.DisplayMember = "Text";
      this.cmbVAlignType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbVAlignType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbVAlignType.FormattingEnabled = true;
      this.cmbVAlignType.IsControlInvalid = false;
      this.cmbVAlignType.ItemHeight = 14;
      this.cmbVAlignType.Location = new System.Drawing.Point(18, 376);
      this.langRes1.SetLRSable(this.cmbVAlignType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
      this.cmbVAlignType.Name = "cmbVAlignType";
      this.cmbVAlignType.ReadOnly = false;
      this.cmbVAlignType.Size = new System.Drawing.Size(198, 20);
      this.cmbVAlignType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cmbVAlignType.TabIndex = 4;
      this.cmbVAlignType.SelectedValueChanged += new System.EventHandler(this.cmbVAlignType_SelectedValueChanged);
      // 
      // fontNoteEditor
      // 
      this.fontNoteEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.fontNoteEditor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.fontNoteEditor.Location = new System.Drawing.Point(0, 92);
      this.langRes1.SetLRSable(this.fontNoteEditor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.fontNoteEditor.Name = "fontNoteEditor";
      this.fontNoteEditor.ReadOnly = false;
      this.fontNoteEditor.Size = new System.Drawing.Size(216, 108);
      this.fontNoteEditor.TabIndex = 0;
      this.fontNoteEditor.ValueChanged += new System.EventHandler(this.fontNoteEditor_ValueChanged);
      // 
      // lblInnerNotePrefix
      // 
      this.lblInnerNotePrefix.AutoSize = true;
      this.lblInnerNotePrefix.Location = new System.Drawing.Point(18, 321);
      this.langRes1.SetLRSable(this.lblInnerNotePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblInnerNotePrefix.Name = "lblInnerNotePrefix";
      this.lblInnerNotePrefix.Size = new System.Drawing.Size(86, 13);
      this.lblInnerNotePrefix.TabIndex = 18;
      this.lblInnerNotePrefix.Text = "Inner note prefix:";
      // 
      // tbInnerNotePrefix
      // 
      this.tbInnerNotePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInnerNotePrefix.EnterSelectsNextControl = true;
      this.tbInnerNotePrefix.ForeColor = System.Drawing.Color.Black;
      this.tbInnerNotePrefix.IsControlInvalid = false;
      this.tbInnerNotePrefix.Location = new System.Drawing.Point(18, 337);
      this.langRes1.SetLRSable(this.tbInnerNotePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.tbInnerNotePrefix.MultiLine = false;
      this.tbInnerNotePrefix.Name = "tbInnerNotePrefix";
      this.tbInnerNotePrefix.ReadOnly = false;
      this.tbInnerNotePrefix.Size = new System.Drawing.Size(198, 20);
      this.tbInnerNotePrefix.TabIndex = 17;
      this.tbInnerNotePrefix.Tag = "@nolrs";
      this.tbInnerNotePrefix.ValueChanged += new System.EventHandler(this.tbInnerNotePrefix_ValueChanged);
      // 
      // PinNoteEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblInnerNotePrefix);
      this.Controls.Add(this.tbInnerNotePrefix);
      this.Controls.Add(this.lblInnerNoteType);
      this.Controls.Add(this.cmbInnerNoteType);
      this.Controls.Add(this.lbVAlign);
      this.Controls.Add(this.lbVAlignOffset);
      this.Controls.Add(this.cmbVAlignType);
      this.Controls.Add(this.AlignOffsetText);
      this.Controls.Add(this.chkShowNote);
      this.Controls.Add(this.chkShowInnerNote);
      this.Controls.Add(this.lblNoteFont);
      this.Controls.Add(this.lblNoteType);
      this.Controls.Add(this.cmbNoteType);
      this.Controls.Add(this.chkShowUnits);
      this.Controls.Add(this.chkAlignText);
      this.Controls.Add(this.chkDefaults);
      this.Controls.Add(this.fontNoteEditor);
      this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.Name = "PinNoteEditor";
      this.Size = new System.Drawing.Size(229, 444);
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
