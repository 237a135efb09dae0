/*
 * A list of category types, each paired with a checked flag, used as a selectable set of
 * categories. Load fills it from the CategoryType enum, keeping only the values the
 * IsAssignablePartType extension accepts. The other members look up, toggle, add, remove and sort
 * entries. It exposes DataChanged through the reportable interface, but none of these list
 * operations raise it; callers must call OnDataChange themselves.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.Core.Library.Collections
{
    /// <summary>
    /// Represents a list of BoolCatType objects
    /// </summary>
    [Serializable]
    [SerializedClass("boolcattypelist")]
    public class BoolCatTypeList : List<BoolCatTypeEntry>, QUADATO.Harness.Core.Interfaces.IUpdatableReportable<BoolCatTypeEntry>
    {
        /// <summary>
        /// Load CatTypes (product group types) items from Enum
        /// </summary>
        /// <param name="ischecked">Flag indicating if all the loaded BoolCatType objects are checked</param>
        public void Load(bool ischecked)
        {
            // Clearing first means a repeated Load yields one entry per type instead of
            // duplicates.
            this.Clear();

            foreach (CategoryType v in Enum.GetValues(typeof(CategoryType)))
            {
                if (v.IsAssignablePartType())
                    this.Add(new BoolCatTypeEntry(v, ischecked));
            }
        }

        /// <summary>
        /// Find BoolCatType object in the list by CatType enum
        /// </summary>
        /// <param name="categoryType">The CatType enum value of the BoolCatType object to find</param>
        /// <returns>The found BoolCatType object or null if the object wasnt found</returns>
        public BoolCatTypeEntry FindBy(CategoryType categoryType)
        {
            // A linear search that returns the first match if a type appears more than once.
            return this.FirstOrDefault(c => categoryType == c.Cattype);
        }

        /// <summary>
        /// Set all BoolCatType Checked property to specific value
        /// </summary>
        /// <param name="on">Specific value</param>
        public void SetAllValues(bool on)
        {
            foreach (BoolCatTypeEntry item in this)
            {
                item.Checked = on;
            }
        }

        /// <summary>
        /// Removes only the first equal entry and raises no event.
        /// </summary>
        public void Delete(BoolCatTypeEntry what)
        {
            this.Remove(what);
        }

        public BoolCatTypeEntry AddEmptyItem()
        {
            // The placeholder uses CategoryType.None and is returned so the caller can fill it in.
            var newOne = new BoolCatTypeEntry(CategoryType.None);
            this.Add(newOne);
            return newOne;
        }

        #region IUpdatableReportable<BoolCatTypeEntry> Members

        public IEnumerable<BoolCatTypeEntry> Iterator
        {
            // Returns the list itself, so enumerations see later changes.
            get { return this; }
        }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            // The sender is this list; nothing happens when there are no subscribers.
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        #endregion

        public void SortIt()
        {
            // Entries are ordered by comparing what the LRS singleton's GetEnum returns for each
            // type under the "Library" key, not by the enum's numeric order.
            this.Sort((a, b) => { return Singleton<LRS>.Instance.GetEnum<CategoryType>("Library", a.Cattype).CompareTo(Singleton<LRS>.Instance.GetEnum<CategoryType>("Library", b.Cattype)); });
        }

    }
}
