/*
 * Holds a list of captioned items with one selected position, and reports whether the selection
 * has moved away from the item chosen at construction by comparing item keys rather than
 * positions.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Settings.ComponentValues
{
    public class SelectionList
    {
        private int _selectedIndex;
        private int?  _originalItemKey;

        public List<SelectionListItem> Items { get; }

        public string ChangedMessage { get; }

        /// <summary>
        /// Compares keys, so selecting another item with the same key counts as unchanged, and
        /// having no selection both before and after also counts as unchanged.
        /// </summary>
        private bool Changed => _originalItemKey != SelectedItem?.Key;

        public string ShownChangedMessage => Changed ? ChangedMessage : "";

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                // Any out-of-range value, and any value at all when Items is null, becomes -1,
                // meaning no selection; for example, 5 with three items gives -1.
                if (Items == null || _selectedIndex >= Items.Count || _selectedIndex < -1)
                    _selectedIndex = -1;
            }
        }

        public SelectionListItem SelectedItem
        {
            get
            {
                if (Items == null || SelectedIndex >= Items.Count || SelectedIndex < 0)
                    return null;
                return Items[SelectedIndex];
            }
        }

        public SelectionList(List<SelectionListItem> items, int selectedIndex = -1, string changedMessage = "")
        {
            Items = items;
            // Items must be assigned first because the setter checks it, and the original key is
            // read only after the index has been clamped.
            SelectedIndex = selectedIndex;
            _originalItemKey = SelectedItem?.Key;
            ChangedMessage = changedMessage;
        }
    }
}
