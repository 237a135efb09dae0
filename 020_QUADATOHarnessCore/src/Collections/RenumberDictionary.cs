using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// Dictionary to use during renumbering
    /// </summary>
    public class RenumberDictionary
    {
        #region Private Declarations
        /// <summary>
        /// Old and new IDs are kept as strings in a 1:1 map, so a lookup works from either side.
        /// </summary>
        private DictionaryBidirectional<string, string> _dict;

        #endregion

        /// <summary>
        /// Empty ctor
        /// </summary>
        public RenumberDictionary()
        {
            _dict = new DictionaryBidirectional<string, string>();
        }

        /// <summary>
        /// Indexer by Guid
        /// </summary>
        /// <param name="old">old GUID value</param>
        /// <returns>new GUID value</returns>
        public Guid this[Guid old] => GuidUtils.ToGUID(this[GuidUtils.GUIDtoString(old)]);

        /// <summary>
        /// Indexer by string
        /// </summary>
        /// <param name="old">old ID string</param>
        /// <returns>New ID string</returns>
        public string this[string old]
        {
            get
            {
                // An old ID returns its new ID; a new ID returns its old ID.
                if (_dict.TryGetByFirst(old, out string strID))
                {
                    return strID;
                }
                else if (_dict.TryGetBySecond(old, out strID))
                {
                    return strID;
                }
                else
                {
                    // A miss gives string.Empty, never null.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks the dictionary if it contains entry for the specified Guid
        /// </summary>
        public bool Contains(Guid g) => Contains(GuidUtils.GUIDtoString(g));

        /// <summary>
        /// Checks the dictionary if it contains entry for the specified string
        /// </summary>
        public bool Contains(string id) => _dict.ContainsFirst(id) || _dict.ContainsSecond(id);

        /// <summary>
        /// Renumbers the given object and adds old object id and the new one to the dictionary.
        /// </summary>
        /// <param name="obj">instance of IRenumberable interface</param>
        public void RenumberItem(IRenumberable obj)
        {
            if (obj == null)
                return;

            string prevID = obj.ID;
            // The object gets a fresh ID before the transition is recorded, so the dictionary maps
            // the prior ID to the value now set.
            obj.ID = GuidUtils.GenerateGUID();
            AddRecord(prevID, obj.ID);
        }

        /// <summary>
        /// Renumbers the given object and adds old object id and the new one to the dictionary.
        /// </summary>
        /// <param name="obj">instance of IRenumberableG interface</param>
        public void RenumberItem(IRenumberableG obj)
        {
            if (obj == null)
                return;

            Guid prevID = obj.ID;
            // The GUID variant generates directly, without string conversion.
            obj.ID = Guid.NewGuid();

            AddRecord(prevID, obj.ID);
        }

        /// <summary>
        /// Adds new ID transition to the dictionary.
        /// </summary>
        public void AddRecord(string oldID, string newID) => _dict.Add(oldID, newID);

        /// <summary>
        /// Adds Guid as a new ID transition to the dictionary.
        /// </summary>
        public void AddRecord(Guid oldGuid, Guid newGuid) => AddRecord(GuidUtils.GUIDtoString(oldGuid), GuidUtils.GUIDtoString(newGuid));

        /// <summary>
        /// A new dictionary with string keys and values
        /// </summary>
        /// <returns>A Dictionary with all the data in the bidirectional dictionary</returns>
        public Dictionary<string, string> ToStringDict() => _dict.ToDictionary(p => p.First, p => p.Second);

        public void AddRange(IEnumerable<KeyValuePair<Guid, Guid>> data)
        {
            // Each pair goes through AddRecord, so repeated keys overwrite rather than throw.
            foreach (var d in data)
                AddRecord(d.Key, d.Value);
        }
    }
}
