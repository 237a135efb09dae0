using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Represents a lookup list for items used in the plugin.
    /// </summary>
    public abstract class BaseSelection
    {
        internal List<int> _values;
        private System.Func<int, string> _selectFunc;
        internal int _selectedIndex;

        /// <summary>
        /// Gets a list of available items.
        /// </summary>
        public List<string> Values
        {
            get
            {
                // This is rebuilt on every read, so the select function runs once per item on each
                // access.
                return _values.Select(_selectFunc).ToList();
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected item in the <see cref="Values"/> list.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                // Reading Values projects every item through the select function; out-of-range
                // indices, including those below -1, fall back to -1, meaning nothing is selected.
                if (Values == null || _selectedIndex >= Values.Count || _selectedIndex < -1)
                {
                    _selectedIndex = -1;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the value of the selected item in the <see cref="Values"/> list.
        /// </summary>        
        public string SelectedValue
        {
            get
            {
                if (Values == null || SelectedIndex >= Values.Count || SelectedIndex < 0)
                {
                    return null;
                }
                return Values[SelectedIndex];
            }
        }

        internal BaseSelection(List<int> values, System.Func<int, string> lambda, int value)
        {
            _values = values;
            _selectFunc = lambda;
            // This runs the range check and raises a notification before any handler can be
            // attached.
            SelectedIndex = 0;
            // The index of the stored value is then written directly; if the value is missing, the
            // index becomes -1 and SelectedValue returns null.
            _selectedIndex = _values.FindIndex(val => val == value);
        }

        internal event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
