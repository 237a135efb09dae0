using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A list of value holder lists: the positions of a multi-point object (a polyline, polygon or
    /// spline), one ValueHolderList per point. It is set on its owner only as a whole.
    /// </summary>
    [Serializable]
    public class ValueHolderListList : List<ValueHolderList>
    {
        public ValueHolderListList()
        {
        }

        public ValueHolderListList(IEnumerable<ValueHolderList> items)
            : base(items)
        {
        }

        /// <summary>
        /// The point an editor shows first; out of range (the default -1) means the first point.
        /// </summary>
        public int DefaultIndex { get; set; } = -1;

        /// <summary>
        /// Deep copy: each point's list (and each of its value holders) is cloned, so edits of the copy
        /// leave this list unchanged.
        /// </summary>
        public ValueHolderListList Clone()
        {
            var result = new ValueHolderListList();
            foreach (var list in this)
            {
                result.Add(list?.Clone());
            }
            result.DefaultIndex = DefaultIndex;
            return result;
        }
    }
}
