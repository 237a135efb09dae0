#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

#endregion

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class FanEditor : UserControl, IPropertyBarControlCMD
    {
        #region IPropertyBarControlBase Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            bool 
                allFanIn = true,
                sameWireSpans = true,
                sameWireSpacing = true,
                sameDirection = true,
                sameNoteType = true,
                sameInnerNoteType = true,
                sameInnerNotePrefix = true,
                sameShowUnits = true,
                sameAlignText = true,
                sameShowNotes = true,
                sameShowInners = true;
            // Suppresses ValueChanged while the controls are loaded from the selection, so filling
            // them is not reported as a user edit. It must be cleared again before the
            // OnFanChanged call at the end.
            _killEvents = true;

            foreach (var val in vals)
            {
                // One item that is not a fan point disables the whole editor. The early return
                // leaves _killEvents set to true, so later handlers stay silent until the next
                // SetValue.
                if (!(val is IFanPoint))
                {
                    Enabled = false;
                    return;
                }
            }

            // An empty selection loads nothing, but _killEvents is still reset and OnFanChanged
            // still runs afterwards.
            if (vals.Length > 0)
            {
                Enabled = true;
                _multiSelect = false;
                FanSupport FanSupp;
                FanSupp = ((IFanPoint)vals[0]).FanSupp;
                _wireCnt = FanSupp.WireCnt;
                
                var fp = vals[0] as IFanPoint;
                var align = fp.FanSupp.VAlign;
                // When a point has no stored offset, it shows 0 in the default short-distance
                // unit.
                var AlignOffset = fp.FanSupp.VAlignOffset ?? new ValueHolder(0d, Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                // These four are first disabled and then re-enabled further down from the loaded
                // check states.
                lbVAlign.Enabled = lbVAlignOffset.Enabled = cmbVAlignType.Enabled = AlignOffsetText.Enabled = false;
                if (vals.Length > 1)
                {
                    _multiSelect = true;
                    for (var i = 1; i < vals.Length; i++)
                    {
                        FanSupport val;
                        val = ((IFanPoint)vals[i]).FanSupp;
                        if (val.FanInMode != FanSupp.FanInMode)
                            allFanIn = false;
                        if (val.Span != FanSupp.Span)
                            sameWireSpans = false;
                        if (val.Spacing != FanSupp.Spacing)
                            sameWireSpacing = false;
                        if (val.Direction != FanSupp.Direction)
                            sameDirection = false;
                        if (val.NoteType != FanSupp.NoteType)
                            sameNoteType = false;
                        if(val.InnerNoteType != FanSupp.InnerNoteType)
                            sameInnerNoteType = false;
                        if (val.InnerNotePrefix != FanSupp.InnerNotePrefix)
                            sameInnerNotePrefix = false;
                        if (val.ShowUnits != FanSupp.ShowUnits)
                            sameShowUnits = false;
                        if (val.AlignText != FanSupp.AlignText)
                            sameAlignText = false;
                        if (val.ShowNotes != FanSupp.ShowNotes)
                            sameShowNotes = false;
                        if (val.ShowInners != FanSupp.ShowInners)
                            sameShowInners = false;

                    }
                }
                // Mixed fan modes leave both radio buttons unchecked. PrepareCommand reads that as
                // Indeterminate.
                rdbFanIn.Checked = allFanIn ? FanSupp.FanInMode : false;
                rdbFanOut.Checked = allFanIn ? !FanSupp.FanInMode : false;
                SetControls();

                var p = new PropDef(UNIT_CLASS.LENGTH, "WireSpan", PROP_TYPE.DATA);
                // Property(p, true) builds an empty value, which marks a field that differs across
                // the selection. PrepareCommand turns an empty string into null for that field.
                peWireSpan.Property = sameWireSpans ? new Property(p, FanSupp.SpanVH) : new Property(p, true);
                
                p = new PropDef(UNIT_CLASS.LENGTH, "WireSpacing",PROP_TYPE.DATA);
                peWireSpacing.Property = sameWireSpacing ? new Property(p, FanSupp.SpacingVH) : new Property(p, true);
               
                p = new PropDef(UNIT_CLASS.LENGTH, "WireDirection", PROP_TYPE.DATA);
                peDirection.Property = sameDirection ? new Property(p, FanSupp.DirectionVH) : new Property(p, true);
                
                var sId = -1;
                cmbNoteType.Items.Clear();
                foreach (FanOutPinNote item in Enum.GetValues(typeof(FanOutPinNote)))
                {
                    // SignalTypeAndWireName is never offered in the list. It is also the value
                    // PrepareCommand sends when nothing is selected, so it serves as the no-choice
                    // value.
                    if (item != FanOutPinNote.SignalTypeAndWireName)
                    {
                        var nti = new NoteTypeItem(item);
                        cmbNoteType.Items.Add(nti);
                        if (sameNoteType &&  FanSupp.NoteType == item)
                            sId = cmbNoteType.Items.Count-1;
                    }
                }
                // With mixed note types the index is -1, leaving the combo blank.
                cmbNoteType.SelectedIndex = sameNoteType ? sId : -1;

                sId = -1;
                cmbInnerNoteType.Items.Clear();
                foreach (FanOutInnerPinNote item in Enum.GetValues(typeof(FanOutInnerPinNote)))
                {
                    InnerNoteTypeItem nti = new InnerNoteTypeItem(item);       
                    cmbInnerNoteType.Items.Add(nti);
                    if (sameInnerNoteType && FanSupp.InnerNoteType == item)
                        sId = cmbInnerNoteType.Items.Count - 1;
                    
                } 
                cmbInnerNoteType.SelectedIndex = sameInnerNoteType ? sId : -1;
              
                p = new PropDef(UNIT_CLASS.STRING, "PlaceHolder", PROP_TYPE.DATA);
                tbInnerNotePrefix.Property = sameInnerNotePrefix ? new Property(p, new ValueHolder(FanSupp.InnerNotePrefix)) : new Property(p, true);

                chkUnits.CheckState = sameShowUnits ? (FanSupp.ShowUnits ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                chkAlignText.CheckState = sameAlignText ? (FanSupp.AlignText ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                chkShowNote.CheckState = sameShowNotes ? (FanSupp.ShowNotes ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                // Unlike the other check boxes, a mixed ShowInners loads as Unchecked, not
                // Indeterminate, so the command gets a definite false for it.
                chkShowInnerNote.CheckState = sameShowInners ? (FanSupp.ShowInners ? CheckState.Checked : CheckState.Unchecked) : CheckState.Unchecked;

                p = new PropDef(UNIT_CLASS.LENGTH, "PlaceHolder", PROP_TYPE.DATA);
                // With a multi-selection, alignment is not loaded, and the empty offset makes
                // PrepareCommand pass null.
                if (vals.Length > 1)
                {
                    cmbVAlignType.Enabled = AlignOffsetText.Enabled = false;
                    cmbVAlignType.Text = string.Empty;
                    AlignOffsetText.Property = new Property(p, true);
                }
                else
                {
                    cmbVAlignType.SetValue(new object[] { align }, new object[] { this });
                    AlignOffsetText.Property = new Property(p, AlignOffset);
                }
                bool bActiveNode = chkShowNote.Checked || chkShowInnerNote.Checked;
                lbVAlign.Enabled = 
                    lbVAlignOffset.Enabled = 
                       cmbVAlignType.Enabled = 
                           AlignOffsetText.Enabled =
                            chkShowInnerNote.Checked && chkAlignText.Checked && bActiveNode;

                lblInnerNoteType.Enabled = cmbInnerNoteType.Enabled = chkShowInnerNote.Checked && rdbFanOut.Checked;
                lblInnerNotePrefix.Enabled = tbInnerNotePrefix.Enabled = chkShowInnerNote.Checked && rdbFanOut.Checked;
            }
            _killEvents = false;
            OnFanChanged();
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            // Enabled can only be lowered through this setter. Setting ReadOnly to false never
            // re-enables an editor that was disabled.
            set { Enabled = Enabled && !value; }
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var lst = new List<IFanPoint>();
            if (changedobj != null)
            {
                // Checked means fan in, Unchecked means fan out, and Indeterminate means mixed and
                // left unchanged.
                var fanIn = rdbFanIn.Checked || rdbFanOut.Checked ? (rdbFanIn.Checked ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                var span = peWireSpan.Property.ValueHolder.StrVal != "" ? peWireSpan.Property.ValueHolder.Clone() : null;
                var dir = peDirection.Property.ValueHolder.StrVal != "" ? peDirection.Property.ValueHolder.Clone() : null;
                var spacing = peWireSpacing.Property.ValueHolder.StrVal != "" ? peWireSpacing.Property.ValueHolder.Clone() : null;
                // With no selection this falls back to SignalTypeAndWireName, which the list
                // itself never holds.
                var note = (cmbNoteType.SelectedIndex != -1) ? ((NoteTypeItem)cmbNoteType.SelectedItem).NoteType : FanOutPinNote.SignalTypeAndWireName;
                
                var innerNote = (cmbInnerNoteType.SelectedIndex != -1) ? ((InnerNoteTypeItem)cmbInnerNoteType.SelectedItem).InnerNoteType : FanOutInnerPinNote.SignalType;
                var innerNotePrefix = tbInnerNotePrefix.Property.ValueString();

                var units = chkUnits.CheckState;
                var align = chkAlignText.CheckState;
                var note_active = chkShowNote.CheckState;
                var innerNote_active = chkShowInnerNote.CheckState;

                VAlignEnum valign_type = GetVAlign();
                var valign_offset = AlignOffsetText.Property.ValueHolder.StrVal != "" ? AlignOffsetText.Property.ValueHolder.Clone() : null;              

                foreach (var obj in changedobj)
                    lst.Add((IFanPoint)obj);
                

                // The organizer is taken from the first point only, so every changed object is
                // expected to be an IFanPoint under that same board. The casts throw otherwise,
                // and an empty sequence fails at lst[0].
                return new CmdN2DChangeFanSupport((FlexNailboard)(object)((IOccurrence)lst[0]).ParentOrganizer, lst, 
                                                       fanIn, span, dir, spacing, note, innerNote, innerNotePrefix, units, align, note_active, innerNote_active,
                                                       valign_type, valign_offset);
            }
            // Null when there are no changed objects, so no command is built.
            return null;
        }

        #endregion

        private bool _multiSelect;
        private int _wireCnt;
        bool _killEvents;

       /// <summary>
       /// Returns UserDefined when no note is shown, when the combo is blank (as in a
       /// multi-selection), or when nothing is selected.
       /// </summary>
       private VAlignEnum GetVAlign()
               { 
                   if(!chkShowNote.Checked && !chkShowInnerNote.Checked)
                       return VAlignEnum.UserDefined;

                   if (string.IsNullOrEmpty(cmbVAlignType.Text)) 
                       return VAlignEnum.UserDefined;

                   var align = (EnumcmbInfo)cmbVAlignType.SelectedItem;

                   if (align != null)
                       return(VAlignEnum)align.val;

                   return VAlignEnum.UserDefined;
               }

        private void rdbFanIn_CheckedChanged(object sender, EventArgs e)
        {
            if (!_killEvents && rdbFanIn.Checked)
            {
                // Switching to fan in resets the inner-note type to the first entry and clears the
                // prefix.
                cmbInnerNoteType.SelectedIndex = 0;
                tbInnerNotePrefix.Text = "";
                SetControls();
                OnFanChanged();
            }
        }

        private void rdbFanOut_CheckedChanged(object sender, EventArgs e)
        {
            if (!_killEvents && rdbFanOut.Checked)
            {
                SetControls();
                OnFanChanged();
            }
        }

        private void peWireSpan_ValueChanged(object sender, EventArgs e)
        {
            if (!_multiSelect)
            {
                // Single selection only: spacing follows span as span / (wires - 1), so span 30
                // over 4 wires gives spacing 10. With one wire or none there is no gap, so spacing
                // is set to 0 instead of dividing by zero.
                peWireSpacing.Property.ValueHolder.NumVal = _wireCnt > 1 ? peWireSpan.Property.ValueHolder.NumVal/(_wireCnt - 1) : 0;
                // We are 'faking' ... so we need to set string or it will show old val
                peWireSpacing.Property.SetUpStrVal();
            }
            else
                peWireSpacing.Property = new Property(new PropDef(UNIT_CLASS.LENGTH, "WireSpacing", PROP_TYPE.DATA), true);    //Empty

            // The editor has to be told to redraw because the holder was changed directly rather
            // than through a new Property.
            peWireSpacing.UpdateValue();
            // Span and spacing only take effect in fan-out mode, so a change made while fan-in is
            // selected raises no ValueChanged.
            if (rdbFanOut.Checked)
                OnFanChanged();
        }

        private void peWireSpacing_ValueChanged(object sender, EventArgs e)
        {
            if (!_multiSelect)
            {
                // Inverse of the span handler: span = spacing * (wires - 1), so spacing 10 over 4
                // wires gives span 30. With one wire the span becomes 0, and with zero wires it
                // comes out negative.
                peWireSpan.Property.ValueHolder.NumVal = peWireSpacing.Property.ValueHolder.NumVal*(_wireCnt - 1);
                // We are 'faking' ... so we need to set string or it will show old val
                peWireSpan.Property.SetUpStrVal();
            }
            else
                peWireSpan.Property = new Property(new PropDef(UNIT_CLASS.LENGTH, "WireSpan", PROP_TYPE.DATA), true);

            peWireSpan.UpdateValue();    
            if (rdbFanOut.Checked)
                OnFanChanged();
        }

        private void peDirection_ValueChanged(object sender, EventArgs e)
        {            
            OnFanChanged();

        }

        private void cmbNoteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void cmbInnerNoteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void tbInnerNotePrefix_ValueChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void chkUnits_CheckedChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void chkAlignText_CheckedChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void chkShowNote_CheckedChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void chkShowInnerNote_CheckedChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void cmbVAlignType_SelectedValueChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void AlignOffsetText_ValueChanged(object sender, EventArgs e)
        {
            OnFanChanged();
        }

        private void SetControls()
        {
            // The whole fan-out group follows the Fan Out radio button, so a mixed selection with
            // neither checked disables it.
            grbFanOutOptions.Enabled = rdbFanOut.Checked;
        }

        private void OnFanChanged()
        {
            bool bActiveNode = chkShowNote.Checked || chkShowInnerNote.Checked;
            VAlignEnum eVAlign = GetVAlign();

            lbVAlign.Enabled = cmbVAlignType.Enabled = chkShowInnerNote.Checked && chkAlignText.Checked && bActiveNode;
            // The offset can only be edited for alignments that push the text; NoPush and
            // UserDefined leave it disabled.
            lbVAlignOffset.Enabled = AlignOffsetText.Enabled = chkShowInnerNote.Checked && chkAlignText.Checked && bActiveNode && eVAlign != VAlignEnum.NoPush && eVAlign != VAlignEnum.UserDefined;
            lblInnerNoteType.Enabled = cmbInnerNoteType.Enabled = chkShowInnerNote.Checked && rdbFanOut.Checked;
            lblInnerNotePrefix.Enabled = tbInnerNotePrefix.Enabled = chkShowInnerNote.Checked && rdbFanOut.Checked;

            if (!_killEvents && ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        } 

        public FanEditor()
        {
            InitializeComponent();
            SetControls();
            if(!DesignMode)
            {
                cmbVAlignType.Items.Clear();
                // UserDefined is passed so the combo leaves it out of the listed choices. It is
                // skipped in design mode.
                cmbVAlignType.SetEnum(typeof(VAlignEnum), new object[] { VAlignEnum.UserDefined });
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
            this.components = new System.ComponentModel.Container();
            this.rdbFanIn = new System.Windows.Forms.RadioButton();
            this.rdbFanOut = new System.Windows.Forms.RadioButton();
            this.grbFanOutOptions = new System.Windows.Forms.GroupBox();
            this.cmbNoteType = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.lblNoteType = new System.Windows.Forms.Label();
            this.lblWireSpacing = new System.Windows.Forms.Label();
            this.lblWireSpan = new System.Windows.Forms.Label();
            this.peWireSpacing = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.peWireSpan = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.lblDirection = new System.Windows.Forms.Label();
            this.peDirection = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.chkUnits = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.chkAlignText = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkShowNote = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkShowInnerNote = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.lbVAlign = new System.Windows.Forms.Label();
            this.lbVAlignOffset = new System.Windows.Forms.Label();
            this.cmbVAlignType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
            this.AlignOffsetText = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.lblInnerNoteType = new System.Windows.Forms.Label();
            this.cmbInnerNoteType = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
            this.lblInnerNotePrefix = new System.Windows.Forms.Label();
            this.tbInnerNotePrefix = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.grbFanOutOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbFanIn
            // 
            this.rdbFanIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbFanIn.AutoSize = true;
            this.rdbFanIn.Checked = true;
            this.rdbFanIn.Location = new System.Drawing.Point(12, 4);
            this.langRes1.SetLRSable(this.rdbFanIn, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbFanIn.Name = "rdbFanIn";
            this.rdbFanIn.Size = new System.Drawing.Size(55, 17);
            this.rdbFanIn.TabIndex = 0;
            this.rdbFanIn.TabStop = true;
            this.rdbFanIn.Text = "Fan In";
            this.rdbFanIn.UseVisualStyleBackColor = true;
            this.rdbFanIn.CheckedChanged += new System.EventHandler(this.rdbFanIn_CheckedChanged);
            // 
            // rdbFanOut
            // 
            this.rdbFanOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbFanOut.AutoSize = true;
            this.rdbFanOut.Location = new System.Drawing.Point(12, 20);
            this.langRes1.SetLRSable(this.rdbFanOut, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rdbFanOut.Name = "rdbFanOut";
            this.rdbFanOut.Size = new System.Drawing.Size(63, 17);
            this.rdbFanOut.TabIndex = 1;
            this.rdbFanOut.Text = "Fan Out";
            this.rdbFanOut.UseVisualStyleBackColor = true;
            this.rdbFanOut.CheckedChanged += new System.EventHandler(this.rdbFanOut_CheckedChanged);
            // 
            // grbFanOutOptions
            // 
            this.grbFanOutOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.grbFanOutOptions.Controls.Add(this.cmbNoteType);
            this.grbFanOutOptions.Controls.Add(this.lblNoteType);
            this.grbFanOutOptions.Controls.Add(this.lblWireSpacing);
            this.grbFanOutOptions.Controls.Add(this.lblWireSpan);
            this.grbFanOutOptions.Controls.Add(this.peWireSpacing);
            this.grbFanOutOptions.Controls.Add(this.peWireSpan);
            this.grbFanOutOptions.Location = new System.Drawing.Point(4, 40);
            this.langRes1.SetLRSable(this.grbFanOutOptions, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grbFanOutOptions.Name = "grbFanOutOptions";
            this.grbFanOutOptions.Size = new System.Drawing.Size(197, 140);
            this.grbFanOutOptions.TabIndex = 2;
            this.grbFanOutOptions.TabStop = false;
            this.grbFanOutOptions.Text = "Fan Out options";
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
            this.cmbNoteType.Location = new System.Drawing.Point(8, 112);
            this.langRes1.SetLRSable(this.cmbNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cmbNoteType.Name = "cmbNoteType";
            this.cmbNoteType.Size = new System.Drawing.Size(179, 21);
            this.cmbNoteType.TabIndex = 5;
            this.cmbNoteType.SelectedIndexChanged += new System.EventHandler(this.cmbNoteType_SelectedIndexChanged);
            // 
            // lblNoteType
            // 
            this.lblNoteType.AutoSize = true;
            this.lblNoteType.Location = new System.Drawing.Point(16, 96);
            this.langRes1.SetLRSable(this.lblNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblNoteType.Name = "lblNoteType";
            this.lblNoteType.Size = new System.Drawing.Size(56, 13);
            this.lblNoteType.TabIndex = 4;
            this.lblNoteType.Text = "Note type:";
            // 
            // lblWireSpacing
            // 
            this.lblWireSpacing.AutoSize = true;
            this.lblWireSpacing.Location = new System.Drawing.Point(16, 56);
            this.langRes1.SetLRSable(this.lblWireSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblWireSpacing.Name = "lblWireSpacing";
            this.lblWireSpacing.Size = new System.Drawing.Size(72, 13);
            this.lblWireSpacing.TabIndex = 2;
            this.lblWireSpacing.Text = "Wire spacing:";
            // 
            // lblWireSpan
            // 
            this.lblWireSpan.AutoSize = true;
            this.lblWireSpan.Location = new System.Drawing.Point(16, 16);
            this.langRes1.SetLRSable(this.lblWireSpan, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblWireSpan.Name = "lblWireSpan";
            this.lblWireSpan.Size = new System.Drawing.Size(58, 13);
            this.lblWireSpan.TabIndex = 0;
            this.lblWireSpan.Text = "Wire span:";
            // 
            // peWireSpacing
            // 
            this.peWireSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peWireSpacing.ForeColor = System.Drawing.Color.Black;
            this.peWireSpacing.IsControlInvalid = false;
            this.peWireSpacing.Location = new System.Drawing.Point(8, 72);
            this.langRes1.SetLRSable(this.peWireSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peWireSpacing.MultiLine = false;
            this.peWireSpacing.Name = "peWireSpacing";
            this.peWireSpacing.ReadOnly = false;
            this.peWireSpacing.Size = new System.Drawing.Size(179, 20);
            this.peWireSpacing.TabIndex = 3;
            this.peWireSpacing.Tag = "@nolrs";
            this.peWireSpacing.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peWireSpacing.ValueChanged += new EventHandler(this.peWireSpacing_ValueChanged);
            // 
            // peWireSpan
            // 
            this.peWireSpan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peWireSpan.ForeColor = System.Drawing.Color.Black;
            this.peWireSpan.IsControlInvalid = false;
            this.peWireSpan.Location = new System.Drawing.Point(8, 32);
            this.langRes1.SetLRSable(this.peWireSpan, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peWireSpan.MultiLine = false;
            this.peWireSpan.Name = "peWireSpan";
            this.peWireSpan.ReadOnly = false;
            this.peWireSpan.Size = new System.Drawing.Size(179, 20);
            this.peWireSpan.TabIndex = 1;
            this.peWireSpan.Tag = "@nolrs";
            this.peWireSpan.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peWireSpan.ValueChanged += new System.EventHandler(this.peWireSpan_ValueChanged);
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(20, 180);
            this.langRes1.SetLRSable(this.lblDirection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(52, 13);
            this.lblDirection.TabIndex = 3;
            this.lblDirection.Text = "Direction:";
            // 
            // peDirection
            // 
            this.peDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peDirection.ForeColor = System.Drawing.Color.Black;
            this.peDirection.IsControlInvalid = false;
            this.peDirection.Location = new System.Drawing.Point(12, 196);
            this.langRes1.SetLRSable(this.peDirection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peDirection.MultiLine = false;
            this.peDirection.Name = "peDirection";
            this.peDirection.ReadOnly = false;
            this.peDirection.Size = new System.Drawing.Size(179, 20);
            this.peDirection.TabIndex = 4;
            this.peDirection.Tag = "@nolrs";
            this.peDirection.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peDirection.ValueChanged += new System.EventHandler(this.peDirection_ValueChanged);
            // 
            // chkUnits
            // 
            this.chkUnits.AutoSize = true;
            // 
            // 
            // 
            this.chkUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUnits.Checked = true;
            this.chkUnits.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnits.CheckValue = "Y";
            this.chkUnits.FocusCuesEnabled = false;
            this.chkUnits.IsControlInvalid = false;
            this.chkUnits.Location = new System.Drawing.Point(12, 222);
            this.langRes1.SetLRSable(this.chkUnits, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkUnits.Name = "chkUnits";
            this.chkUnits.Size = new System.Drawing.Size(76, 15);
            this.chkUnits.TabIndex = 5;
            this.chkUnits.Text = "Show units";
            this.chkUnits.CheckedChanged += new System.EventHandler(this.chkUnits_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "FanEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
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
            this.chkAlignText.Location = new System.Drawing.Point(12, 240);
            this.langRes1.SetLRSable(this.chkAlignText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkAlignText.Name = "chkAlignText";
            this.chkAlignText.Size = new System.Drawing.Size(68, 15);
            this.chkAlignText.TabIndex = 6;
            this.chkAlignText.Text = "Align text";
            this.chkAlignText.CheckedChanged += new System.EventHandler(this.chkAlignText_CheckedChanged);
            // 
            // chkShowNote
            // 
            this.chkShowNote.AutoSize = true;
            // 
            // 
            // 
            this.chkShowNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowNote.FocusCuesEnabled = false;
            this.chkShowNote.IsControlInvalid = false;
            this.chkShowNote.Location = new System.Drawing.Point(12, 260);
            this.langRes1.SetLRSable(this.chkShowNote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkShowNote.Name = "chkShowNote";
            this.chkShowNote.Size = new System.Drawing.Size(63, 15);
            this.chkShowNote.TabIndex = 6;
            this.chkShowNote.Text = "Pin note";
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
            this.chkShowInnerNote.Location = new System.Drawing.Point(12, 280);
            this.langRes1.SetLRSable(this.chkShowInnerNote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkShowInnerNote.Name = "chkShowInnerNote";
            this.chkShowInnerNote.Size = new System.Drawing.Size(91, 15);
            this.chkShowInnerNote.TabIndex = 6;
            this.chkShowInnerNote.Text = "Inner Pin note";
            this.chkShowInnerNote.CheckedChanged += new System.EventHandler(this.chkShowInnerNote_CheckedChanged);
            // 
            // lbVAlign
            // 
            this.lbVAlign.AutoSize = true;
            this.lbVAlign.Location = new System.Drawing.Point(27, 376);
            this.langRes1.SetLRSable(this.lbVAlign, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lbVAlign.Name = "lbVAlign";
            this.lbVAlign.Size = new System.Drawing.Size(58, 13);
            this.lbVAlign.TabIndex = 16;
            this.lbVAlign.Text = "Note align:";
            // 
            // lbVAlignOffset
            // 
            this.lbVAlignOffset.AutoSize = true;
            this.lbVAlignOffset.Location = new System.Drawing.Point(27, 416);
            this.langRes1.SetLRSable(this.lbVAlignOffset, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lbVAlignOffset.Name = "lbVAlignOffset";
            this.lbVAlignOffset.Size = new System.Drawing.Size(38, 13);
            this.lbVAlignOffset.TabIndex = 17;
            this.lbVAlignOffset.Text = "Offset:";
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
            this.cmbVAlignType.Location = new System.Drawing.Point(27, 392);
            this.langRes1.SetLRSable(this.cmbVAlignType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cmbVAlignType.Name = "cmbVAlignType";
            this.cmbVAlignType.ReadOnly = false;
            this.cmbVAlignType.Size = new System.Drawing.Size(164, 20);
            this.cmbVAlignType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbVAlignType.TabIndex = 15;
            this.cmbVAlignType.SelectedValueChanged += new System.EventHandler(this.cmbVAlignType_SelectedValueChanged);
            // 
            // AlignOffsetText
            // 
            this.AlignOffsetText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AlignOffsetText.ForeColor = System.Drawing.Color.Black;
            this.AlignOffsetText.IsControlInvalid = false;
            this.AlignOffsetText.Location = new System.Drawing.Point(27, 432);
            this.langRes1.SetLRSable(this.AlignOffsetText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.AlignOffsetText.MultiLine = false;
            this.AlignOffsetText.Name = "AlignOffsetText";
            this.AlignOffsetText.ReadOnly = false;
            this.AlignOffsetText.Size = new System.Drawing.Size(164, 20);
            this.AlignOffsetText.TabIndex = 14;
            this.AlignOffsetText.Tag = "@nolrs";
            this.AlignOffsetText.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.AlignOffsetText.ValueChanged += new System.EventHandler(this.AlignOffsetText_ValueChanged);
            // 
            // lblInnerNoteType
            // 
            this.lblInnerNoteType.AutoSize = true;
            this.lblInnerNoteType.Location = new System.Drawing.Point(27, 298);
            this.langRes1.SetLRSable(this.lblInnerNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblInnerNoteType.Name = "lblInnerNoteType";
            this.lblInnerNoteType.Size = new System.Drawing.Size(81, 13);
            this.lblInnerNoteType.TabIndex = 19;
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
            this.cmbInnerNoteType.Location = new System.Drawing.Point(27, 314);
            this.langRes1.SetLRSable(this.cmbInnerNoteType, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cmbInnerNoteType.Name = "cmbInnerNoteType";
            this.cmbInnerNoteType.ReadOnly = false;
            this.cmbInnerNoteType.Size = new System.Drawing.Size(164, 20);
            this.cmbInnerNoteType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbInnerNoteType.TabIndex = 18;
            this.cmbInnerNoteType.SelectedIndexChanged += new System.EventHandler(this.cmbInnerNoteType_SelectedIndexChanged);
            // 
            // lblInnerNotePrefix
            // 
            this.lblInnerNotePrefix.AutoSize = true;
            this.lblInnerNotePrefix.Location = new System.Drawing.Point(27, 337);
            this.langRes1.SetLRSable(this.lblInnerNotePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblInnerNotePrefix.Name = "lblInnerNotePrefix";
            this.lblInnerNotePrefix.Size = new System.Drawing.Size(86, 13);
            this.lblInnerNotePrefix.TabIndex = 21;
            this.lblInnerNotePrefix.Text = "Inner note prefix:";
            // 
            // tbInnerNotePrefix
            // 
            this.tbInnerNotePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbInnerNotePrefix.ForeColor = System.Drawing.Color.Black;
            this.tbInnerNotePrefix.IsControlInvalid = false;
            this.tbInnerNotePrefix.Location = new System.Drawing.Point(27, 353);
            this.langRes1.SetLRSable(this.tbInnerNotePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tbInnerNotePrefix.MultiLine = false;
            this.tbInnerNotePrefix.Name = "tbInnerNotePrefix";
            this.tbInnerNotePrefix.ReadOnly = false;
            this.tbInnerNotePrefix.Size = new System.Drawing.Size(164, 20);
            this.tbInnerNotePrefix.TabIndex = 20;
            this.tbInnerNotePrefix.Tag = "@nolrs";
            this.tbInnerNotePrefix.Type = QUADATO.Harness.Common.UNIT_CLASS.STRING;
            this.tbInnerNotePrefix.ValueChanged += new System.EventHandler(this.tbInnerNotePrefix_ValueChanged);
            // 
            // FanEditor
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
            this.Controls.Add(this.chkShowInnerNote);
            this.Controls.Add(this.chkShowNote);
            this.Controls.Add(this.chkAlignText);
            this.Controls.Add(this.chkUnits);
            this.Controls.Add(this.peDirection);
            this.Controls.Add(this.lblDirection);
            this.Controls.Add(this.grbFanOutOptions);
            this.Controls.Add(this.rdbFanOut);
            this.Controls.Add(this.rdbFanIn);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "FanEditor";
            this.Size = new System.Drawing.Size(208, 463);
            this.grbFanOutOptions.ResumeLayout(false);
            this.grbFanOutOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private RadioButton rdbFanIn;
        private RadioButton rdbFanOut;
        private GroupBox grbFanOutOptions;
        private PropEdit peWireSpan;
        private PropEdit peWireSpacing;
        private PropEdit peDirection;
        private Label lblDirection;
        private Label lblWireSpacing;
        private Label lblWireSpan;
        private ComboBoxStd cmbNoteType;
        private Label lblNoteType;
        private CheckBoxStd chkUnits;
        private Common.LrsSystem.LangRes langRes1;
        private CheckBoxStd chkAlignText;
        private CheckBoxStd chkShowInnerNote;
        private CheckBoxStd chkShowNote;
        private Label lbVAlign;
        private Label lbVAlignOffset;
        private PIEnumCombo cmbVAlignType;
        private PropEdit AlignOffsetText;
        private Label lblInnerNoteType;
        private PIEnumCombo cmbInnerNoteType;
        private Label lblInnerNotePrefix;
        private PropEdit tbInnerNotePrefix;
        #endregion
    }
}
