// Stand-in for the platform's native core: the state behind the master data's native objects. A parts database holds
// its items by type and name; an item holds its property values (per property id, the values by index). While a
// database transaction runs, the items as they were at its start are kept, so that a rollback can restore them.
using System;
using System.Collections.Generic;

namespace Quadato.NativeCore.MasterData
{
    /// <summary>The values of one property: by index (0 a plain value, 1..n several values).</summary>
    public sealed class MDValueState
    {
        public readonly SortedDictionary<int, object> Entries = new SortedDictionary<int, object>();

        public MDValueState Clone()
        {
            MDValueState copy = new MDValueState();
            this.CopyTo(copy);
            return copy;
        }

        public void CopyTo(MDValueState target)
        {
            foreach (KeyValuePair<int, object> entry in this.Entries)
            {
                target.Entries[entry.Key] = entry.Value;
            }
        }
    }

    /// <summary>A native property list: the values of each property id.</summary>
    public sealed class MDPropertyListState
    {
        public readonly Dictionary<ushort, MDValueState> Values = new Dictionary<ushort, MDValueState>();

        public void CopyTo(MDPropertyListState target)
        {
            foreach (KeyValuePair<ushort, MDValueState> value in this.Values)
            {
                target.Values[value.Key] = value.Value.Clone();
            }
        }
    }

    /// <summary>An item of a parts database (a part, an address, a construction ...).</summary>
    public sealed class MDItemState
    {
        public int Type;
        public string Name;
        public MDDatabaseState Database;
        public readonly MDPropertyListState Properties = new MDPropertyListState();

        public MDItemState Clone()
        {
            MDItemState copy = new MDItemState { Type = this.Type, Name = this.Name, Database = this.Database };
            this.Properties.CopyTo(copy.Properties);
            return copy;
        }
    }

    /// <summary>A parts database: its items by type and name (names compare without case).</summary>
    public sealed class MDDatabaseState
    {
        public string Name;
        public readonly Dictionary<string, MDItemState> Items = new Dictionary<string, MDItemState>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The items as they were when the running transaction began; null while none runs.</summary>
        public Dictionary<string, MDItemState> Snapshot;

        public static string Key(int nType, string strName)
        {
            return nType + "|" + strName;
        }

        public void Begin()
        {
            if (this.Snapshot == null)
            {
                this.Snapshot = new Dictionary<string, MDItemState>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, MDItemState> item in this.Items)
                {
                    this.Snapshot[item.Key] = item.Value.Clone();
                }
            }
        }

        public void Commit()
        {
            this.Snapshot = null;
        }

        /// <summary>Puts the items back as they were when the transaction began (in place, so handles stay valid).</summary>
        public void Rollback()
        {
            if (this.Snapshot != null)
            {
                foreach (string strKey in new List<string>(this.Items.Keys))
                {
                    if (!this.Snapshot.ContainsKey(strKey))
                    {
                        this.Items.Remove(strKey);
                    }
                }
                foreach (KeyValuePair<string, MDItemState> saved in this.Snapshot)
                {
                    MDItemState current;
                    if (this.Items.TryGetValue(saved.Key, out current))
                    {
                        current.Properties.Values.Clear();
                        saved.Value.Properties.CopyTo(current.Properties);
                    }
                    else
                    {
                        this.Items[saved.Key] = saved.Value;
                    }
                }
                this.Snapshot = null;
            }
        }
    }
}
