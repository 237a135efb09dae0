/*
 * Persistable list of StringPair key/value entries, with conversion to and from
 * Dictionary<string,string> and linear lookups by key or by value.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("stringpairlst")]
    public class StringPairList : List<StringPair>
    {
        public StringPairList()
        {
        }

        public StringPairList(IEnumerable<StringPair> e) : base(e)
        {
        }

        /// <summary>
        /// Entries are added in the dictionary's enumeration order.
        /// </summary>
        public StringPairList(Dictionary<string, string> d)
        {
            foreach (KeyValuePair<string, string> item in d)
            {
                Add(new StringPair(item.Key, item.Value));
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when two entries share a key, so the list must
        /// hold unique, non-null keys to convert.
        /// </summary>
        public Dictionary<string, string> GetDict()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (StringPair item in this)
            {
                result.Add(item.K, item.V);
            }

            return result;
        }

        /// <summary>
        /// Scans in list order and returns the key of the first entry whose value matches, or null
        /// when none does.
        /// </summary>
        public string GetKeyByValue(string value)
        {
            foreach (StringPair item in this)
            {
                if (item.V == value)
                {
                    return item.K;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the value of the first entry with a matching key, compared case-sensitively, or
        /// null when none matches.
        /// </summary>
        public string GetValueByKey(string key)
        {
            foreach (StringPair item in this)
            {
                if (item.K == key)
                {
                    return item.V;
                }
            }

            return null;
        }
    }
}
