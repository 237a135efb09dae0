using QUADATO.Harness.Common.Persistence;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.Core
{

    /// <summary>
    /// Schnittstelle zur Definition eines Eintrags der Tastenzuordnung
    /// </summary>
    [SerializedClass("keyitem")]
    public class KeyMapItem
    {
        /// <summary>
        /// Aktion, welche ausgeführt werden soll.
        /// </summary>
        [Serialized("action", true)]
        public MappableAction Action {
            // Both members are serialized as required entries of a key item.
            get;
            set;

        }

        /// <summary>
        /// Taste welche der Action zugeordnet werden soll.
        /// </summary>
        [Serialized("key", true)]
        public Keys Key {
            get;
            set;
        }
    }

    /// <summary>
    /// A serializable list of key entries; nothing here checks that a key appears only once.
    /// </summary>
    [SerializedClass("keys")]
    public class KeymapitmeList : System.Collections.Generic.List<KeyMapItem>
    {
        public KeymapitmeList() : base()
        {
        }

        public KeymapitmeList(int count) : base(count)
        {
        }
    }
}
