/*
 * Reads and writes named values under one registry key of a hive, opening the key afresh on every
 * read and every save so no handle stays open between calls. Values set through the indexer's
 * Entry handles wait in a pending dictionary that shadows the registry, so GetText and GetNum see
 * them at once. Save writes all pending values in one pass and then forgets them; until it runs,
 * nothing reaches the registry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Settings kept under one registry key: read with GetText/GetNum, changed through the indexer
    /// (item.Text / item.Number) and written back with Save.
    /// </summary>
    public class RegistryStorage
    {
        /// <summary>One value of the key.</summary>
        public class Entry
        {
            /// <summary>
            /// Entry holds only its owner and a name; each indexer access creates a new handle, and
            /// all state lives in the owner's pending dictionary.
            /// </summary>
            private readonly RegistryStorage _owner;
            private readonly string _name;

            internal Entry(RegistryStorage owner, string name)
            {
                _owner = owner;
                _name = name;
            }

            public string Text
            {
                get { return _owner.GetText(_name, null); }
                set { _owner._changed[_name] = value; }
            }

            public long Number
            {
                get { return _owner.GetNum(_name, 0); }
                // Setting Number stores a long, which Save writes as a QWord; setting Text stores
                // a string, and Save writes a null one as an empty string.
                set { _owner._changed[_name] = value; }
            }
        }

        private readonly RegistryHive _hive;
        private readonly string _keyPath;
        /// <summary>
        /// Pending values are keyed case-insensitively, so "Width" and "width" are one entry and
        /// the later write wins.
        /// </summary>
        private readonly Dictionary<string, object> _changed = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);

        public RegistryStorage(RegistryHive hive, string keyPath)
        {
            _hive = hive;
            _keyPath = keyPath;
        }

        public Entry this[string name]
        {
            get { return new Entry(this, name); }
        }

        public string GetText(string name, string defaultValue)
        {
            object value = Read(name);
            return value == null ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The number stored under the name (registry numbers are 32-bit); the default when it is missing or no number.</summary>
        public int GetNum(string name, int defaultValue)
        {
            object value = Read(name);
            int number;
            // A DWord value reads as int and a QWord as long; a string such as "42" is parsed with
            // the invariant culture, while "4x" or a missing value gives the default.
            if (value is int || value is long)
            {
                return Convert.ToInt32(value);
            }
            return value != null && int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : defaultValue;
        }

        /// <summary>Writes the changed values; createKey makes the key when it does not exist.</summary>
        public void Save(bool createKey)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(_hive, RegistryView.Default))
            using (RegistryKey key = createKey ? root.CreateSubKey(_keyPath) : root.OpenSubKey(_keyPath, true))
            {
                // With createKey false and no such key, the method returns before the clear, so
                // the values stay pending and keep shadowing reads.
                if (key == null)
                {
                    return;
                }
                foreach (var pair in _changed)
                {
                    if (pair.Value is long)
                    {
                        key.SetValue(pair.Key, (long)pair.Value, RegistryValueKind.QWord);
                    }
                    else
                    {
                        key.SetValue(pair.Key, pair.Value ?? string.Empty, RegistryValueKind.String);
                    }
                }
            }
            // Reached only after every value was written; an exception from SetValue leaves the
            // pending values in place.
            _changed.Clear();
        }

        private object Read(string name)
        {
            object value;
            // Pending values win over the registry, so a read after a set returns the set value
            // even before Save.
            if (_changed.TryGetValue(name, out value))
            {
                return value;
            }
            try
            {
                using (RegistryKey root = RegistryKey.OpenBaseKey(_hive, RegistryView.Default))
                using (RegistryKey key = root.OpenSubKey(_keyPath))
                {
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is System.IO.IOException)
            {
                // Access and I/O failures read as a missing value, which GetText and GetNum turn
                // into the caller's default.
                return null;
            }
        }
    }
}
