using System;
using System.Collections.Generic;

namespace QUADATO.Harness.MathLib.Lists
{
    /// <summary>
    /// A list of real numbers (older files store distance lists as this type; read as a removed field).
    /// </summary>
    [Serializable]
    public class RealList : List<float>
    {
        public RealList()
        {
        }

        public RealList(IEnumerable<float> values)
            : base(values)
        {
        }
    }
}
