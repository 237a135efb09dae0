/*
 * Represents a pick list of keyed items with captions and a selected index, converting to and from
 * the core SelectionList and SelectionListItem. ApiSelectionList keeps SelectedIndex either a
 * valid index or -1. SelectedItem is derived from that index on each read. Each list constructor
 * records the key of the item selected at construction, or null when nothing is selected. Item
 * edits raise only the item's own PropertyChanged, because the list does not subscribe to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Core.Settings.ComponentValues;

namespace QUADATO.Harness.API.Settings.Common
{
        /// <summary>
        /// Encapsulate selection list item
        /// </summary>
        public class ApiSelectionListItem
        {
            private string _caption;
            private int _key;

            /// <summary>
            /// Key identifier
            /// </summary>
            public int Key
            {
                get { return _key; }
                set
                {
                    if (value == _key)
                        return;
                    _key = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// Caption type description of the key
            /// </summary>
            public string Caption
            {
                get { return _caption; }
                set
                {
                    if (value == _caption)
                        return;
                    _caption = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// The setters run during construction, so they raise PropertyChanged while no handler
            /// is attached.
            /// </summary>
            internal ApiSelectionListItem(int key, string caption)
            {
                Key = key;
                Caption = caption;
            }

            internal ApiSelectionListItem(SelectionListItem param) : this(param.Key, param.Caption)
        {
        }

            internal SelectionListItem ToHpd()
        {
            return new SelectionListItem(Key, Caption);
        }

        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Encapsulate selection list
    /// </summary>
    public class ApiSelectionList
    {
        private int _selectedIndex;
        private int? _originalItemKey;

        /// <summary>
        /// Items of the list
        /// </summary>
        public List<ApiSelectionListItem> Items { get; }

        /// <summary>
        /// Index of the selected item, -1 if none is selected
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Any value outside -1 to Count-1 becomes -1, as does any value when Items is
                // null. With three items, 2 stays 2, while 3 and -2 both become -1.
                _selectedIndex = value;
                if (Items == null || _selectedIndex >= Items.Count || _selectedIndex < -1)
                    _selectedIndex = -1;
                // The event names SelectedItem, not SelectedIndex. It fires on every assignment,
                // even when the index is unchanged.
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Selected item, null if none is selected
        /// </summary>
        public ApiSelectionListItem SelectedItem
        {
            get
            {
                // The getter checks the range again, so an index left out of range by later
                // changes to Items yields null.
                if (Items == null || SelectedIndex >= Items.Count || SelectedIndex < 0)
                    return null;
                return Items[SelectedIndex];
            }
        }

        internal ApiSelectionList(List<ApiSelectionListItem> items, int selectedIndex = -1)
        {
            // The caller's list object is kept as it is, not copied, so outside changes to it show
            // through Items.
            Items = items;
            SelectedIndex = selectedIndex;
            _originalItemKey = SelectedItem?.Key;
        }

        internal ApiSelectionList(SelectionList param)
        {
            // Each core item is wrapped in a new ApiSelectionListItem, so the core list is not
            // shared.
            Items = param.Items.Select(i => new ApiSelectionListItem(i)).ToList();
            SelectedIndex = param.SelectedIndex;
            _originalItemKey = SelectedItem?.Key;
        }

        internal SelectionList ToHpd()
        {
            // New core items are built from the current wrappers, and the empty string is passed
            // as the third argument.
            return new SelectionList(Items.Select(i => i.ToHpd()).ToList(), SelectedIndex, "");
        }

        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
