/*
 * Keeps a serializable list of PinInfo and adds lookup by ID, cloning, a change event and helpers
 * that pick the next free pin number. AddEmptyItem gives each new pin a fresh GUID, the library
 * default color, and one connection point designation numbered one above the highest numeric
 * designation under the configured prefix. Both connection-point counts treat a pin with no
 * designations as one point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using HAED=QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("PinInfoList")]
    public class PinInfoList : List<PinInfo>, IUpdatableReportable<PinInfo>
    {
        #region Constructor
        public PinInfoList() { }
        public PinInfoList(IEnumerable<PinInfo> collection) : base(collection) { }
        public PinInfoList(int capacity) : base(capacity) { }
        #endregion

        #region additional IList<Pin> methods
        public void Delete(PinInfo what) { Remove(what); }
        
        public PinInfo AddEmptyItem() {
            var newPin = new PinInfo(MathLib.Utils.GuidUtils.GenerateGUID(), "",
                    false, false,false,0.0f, "", LibrarySettings.Instance.PinColor, 0, 0, PinType.Undefined);
            
            // The designation is computed before Add, so the new pin does not count itself.
            newPin.ConnectionPointDesignations.Add(LowestStringPinCpdNo());
            Add(newPin);
            return newPin;
        } // AddEmptyItem

        /// <summary>
        /// Adds the name separator only when the settings prefix is non-empty. With prefix P,
        /// separator _ and names P_1 and P_4, the result is "P_5".
        /// </summary>
        public string LowestStringPinNo()
        {
            string prefix = LibrarySettings.Instance.PinNamePrefix;
            if (prefix.Length > 0) prefix += Settings.Settings.Common.NameSeparator;
            return prefix + LowestPinNo(prefix);
        }
        public int LowestPinNo(string prefix = "")
        {
            return FindNextPinNameNumber(this.Select(pinInfo => pinInfo.Name), prefix);
        }
        /// <summary>
        /// Looks across the designations of all pins, not their names.
        /// </summary>
        public int LowestCpdNo(string prefix = "")
        {
            return FindNextPinNameNumber(this.SelectMany(pinInfo => pinInfo.ConnectionPointDesignations), prefix);
        }
        public string LowestStringPinCpdNo()
        {
            string prefix = LibrarySettings.Instance.PinNamePrefix;
            if (prefix.Length > 0) prefix += Settings.Settings.Common.NameSeparator;
            return prefix + LowestCpdNo(prefix);
        }
        //get the number in the end of pin name,return the maximum of the number in the end of pinins.name +1
        private int FindNextPinNameNumber(IEnumerable<string> names, string prefix = "")
        {
            // Skips names that lack the prefix or whose remainder TryParseInt rejects. The maximum
            // starts at 0, so an empty list gives 1, and names 1, 2 and 7 give 8: gaps are never
            // reused.
            var lowestPinNo = names.Where(name => name.StartsWith(prefix)).
                Select(name => name.Substring(prefix.Length).TryParseInt()).
                Where(nullableInt => nullableInt.HasValue).
                Select(nullableInt => nullableInt.Value).
                Aggregate(0, (max, next) => next > max ? next : max) + 1;
            return lowestPinNo;
        }
        #endregion
        /// <summary>
        /// Clones each pin with the same preserveId flag and copies the capacity; DataChanged
        /// subscribers are not carried over to the new list.
        /// </summary>
        public PinInfoList Clone(bool preserveId)
        {
            PinInfoList clone = new PinInfoList()
            {
                Capacity = this.Capacity
            };
            foreach (PinInfo pin in this)
            {
                clone.Add(pin.Clone(preserveId));
            }
            return clone;
        }
        #region iterator len pripad, ze lepkej skriptovaci jazyk nebude umet davat list
        public IEnumerable<PinInfo> Iterator
        {
            get { return this; }
        }
        #endregion
        [NonSerializedEvent]
        public event System.EventHandler DataChanged;
        /// <summary>
        /// Adds and removes inherited from List do not raise DataChanged, so callers raise it
        /// themselves after changing the list.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Searches linearly and returns the first pin with that ID, or null; with duplicate IDs,
        /// later pins are never found.
        /// </summary>
        public PinInfo this[string id] {
            get
            {
                foreach (PinInfo pin in this)
                {
                    if (pin.ID == id) return pin;
                }
                return null;
            }
        }
        public bool Contains(string id)
        {
            foreach (PinInfo pin in this)
            {
                if (pin.ID == id) return true;
            }
            return false;
        }
        /// <summary>
        /// Counts enabled pins only: a pin with three designations adds 3, and one with none adds
        /// 1.
        /// </summary>
        public int ConnectionPointsCountEnabled
        {
            get { 
                int count=0;
                this.Where(p=>p.Enabled).ForEach(p => count += p.ConnectionPointDesignations.Any()? p.ConnectionPointDesignations.Count:1);
                return count;
            }
        }

        /// <summary>
        /// Counts the same way as ConnectionPointsCountEnabled, but over every pin, enabled or not.
        /// </summary>
        public int ConnectionPointsCount
        {
            get
            {
                int count = 0;
                this.ForEach(p => count += p.ConnectionPointDesignations.Any() ? p.ConnectionPointDesignations.Count : 1);
                return count;
            }
        }
    }
}
