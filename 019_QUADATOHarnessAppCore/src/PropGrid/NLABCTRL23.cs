/*
 * Property-bar editor for a ValueHolderList with one text box per entry. SetValue sizes the boxes
 * to the first incoming list through TxtCount, which rebuilds them with CreateTB. InnerInit then
 * copies that list and blanks any entry that differs across the other lists, within the unit
 * class's tolerance. An edit in any box runs SetUpValue, which parses each box back into its
 * ValueHolder through the shared Property _p, and then raises ValueChanged. n1LabCtrl adapts the
 * control to single ValueHolder values by wrapping each one in a one-entry list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Interfaces;
using System.ComponentModel;

namespace QUADATO.Harness.AppCore.PropGrid
{

    public abstract class nLabCtrlBase : UserControl, IPropertyBarControlUnitClass
    {
        #region Vars
        private int _txtCount = 0;
        /// <summary>
        /// Entry i belongs to box i, and NaN marks a blank box, whether it was left empty or is
        /// mixed across a multi-selection.
        /// </summary>
        protected ValueHolderList _value;
        /// <summary>
        /// Every box shares this parser and formatter, which borrows one ValueHolder at a time. It
        /// must be set through SetUpUnitClass or UnitClass before values are parsed, displayed or
        /// compared.
        /// </summary>
        private Property _p;
        public event EventHandler ValueChanged;
        #endregion

        #region Methods
        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }
        public void SetUpUnitClass(UNIT_CLASS uc)
        {
            INIT(uc);
        }
        #region Constructor
        public nLabCtrlBase()
        {
            _txt = new List<PITextBox>();
            Utils.IsInDesigner();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        private void INIT(UNIT_CLASS uc)
        {
            _p = InitProp(uc);
        }
        /// <summary>
        /// COORDINATE is mapped to LENGTH, so a coordinate field parses and shows as a length; in
        /// the designer this returns null.
        /// </summary>
        public static Property InitProp(UNIT_CLASS uc)
        {
            if (Utils.IsInDesigner())
                return null;
            if (uc == UNIT_CLASS.COORDINATE)
                uc = UNIT_CLASS.LENGTH;
            return new Property(uc, "nLabCtrl", PROP_TYPE.DOUBLE);
        }
        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UNIT_CLASS UnitClass
        {
            get
            {
                return _p.PropDef.Unit_Class;
            }
            set
            {
                // Unlike InitProp, this keeps COORDINATE as given.
                if (Utils.IsInDesigner())
                    return;
                _p = new Property(value, "nLabCtrl", PROP_TYPE.DOUBLE);
            }
        }
        #endregion

        #region TextBoxes
        /// <summary>
        /// The boxes are rebuilt from scratch, so old boxes and every other child control are
        /// removed. Boxes are stacked with a 2-pixel gap (3 when Aero is enabled) and the height is
        /// fitted to them, with one pixel trimmed for a single box. Example: boxes 20 high without
        /// Aero give a height of 44 for cnt 2 and 21 for cnt 1.
        /// </summary>
        private void CreateTB(int cnt)
        {
            _txtCount = cnt;
            _txt.Clear();
            Controls.Clear();
            PITextBox crnt = null;

            SuspendLayout();
            int crntY = 0;
            for (int i = 0; i < cnt; i++)
            {
                crnt = new PITextBox();

                crnt.Location = new System.Drawing.Point(0, crntY);
                crnt.Width = Width;
                crnt.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                            | AnchorStyles.Right)));
                crnt.ValueChanged += new EventHandler(txt_ValueChanged);
                Controls.Add(crnt);
                _txt.Add(crnt);
                crntY += crnt.Height + 2;
                if (Utils.AeroEnabled)
                    crntY += 1;
            }
            if (Controls.Count == 1)
                Height = crntY - 1;
            else
                Height = crntY;
            ResumeLayout();
            PerformLayout();
        }
        #endregion

        #region Events
        protected void txt_ValueChanged(object sender, EventArgs e)
        {
            SetUpValue();
            OnValueChanged();
        }
        protected void SetUpValue()
        {
            for (int i = 0; i < _txt.Count; i++)
            {
                // Blank text sets NaN without touching _p.
                if (_txt[i].Text.Trim() == "")
                    _value[i].NumVal = double.NaN;
                else
                {
                    // _p is pointed at the list entry so that Parse writes straight into
                    // _value[i]. The box is then rewritten in display format, and _p is detached
                    // so it holds no list entry.
                    _p.ValueHolder = _value[i];
                    _p.Parse(_txt[i].Text);
                    _txt[i].Text = _p.GetDisplayValue();
                    _p.ValueHolder = null;
                }
            }
        }

        protected void InnerInit(object[] vals)
        {
            // This clears the current entries and boxes, so _value must already hold at least as
            // many entries as there are boxes.
            if (vals == null || vals.Length == 0)
            {
                for (int i = 0; i < _txt.Count; i++)
                {
                    _value[i].NumVal = double.NaN;
                    _txt[i].Text = "";
                }

                return;
            }
            // Working on a clone keeps the caller's list unchanged when entries are blanked to
            // NaN.
            _value = ((ValueHolderList)vals[0]).Clone();
            if (vals.Length > 1)
            {
                for (int i = 1; i < vals.Length; i++)
                {
                    ValueHolderList vl = (ValueHolderList)vals[i];
                    for (int j = 0; j < vl.Count && j < _value.Count; j++)
                    {
                        // The comparison uses a tolerance based on the unit class, so values that
                        // differ only by rounding still count as equal. The loop stops at the
                        // shorter of vl and _value.
                        if (!ValueHolder.IsEqualWithEps(vl[j], _value[j], _p.PropDef.UnitClass))
                            _value[j].NumVal = double.NaN;
                    }
                }
            }
            // This indexes _value up to _txtCount, so the first list needs at least that many
            // entries; SetValue ensures this by sizing the boxes from that list.
            for (int i = 0; i < _txtCount; i++)
            {

                if (double.IsNaN(_value[i].NumVal))
                {
                    _txt[i].Text = "";
                }
                else
                {
                    _p.ValueHolder = _value[i];
                    // The formatted string from _p is passed through the box's own SetValue.
                    _txt[i].SetValue(new object[] { _p.GetDisplayValue() }, null);
                    _p.ValueHolder = null;
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TxtCount
        {
            get { return _txtCount; }
            set
            {
                _txtCount = value;
                CreateTB(_txtCount);
            }
        }


        /// <summary>
        /// Anything other than a ValueHolderList of exactly TxtCount entries is returned unchanged.
        /// Otherwise blank entries take the target's own holder. Example: _value [5, NaN] on a
        /// target list [1, 2] gives [5, the target's second ValueHolder].
        /// </summary>
        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null)
                return valueinObj;
            if (!(valueinObj is ValueHolderList))
                return valueinObj;
            ValueHolderList list = valueinObj as ValueHolderList;
            if (list.Count != _txtCount)
                return valueinObj;
            ValueHolderList rv = _value.Clone();
            for (int i = 0; i < list.Count; i++)
            {
                if (double.IsNaN(_value[i].NumVal))
                    rv[i] = list[i];
            }
            return rv;
        }

        #endregion
        #endregion

        #region IPropertyBarControl Members
        protected List<PITextBox> _txt;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public virtual bool ReadOnly
        {
            // This reports the first box only, and false when there are no boxes.
            get
            {
                if (_txt == null || _txt.Count == 0)
                    return false;
                return _txt[0].ReadOnly;
            }
            set
            {
                foreach (var item in _txt)
                {
                    item.ReadOnly = value;
                }
            }
        }

        public virtual void SetValue(object[] vals, object[] senders)
        {
            // Null or empty input only clears the box text, and _value and TxtCount are left as
            // they are.
            if (vals == null || vals.Length == 0)
            {
                _txt.ForEach(t =>
                    { t.Text = ""; });

                return;
            }
            ValueHolderList vhl = vals[0] as ValueHolderList;
            // A first value that is not a ValueHolderList is ignored.
            if (vhl == null)
                return;

            // Resizing rebuilds the boxes through TxtCount, which removes the existing ones.
            if (TxtCount != vhl.Count)
                TxtCount = vhl.Count;
            _value = new ValueHolderList(TxtCount);
            InnerInit(vals);
        }
        #endregion
    }
    /// <summary>
    /// This adds the IPropertyBarControl interface to nLabCtrlBase without adding members.
    /// </summary>
    public class nLabCtrl : nLabCtrlBase, IPropertyBarControl
    {
        public nLabCtrl()
            : base()
        {

        }
    }
    #region n1LabCtrlb
    public class n1LabCtrl : nLabCtrl
    {
        /// <summary>
        /// This hook turns one incoming value and its sender into a ValueHolder, and here it is a
        /// plain cast.
        /// </summary>
        protected virtual ValueHolder GetValueHolder(object val, object sender)
        {
            return (ValueHolder)val;
        }
        public override void SetValue(object[] vals, object[] senders)
        {
            if (vals == null)
            {
                base.SetValue(null, senders);
                return;
            }
            // senders is indexed alongside vals, so when vals is not null, senders must have at
            // least as many entries.
            object[] pvals = new object[vals.Length];
            for (int i = 0; i < vals.Length; i++)
            {
                // Each value becomes a one-entry list, so the base control shows a single box.
                pvals[i] = new ValueHolderList() { GetValueHolder(vals[i], senders[i]) };
            }
            base.SetValue(pvals, senders);
        }
        /// <summary>
        /// The holder is wrapped in a list for the base merge, and entry 0 is unwrapped. If the
        /// base returns the list unchanged, that entry is the holder passed in.
        /// </summary>
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            ValueHolderList list = new ValueHolderList();
            list.Add((ValueHolder)valueinObj);
            return ((ValueHolderList)base.PrepareValueForSetToObj(list))[0];
        }
    }
    #endregion
}
