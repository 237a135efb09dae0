using System;
using System.Collections.Generic;

namespace QUADATO.Harness.MathLib.Lists
{
    /// <summary>
    /// Point lists by key (e.g. the bend points of a drawing segment per path).
    /// </summary>
    [Serializable]
    public class Point2ListDictionary : Dictionary<string, Point2List>
    {
        public Point2ListDictionary()
        {
        }
    }
}
