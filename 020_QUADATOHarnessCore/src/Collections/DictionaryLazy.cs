using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// a dictionary that can return values for any key, not just existing ones
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [Serializable]
    public class DictionaryLazy<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public DictionaryLazy() : base() { }
        public DictionaryLazy(int capacity) : base(capacity) { }
        protected DictionaryLazy(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The indexer hides Dictionary's, so a missing key reads as default(TValue) without being
        /// stored. Access through a Dictionary reference still throws on a missing key.
        /// </summary>
        public new TValue this[TKey key]
        {
            get
            {
                TValue vlu;
                if (!base.TryGetValue(key, out vlu))
                    vlu = default(TValue);
                return vlu;
            }

            set
            {
                base[key] = value;
            }
        }
    }
}
