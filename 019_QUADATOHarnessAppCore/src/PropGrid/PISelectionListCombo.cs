using System;
using System.Windows.Forms;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings.ComponentValues;

namespace QUADATO.Harness.AppCore.PropGrid
{
    public partial class PISelectionListCombo : UserControl, IPropertyBarControl
    {
        private SelectionList _values;
        /// <summary>
        /// This flag mutes ValueChanged while SetValue refills the list, because setting
        /// SelectedIndex raises SelectedIndexChanged.
        /// </summary>
        private bool _raiseev = true;

        public PISelectionListCombo()
        {
            InitializeComponent();
        }

        private void comboBoxStd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event carries the whole SelectionList; the new index is copied into it only in
            // PrepareValueForSetToObj.
            if (_raiseev)
                if (ValueChanged != null)
                    if (comboBoxStd1.SelectedItem != null)
                        ValueChanged(this,
                            new EventArgs<object>(_values));
        }

        /// <summary>
        /// Sets new value to the control
        /// </summary>
        /// <param name="vals">Array with values</param>
        public void SetValue(object[] vals, object[] senders)
        {
             _raiseev = false;
            comboBoxStd1.Items.Clear();
            if (vals != null)
                if (vals.Length > 0)
                {
                    // Only the first value is shown. A value that is not a SelectionList leaves
                    // the combo empty.
                    _values = vals[0] as SelectionList;
                    if (_values != null)
                    {
                        foreach (SelectionListItem item in _values.Items)
                        {
                            comboBoxStd1.Items.Add(item.Caption);
                        }
                        // The index must be -1 or less than the item count, or the combo throws.
                        comboBoxStd1.SelectedIndex = _values.SelectedIndex;
                    }
                }
             _raiseev = true;
        }

        /// <summary>
        ///     Get or set Read Only option for this bar
        /// </summary>
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        /// <summary>
        /// is Raised when Value is changed
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Is called before the value is set to an Object
        /// </summary>
        /// <param name="valueinObj">The value that will be set</param>
        /// <returns>The value to set</returns>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            // The combo choice is copied into the same list instance that is returned, and the
            // label shows its change message.
            _values.SelectedIndex = comboBoxStd1.SelectedIndex;
            labelStd1.Text = _values.ShownChangedMessage;
            return _values;
        }
    } // class
}
