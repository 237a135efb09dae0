/*
 * Provides an editable drop-down whose list items come from a subclass through GetComboBoxValues.
 * SetValue fills the list and shows the text the selected objects share, or nothing when they
 * differ, with notification switched off. A commit happens when focus leaves, when Enter is
 * pressed or when an item is picked. It parses the text into a ValueHolder, rewrites the text in
 * formatted form and raises ValueChanged if that text differs from the last committed one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public abstract class PIDynamicComboBox : Primitives.StdControls.ComboBoxStd, IPropertyBarControl, IPropertyBarControlUnitClass
    {
        #region Class variables

        /// <summary>
        /// Holds the last loaded or committed text, which serves as the fallback when parsing
        /// fails. It is null when nothing was loaded or the selected objects disagree.
        /// </summary>
        private string _origText;
        /// <summary>
        /// Holds the text at focus entry or at the last Enter commit, so pressing Enter again
        /// without editing does nothing.
        /// </summary>
        private string _text;

        private Property _property;

        private UNIT_CLASS _unitClass;

        #endregion

        protected PIDynamicComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            Init();
        }

        #region Other methods

        protected abstract string[] GetComboBoxValues(object[] senders);
        #endregion

        #region property editor implementation

        public bool ReadOnly { get; set; }

        #region Event handlers

        public event EventHandler ValueChanged;

        /// <summary>
        /// This flag is lowered while SetValue loads text and while ValueChanged handlers run, so
        /// text changes during those steps raise no event.
        /// </summary>
        private bool _raiseEvent = true;
        #endregion

        /// <summary>
        /// Set values of property editor.
        /// </summary>
        /// <param name="values">values (It could be list, if the property targets multiselect.)</param>
        public virtual void SetValue(object[] values, object[] senders)
        {
            _raiseEvent = false;
            // Init runs again here so the property picks up a unit class set through
            // SetUpUnitClass after construction.
            Init();
            Items.Clear();
            Items.AddRange(GetComboBoxValues(senders).ToArray<object>());
            if (values == null || values.Length == 0)
            {
                _origText = null;
            }
            else
            {
                // All values must format to the same string. For example, "10" and "12" leave
                // _origText null and the box blank.
                List<string> strings = values.OfType<ValueHolder>().ToValueStrings(_unitClass).ToList();

                _origText = strings.FirstOrDefault();
                if (strings.Any(s => s != _origText))
                    _origText = null;
            }
            Text = _origText;
            _raiseEvent = true;
        }

        /// <param name="valueinObj"></param>
        /// <returns></returns>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return GetValue();
        }
        #endregion

        #region IPropertyBarControlUnitClass Members

        /// <summary>
        /// Prepare unit clase for using of property
        /// </summary>
        /// <param name="unitClass"></param>
        public void SetUpUnitClass(UNIT_CLASS unitClass)
        {
            _unitClass = unitClass;
        }
        #endregion


        #region Helpers

        /// <summary>
        /// Helper method
        /// </summary>
        private void Init()
        {
            _property = new Property(_unitClass, "_txt", PROP_TYPE.STRING);
        }

        /// <summary>
        /// Helper method
        /// </summary>
        /// <returns></returns>
        private ValueHolder GetValue()
        {
            if (_property != null)
            {
                _property.ValueHolder = new ValueHolder();
                if (_property.Parse(Text))
                {
                    try
                    {
                        return _property.ValueHolder;
                    }
                    catch (Exception ex)
                    {
                        Core.Controls.FlexMessageBox.ShowText(Core.Controls.FlexMessageBox.Type.ERROR, ex.Message);
                        return null;
                    }
                }
            }
            return null;
        }
        #endregion

        #region events

        /// <summary>
        /// Helper method
        /// </summary>
        private void OnValueChanged()
        {
            var val = GetValue();

            if (val == null)
            {
                // Unparsable text is replaced by the last committed text and parsed again. If that
                // is null or also fails, nothing is committed or raised.
                Text = _origText;
                val = GetValue();
            }

            if (val == null)
                return;

            // The parsed value is reformatted so the box shows the canonical string, and that
            // string is what gets compared with _origText.
            _property.ValueHolder = val;
            _property.SetUpStrVal();
            // prepared value.
            Text = _property.ValueString();

            if (_raiseEvent && ValueChanged != null)
            {
                if (_origText != Text)
                {
                    // The flag stays lowered while handlers run, so text changes they cause cannot
                    // raise a second event.
                    var raiseEvent = _raiseEvent;
                    _raiseEvent = false;
                    ValueChanged(this, new EventArgs<object>(val));
                    _raiseEvent = raiseEvent;
                }
            }
            _origText = Text;
            _text = Text;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _text = Text;
            SelectAll();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (!_origText.Match(Text, true, true, null))
                OnValueChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // avoid sounds from windows
            if (e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter commits only text edited since focus entry or the last Enter commit. The
                // key is always consumed, so base handling never sees it.
                if (_text != Text)
                {
                    _text = Text;
                    OnValueChanged();
                    SelectAll();
                }
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            // Picking an item commits at once. If SetValue's text assignment selects an item, this
            // runs with the flag lowered and raises nothing.
            OnValueChanged();
        }


        #endregion
    }
}
