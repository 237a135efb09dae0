/*
 * A list of ValueHolder items that can be built empty, from a sequence or array, or pre-filled
 * with a given count of new ValueHolder instances. Clone takes Clone of each item into a new list.
 * The write-only UNIT property pushes one unit value onto every item present at that moment.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Props.Collections
{
    [Serializable]
    [SerializedClass("vh_list")]
    public class ValueHolderList : List<ValueHolder>, IUpdatableReportable<ValueHolder>
    {
        #region Konstruktory

        public ValueHolderList()
        {
        }

        public ValueHolderList(IEnumerable<ValueHolder> items)
            : base(items)
        {
        }

        public ValueHolderList(params ValueHolder[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Adds count new ValueHolder items. Zero or a negative count leaves the list empty,
        /// because the loop never runs.
        /// </summary>
        public ValueHolderList(int emptycount)
        {
            AddEmtpyItems(emptycount);
        }

        #endregion

        #region IUpdatableReportable<ValueHolder> Members

        public IEnumerable<ValueHolder> Iterator
        {
            get { return this; }
        }

        /// <summary>
        /// Raised only when OnDataChange is called; none of the list mutators here call it.
        /// </summary>
        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            if(DataChanged != null)
                DataChanged(this,new EventArgs());
        }
        #endregion

        public void Delete(ValueHolder what)
        {
            Remove(what);
        }

        public void AddEmtpyItems(int count)
        {
            for (int i = 0; i < count; ++i)
                Add(new ValueHolder());           
        }

        public ValueHolder AddEmptyItem()
        {
            ValueHolder vh = new ValueHolder();
            Add(vh);
            return vh;
        }

        public ValueHolderList Clone()
        {
            var result = new ValueHolderList();
            foreach (var vh in this)
            {
                result.Add(vh.Clone());
            }
            return result;
        }

        /// <summary>
        /// Write-only, since there is no single unit to read back. Items added after the assignment
        /// keep whatever unit they carry.
        /// </summary>
        public int UNIT
        {
            set
            {
                foreach (ValueHolder vh in this)
                    vh.UNIT = value;
            }
        }
    }
}
