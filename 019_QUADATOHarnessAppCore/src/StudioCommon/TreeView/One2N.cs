/*
 * Keeps a one-to-many map from a master ID string to a list of tree nodes that wrap occurrences.
 * AddRelation appends a node to a master's list and skips duplicates, and AssignRelations replaces
 * the whole list. One RemoveRelations overload drops a whole master; the other drops a single
 * node, matched by reference. GetItem returns the stored list itself, while GetSlaves returns a
 * copy. For an unknown ID, both return a new empty list that is not stored. RenumberInternalList
 * renames keys after IDs change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView 
{
    public class One2N<T> : IEnumerable<KeyValuePair<string, List<T>>> where T : DatTreeNodeEx<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>
    {
        /// <summary>
        /// Internal, so other code in the assembly can read or replace the map directly.
        /// </summary>
        internal Dictionary<string, List<T>> _rels = new Dictionary<string, List<T>>();

        public Dictionary<string, List<T>> GetAllItems()
        {
            return _rels;
        }

        /// <summary>
        /// Builds a new dictionary so that keys can change; the lists are moved, not copied. An ID
        /// missing from oldNewIDs keeps its key. For example, keys A and C with {A→B} become B and
        /// C. Add throws if two keys end up the same.
        /// </summary>
        public void RenumberInternalList(Dictionary<string, string> oldNewIDs)
        {
            Dictionary<string, List<T>> neu = new Dictionary<string, List<T>>();
            foreach (KeyValuePair<string, List<T>> kvp in this._rels)
            {
                string val;
                if (oldNewIDs.TryGetValue(kvp.Key, out val))
                {
                    neu.Add(val, kvp.Value);
                }
                else
                {
                    neu.Add(kvp.Key, kvp.Value);
                }
            }
            this._rels = neu;
        }


        public bool Contains(string ID)
        {
            return _rels.ContainsKey(ID);
        }

        /// <summary>
        /// Changes to a stored list returned here show in the map. The empty list returned for a
        /// missing ID is not stored, so adding to it has no effect.
        /// </summary>
        public List<T> GetItem(string ID)
        {
            List<T> lis;
            _rels.TryGetValue(ID, out lis);
            if (lis == null)
                lis = new List<T>();
            return lis;
        }

        public virtual void AddRelation(string master, T item)
        {
            List<T> lis;
            if (!_rels.ContainsKey(master))
            {
                lis = new List<T>();
                _rels[master] = lis;
            }
            else
            {
                lis = _rels[master];
            }
            // Contains uses the item's Equals, while RemoveRelations(master, slave) compares by
            // reference.
            if (!lis.Contains(item))
                lis.Add(item);
        }

        /// <summary>
        /// Stores the caller's list itself, so the caller's later changes to it show here too.
        /// </summary>
        public virtual void AssignRelations(string master, List<T> items)
        {
            _rels[master] = items;
        }

        public virtual void RemoveRelations(string master)
        {
            _rels.Remove(master);
        }

        public virtual void RemoveRelations(string master, T slave)
        {
            if (!_rels.ContainsKey(master))
                return;
            List<T> lis = _rels[master];
            // Walks backwards so RemoveAt does not skip an entry. The master keeps its list even
            // when the list becomes empty.
            for (int i = lis.Count - 1; i >= 0; i--)
            {
                if (object.ReferenceEquals(lis[i], slave))
                    lis.RemoveAt(i);
            }
        }

        public virtual List<T> GetSlaves(string masterID)
        {
            List<T> lis = new List<T>();
            if (!_rels.ContainsKey(masterID))
                return lis;
            foreach (T wrap in _rels[masterID])
            {
                lis.Add(wrap);
            }

            return lis;
        }

        /// <summary>
        /// Empties each list before clearing the map, so lists already handed out by GetItem or
        /// passed to AssignRelations become empty as well.
        /// </summary>
        public virtual void Clear()
        {
            foreach (List<T> lis in _rels.Values)
            {
                if (lis != null)
                    lis.Clear();
            }
            _rels.Clear();
        }


        #region IEnumerable Members

        /// <summary>
        /// The pairs give the live lists, not copies.
        /// </summary>
        public IEnumerator<KeyValuePair<string, List<T>>> GetEnumerator()
        {
            return _rels.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _rels.GetEnumerator();
        }

        #endregion
    }

}
