/*
 * Generic List<T> of grid-displayable items that adds reordering, bulk replacement,
 * case-insensitive name lookup and a DataChanged event for the reporting interfaces. None of its
 * own list operations raise DataChanged; callers run OnDataChange after changing the contents.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
namespace QUADATO.Harness.Core.Common
{
    public class RankableFlexList<T> : List<T>, IUpdatableReportable<T>, IReportable<T>, IReordableReportable<T> where T : class, IGridDisplayable
    {
        public T AddEmptyItem()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete(T what)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public event EventHandler DataChanged;

        public IEnumerable<T> Iterator => this;

        /// <summary>
        /// Raises DataChanged with this list as sender only when a handler is attached, so a call
        /// with no subscribers does nothing.
        /// </summary>
        public void OnDataChange()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes the first occurrence of what, then inserts it at an index counted in the
        /// shortened list. For example, [A,B,C] with MoveTo(2, A) gives [B,C,A]. If what is absent,
        /// it is simply inserted.
        /// </summary>
        public void MoveTo(int index, T what)
        {
            Remove(what);
            Insert(index, what);
        }

        /// <summary>
        /// Replaces the contents with the items of ie in their order. Because Clear runs first,
        /// passing this same list leaves it empty.
        /// </summary>
        public void Load(IEnumerable<T> ie)
        {
            Clear();
            foreach (T item in ie)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Upper-cases both name and each item's GetDisplayedText, so the match ignores case. The
        /// first match in list order wins, and null means none matched.
        /// </summary>
        public T FindByName(string name)
        {
            name = name.ToUpper();
            foreach (T item in Iterator)
            {
                if (item.GetDisplayedText().ToUpper() == name)
                {
                    return item;
                }
            }

            return null;
        }

        public bool ContainsName(string name)
        {
            name = name.ToUpper();
            foreach (T item in Iterator)
            {
                if (item.GetDisplayedText().ToUpper() == name)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
