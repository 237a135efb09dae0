using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Collections
{
    /// <summary>
    /// List of integers, serializable
    /// </summary>
    [Serializable]
    [SerializedClass("iList")]
    public class IntList : List<int>
    {
        /// <summary>
        /// Initializes a new instance of the IntList class that is empty and has the default initial capacity.
        /// </summary>
        public IntList() : base() { }

        /// <summary>
        /// Initializes a new instance of the IntList class that is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public IntList(int capacity) : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the  IntList class with the items from an IEnumerable.
        /// </summary>
        /// <param name="collection">The IEnumerable of values the new list will contain.</param>
        public IntList(IEnumerable<int> collection) : base(collection) { }
    }
}
