/*
 * Persistable identifier for an imported occurrence. It holds the name, library id, variant, P8
 * object id and full DT, the owning assembly occurrence name, and rapid and ignored flags. Values
 * are set only through the constructors, except for the two flags, which stay writable. The
 * derived checks report whether P8 data or an assembly name is present.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [SerializedClass("import_itemID")]
    public class ItemID
    {
        [Serialized("occname")]
        protected string _occName;

        [Serialized("libID")]
        protected string _occLibID;

        [Serialized("variant")]
        protected string _variant;

        [Serialized("p8ObjectID")]
        protected string _p8ObjectID;

        [Serialized("p8FullDT")]
        protected string _p8FullDt;

        [Serialized("aon")]
        protected string _asmOccName;

        [Serialized("rapid")]
        protected bool _isRapid;

        [Serialized("ignored")]
        protected bool _isIgnored;

        /// <summary>
        /// Leaves all strings null and both flags false.
        /// </summary>
        public ItemID()
        {
        }

        /// <summary>
        /// The shorter constructors chain to the six-argument one, passing null for every value
        /// they omit.
        /// </summary>
        public ItemID(string occName)
            : this(occName, null, null)
        {
        }

        public ItemID(string occName, string occLibID, string variant)
            : this(occName, occLibID, variant, null, null, null)
        {
        }

        public ItemID(string occName, string occLibID, string variant, string p8ObjectID, string p8FullDT, string asmOccName)
        {
            OccName = occName;
            OccLibID = occLibID;
            Variant = variant;
            P8ObjectID = p8ObjectID;
            P8FullDT = p8FullDT;
            AsmOccName = asmOccName;
            // IsRapid starts from the IsNullOrEmpty check on the library id and can be changed
            // afterwards through its setter.
            IsRapid = occLibID.IsNullOrEmpty();
        }

        public bool IsP8IDFormat
        {
            // True only when both P8 values are non-null; empty strings still count as present.
            get { return P8ObjectID != null && P8FullDT != null; }
        }

        public string OccName
        {
            get { return _occName; }
            private set { _occName = value; }
        }

        public string OccLibID
        {
            get { return _occLibID; }
            private set { _occLibID = value; }
        }

        public string Variant
        {
            get { return _variant; }
            private set { _variant = value; }
        }

        public string P8ObjectID
        {
            get { return _p8ObjectID; }
            private set { _p8ObjectID = value; }
        }

        public string P8FullDT
        {
            get { return _p8FullDt; }
            private set { _p8FullDt = value; }
        }

        public string AsmOccName
        {
            get { return _asmOccName; }
            private set { _asmOccName = value; }
        }

        public bool IsRapid
        {
            get { return _isRapid; }
            set { _isRapid = value; }
        }

        public bool IsIgnored
        {
            get { return _isIgnored; }
            set { _isIgnored = value; }
        }

        /// <summary>
        /// Null and empty both count as not coming from an assembly.
        /// </summary>
        public bool IsFromAssembly { get { return !string.IsNullOrEmpty(AsmOccName); } }
    }
}
