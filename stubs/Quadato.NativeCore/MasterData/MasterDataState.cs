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

        /// <summary>The variant of a part ("" for a part without variants).</summary>
        public string Variant = "";
        public MDDatabaseState Database;
        public readonly MDPropertyListState Properties = new MDPropertyListState();

        /// <summary>The symbol positions of a part: per position, its tokens (library, ..., symbol number, variant).</summary>
        public readonly SortedDictionary<int, List<string>> SymbolPositions = new SortedDictionary<int, List<string>>();

        public MDItemState Clone()
        {
            MDItemState copy = new MDItemState { Type = this.Type, Name = this.Name, Variant = this.Variant, Database = this.Database };
            this.CopyTo(copy);
            return copy;
        }

        public void CopyTo(MDItemState target)
        {
            this.Properties.CopyTo(target.Properties);
            target.SymbolPositions.Clear();
            foreach (KeyValuePair<int, List<string>> position in this.SymbolPositions)
            {
                target.SymbolPositions[position.Key] = new List<string>(position.Value);
            }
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
                        saved.Value.CopyTo(current);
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
