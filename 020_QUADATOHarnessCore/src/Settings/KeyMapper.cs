// QUADATO.Harness.Core.KeyMapper, the keyboard shortcut table that the
// settings (KeyMap, GetKeys) and the shortcut editor use.
// One Keys value per MappableAction, stored as KeyMapItem entries, with defaults for actions that have none.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core
{
    [SerializedClass("keymap")]
    public class KeyMapper : IEnumerable<KeyValuePair<MappableAction, Keys>>
    {
        /// <summary>The usual shortcuts of the global actions; every other action has none by default.</summary>
        private static readonly Dictionary<MappableAction, Keys> _defaults = new Dictionary<MappableAction, Keys>
        {
            { MappableAction.Undo_Glob, Keys.Control | Keys.Z },
            { MappableAction.Redo_Glob, Keys.Control | Keys.Y },
            { MappableAction.New_Glob, Keys.Control | Keys.N },
            { MappableAction.Save_Glob, Keys.Control | Keys.S },
            { MappableAction.Load_Glob, Keys.Control | Keys.O },
            { MappableAction.Paste_Glob, Keys.Control | Keys.V },
            { MappableAction.Copy_Glob, Keys.Control | Keys.C },
            { MappableAction.Cut_Glob, Keys.Control | Keys.X },
            { MappableAction.SelectAll_Glob, Keys.Control | Keys.A },
            { MappableAction.DeleteItem_Glob, Keys.Delete },
            { MappableAction.Abort_Glob, Keys.Escape },
        };

        [Serialized("items")]
        private KeymapitmeList _items = new KeymapitmeList();

        public static Keys GetDefault(MappableAction action)
        {
            Keys keys;
            return _defaults.TryGetValue(action, out keys) ? keys : Keys.None;
        }

        /// <summary>The keys of an action; Keys.None when it has none. Setting replaces the entry.</summary>
        public Keys this[MappableAction action]
        {
            get
            {
                var item = _items.FirstOrDefault(i => i.Action == action);
                return item != null ? item.Key : Keys.None;
            }
            set
            {
                var item = _items.FirstOrDefault(i => i.Action == action);
                if (item == null)
                    _items.Add(new KeyMapItem { Action = action, Key = value });
                else
                    item.Key = value;
            }
        }

        /// <summary>Gives every action that has no entry yet its default keys; existing entries stay.</summary>
        public void LoadDefaults()
        {
            foreach (var pair in _defaults)
            {
                if (_items.All(i => i.Action != pair.Key))
                    _items.Add(new KeyMapItem { Action = pair.Key, Key = pair.Value });
            }
        }

        public KeyMapper Clone()
        {
            var clone = new KeyMapper();
            foreach (var item in _items)
                clone._items.Add(new KeyMapItem { Action = item.Action, Key = item.Key });
            return clone;
        }

        public IEnumerator<KeyValuePair<MappableAction, Keys>> GetEnumerator()
        {
            return _items.Select(i => new KeyValuePair<MappableAction, Keys>(i.Action, i.Key)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
