/*
 * Extends the full-pin-name wire row with P8 object, library, DT and cable identifiers at import
 * indexes 30 to 40, all persisted under the Serialized keys shown. The protected flags and the
 * gender and type codes are persisted only. They lack ImportItem and are not public, so the
 * reflection column list never includes them.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [SerializedClass("p8importitemID")]
    public class Obsolete_P8ImportItem : WireImportItemFullPinName
    {
        /// <summary>
        /// Indexes start at 30, above every base column, so in sort order these become the last
        /// columns of the row.
        /// </summary>
        [ImportItem("WIRE_OBJ_ID", 30)]
        [Serialized("wobjid")]
        public string WireObjectId = "";

        [ImportItem("CABLE_LIB_ID", 31)]
        [Serialized("clibid")]
        public string CableLibId = "";

        [ImportItem("CABLE_OBJ_ID", 32)]
        [Serialized("cobjid")]
        public string CableObjectId = "";

        [ImportItem("PART_FROM_LIB_ID", 33)]
        [Serialized("fromlibid")]
        public string PartFromLibID = "";

        [ImportItem("PART_FROM_OBJ_ID", 34)]
        [Serialized("fromobjid")]
        public string PartFromObjectID = "";

        [ImportItem("PART_TO_LIB_ID", 35)]
        [Serialized("tolibid")]
        public string PartToLibID = "";

        [ImportItem("PART_TO_OBJ_ID", 36)]
        [Serialized("toobjid")]
        public string PartToObjectID = "";

        [ImportItem("PART_FROM_DT", 37)]
        [Serialized("fromdt")]
        public string PartFromFullDT = "";

        [ImportItem("PART_TO_DT", 38)]
        [Serialized("todt")]
        public string PartToFullDT = "";

        [ImportItem("CABLE_DT", 39)]
        [Serialized("cabledt")]
        public string CableFullDT = "";

        [ImportItem("WIRE_DT", 40)]
        [Serialized("wiredt")]
        public string WireFullDT = "";

        [Serialized("rapid")]
        protected bool _isRapid = false;

        [Serialized("ignored")]
        protected bool _isIgnored = false;

        [Serialized("aresolvew")]
        protected bool _autoResolveWires = false;

        [Serialized("p8gendF")] //sifre gender-a
        protected int _p8GenderFrom = 1;
        [Serialized("p8genT")]
        protected int _p8GenderTo = 1;
        

        [Serialized("p8typeF")]
        protected int _p8TypeFrom = 103;
        [Serialized("p8typeT")]
        protected int _p8TypeTo = 103;
    }
}
