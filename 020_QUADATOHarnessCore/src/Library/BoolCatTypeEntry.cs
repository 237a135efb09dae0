using System;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Library
{
    #region CategoryType:checked

    /// <summary>
    /// Konverzne znackovy typ, pro pouziti v Setupu - configurace.
    /// Pridan extracheck, ktery urci zdali je CheckBox ve stromu zaskrtnout.
    /// </summary>
    [Serializable]
    [SerializedClass("boolcattypeentry")]
    public class BoolCatTypeEntry : ICloneable//<- interface slouzici klonovani
    {
        [Serialized("check")]
        public bool Checked;

        [Serialized("cat")]
        public CategoryType Cattype;

        /// <summary>
        /// New entries are checked by default. This default also applies to the copy and
        /// single-argument constructors before their own assignments.
        /// </summary>
        public BoolCatTypeEntry() { Checked = true; }
        public BoolCatTypeEntry(CategoryType c, bool check)
        {
            Cattype = c;
            Checked = check;
        }
        public BoolCatTypeEntry(CategoryType c) : this() { Cattype = c; }
        public BoolCatTypeEntry(BoolCatTypeEntry from) : this()
        {
            Cattype = from.Cattype;
            Checked = from.Checked;
        }

        public object Clone()
        {
            return new BoolCatTypeEntry(this);
        }
    }
    #endregion CategoryType:checked
}
