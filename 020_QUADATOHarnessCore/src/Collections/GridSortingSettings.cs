using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// Persisted sort state of grids, at most one entry per EnumKey when entries go through
    /// AddOrOverwrite.
    /// </summary>
    [SerializedClass("GridSortingSettings")]
    public class GridSortingSettings : List<PartBrowserTriple>
    {
        public GridSortingSettings() : base()
        {

        }

        /// <summary>
        /// Updates the triple in this class with the given values if it exists, if not adds to a new triple to the list
        /// </summary>
        /// <param name="enumKey">The part categorie for the grid</param>
        /// <param name="column">The column number to sort on</param>
        /// <param name="ascending">Sort in descending or ascending order</param>
        public void AddOrOverwrite(string enumKey, int column, bool ascending)
        {
            bool createNew = true;
            // The loop does not stop at the first match, so every entry with this key is updated
            // if a list loaded with duplicates.
            for (int i = 0; i < Count; i++)
            {
                PartBrowserTriple triple = this[i];
                if (triple.EnumKey == enumKey)
                {
                    createNew = false;
                    triple.Column = column;
                    triple.Ascending = ascending;
                }
            }
            if(createNew)
                Add(new PartBrowserTriple(enumKey, column, ascending));
        }

        /// <summary>
        /// Will return the triple with the correct EnumKey
        /// </summary>
        /// <param name="categoryType">The enum key that determines the correct category</param>
        /// <param name="sortParams">The values for sorting, EnumKey = categoryType, and the Ascending and Column will be provided.</param>
        /// <returns>True if a triple with the correct key was found, false otherwise, will also return null instead of a triple</returns>
        public bool TryGetValue(string categoryType, out PartBrowserTriple sortParams)
        {
            // sortParams is null whenever the method returns false.
            sortParams = null;
            foreach (PartBrowserTriple triple in this)
            {
                if (triple.EnumKey == categoryType)
                {
                    // The stored instance is returned, so changing it changes these settings; use
                    // Clone for an independent copy.
                    sortParams = triple;
                    return true;
                }
            }
            return false;
        }

        public GridSortingSettings Clone()
        {
            GridSortingSettings sortSettings = new GridSortingSettings();
            for (int i = 0; i < Count; i++)
            {
                // Each entry is copied too, so editing the clone never alters the original.
                sortSettings.Add(this[i].Clone());
            }
            return sortSettings;
        }
    }

    [SerializedClass("PartBrowserTriple")]
    public class PartBrowserTriple
    {
        [Serialized("PartBrowserEnumKey")]
        protected string _enumKey;
        /// <summary>
        /// Stored as an int so it persists as 1 or 0; any value other than 1 reads back as
        /// descending.
        /// </summary>
        [Serialized("PartBrowserAscending")]
        protected int _ascending;
        [Serialized("PartBrowserColumn")]
        protected int _column;
        public string EnumKey { get { return _enumKey; } set { _enumKey = value; } }
        public bool Ascending { get { return _ascending == 1; } set { _ascending = (value) ? 1 : 0; } }
        public int Column { get { return _column; } set { _column = value; } }

        public PartBrowserTriple()
        {
            
        }

        public PartBrowserTriple(string enumKey, int column, bool ascending)
        {
            this.EnumKey = enumKey;
            this.Column = column;
            this.Ascending = ascending;
        }

        public PartBrowserTriple Clone()
        {
            return new PartBrowserTriple(this.EnumKey, this.Column, this.Ascending);
        }
    }
}
