/*
 * Defines small ID-and-text pairs that display as their text, and a reportable list that tells
 * listeners about changes. Which event fires depends on the method: Add raises ItemAdded, AddRange
 * and Clear raise DataChanged, and AddSilent, Remove and the indexer setter raise none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Common
{
    #region Generic structs

    /// <summary>
    /// String ID paired with display text; ToString returns only the text.
    /// </summary>
    public struct ID_Text
    {
        public string Text;
        public string ID;
        public ID_Text(string id, string text)
        {
            Text = text;
            ID = id;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Same pairing as ID_Text with an ID of any type.
    /// </summary>
    public class IDText<T>
    {
        public string Text;
        public T ID;
        public IDText(T id, string text)
        {
            Text = text;
            ID = id;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    #endregion

    /// <summary>
    /// List wrapper that reports changes through ItemAdded and DataChanged.
    /// </summary>
    public class IReportableIncList<T> : IReportableInc<T>
    {
        private List<T> _list;

        public IReportableIncList()
        {
            _list = new List<T>();
        }

        /// <summary>
        /// Stores the item without raising ItemAdded.
        /// </summary>
        public void AddSilent(T what)
        {
            _list.Add(what);
        }

        /// <summary>
        /// Raises ItemAdded for the single new item, not DataChanged.
        /// </summary>
        public void Add(T what)
        {
            _list.Add(what);
            OnItemAdded(what);
        }

        /// <summary>
        /// Bulk additions raise one DataChanged, not an ItemAdded per item.
        /// </summary>
        public void AddRange(IEnumerable<T> what)
        {
            _list.AddRange(what);
            OnDataChange();
        }

        public void Clear()
        {
            _list.Clear();
            OnDataChange();
        }

        /// <summary>
        /// Removal raises no event; callers needing one must call OnDataChange.
        /// </summary>
        public void Remove(T item)
        {
            _list.Remove(item);
        }

        public T this[int index]
        {
            get
            {
                return _list[index];
            }
            // Replacing an element raises no event.
            set
            {
                _list[index] = value;
            }
        }

        public event EventHandler<QUADATO.Harness.Common.Events.EventArgs<T>> ItemAdded;
        private void OnItemAdded(T data)
        {
            if (ItemAdded != null)
                ItemAdded(this, new QUADATO.Harness.Common.Events.EventArgs<T>(data));
        }

        public IEnumerable<T> Iterator
        {
            get
            {
                return _list;
            }
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }
    }
}
