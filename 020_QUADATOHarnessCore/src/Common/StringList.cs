/*
 * Persistable list types for strings and GUIDs, a string-to-string-list dictionary, and a
 * key/value string pair; each collection has a Clone that returns a new container with the same
 * contents.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("strlist")]
    public class StringList : List<string>
    {
        public StringList()
        {
        }

        public StringList(int capacity)
            : base(capacity)
        {
        }

        public StringList(IEnumerable<string> s)
            : base(s)
        {
        }

        /// <summary>
        /// New list with the same string references; strings are immutable, so the copy is
        /// independent.
        /// </summary>
        public StringList Clone()
        {
            return new StringList(this);
        }
    }

    [Serializable]
    [SerializedClass("guidlist")]
    public class GuidList : List<Guid>
    {
        public GuidList()
        {
        }

        public GuidList(int capacity)
            : base(capacity)
        {
        }

        public GuidList(IEnumerable<Guid> s)
            : base(s)
        {
        }

        public GuidList Clone()
        {
            return new GuidList(this);
        }
    }


    [SerializedClass("strdict")]
    public class StringListDict : Dictionary<string, StringList>
    {
        /// <summary>
        /// Gives every key its own new StringList, so adding to or removing from a cloned list
        /// leaves the original lists unchanged.
        /// </summary>
        public StringListDict Clone()
        {
            var clone = new StringListDict();

            foreach (KeyValuePair<string, StringList> kvp in this)
            {
                clone.Add(kvp.Key, new StringList(kvp.Value));
            }

            return clone;
        }
    }

    /// <summary>
    /// Key/value pair of strings persisted under the attributes "k" and "v".
    /// </summary>
    [Serializable]
    [SerializedClass("stringpair")]
    public class StringPair
    {
        [SerializedAttribute("k")]
        public string K;
        [SerializedAttribute("v")]
        public string V;

        public StringPair()
        {
        }

        public StringPair(string k, string v)
        {
            K = k;
            V = v;
        }
    }
}
