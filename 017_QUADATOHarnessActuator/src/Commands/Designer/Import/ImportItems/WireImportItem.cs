/*
 * Maps one wire row: the inherited ID, LIB and VAR columns, then both ends with part, pin,
 * terminal, terminal variant, strip, seal, seal variant and assembly. It also holds the cable ids,
 * options, harness, and electrical and separation classes. A non-blank CABLE_ID marks a cable
 * wire, which switches the common id to CABLE_WIRE_ID and the special id to CABLE_ID. The ItemID
 * properties wrap the parts, the wire and the cable as fresh identifiers.
 */
using System;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class WireImportItem : BaseLibImportItem, IDebuggerDisplayable
    {
        [ImportItem("PART_FROM", 3)]
        [Serialized("prtfrom")]
        public string PartFrom = "";

        [ImportItem("PIN_FROM", 4)]
        [Serialized("pinfrom")]
        public string PinFrom = "";

        [ImportItem("TERM_FROM", 5)]
        [Serialized("termfrom")]
        public string TerminalFrom = "";

        [ImportItem("TERMVARIANT_FROM", 6)]
        [Serialized("termvariantfrom")]
        public string TerminalVariantFrom = "";

        [ImportItem("STRIP_FROM", 7)]
        [Serialized("strpfrom")]
        public string StripFrom = "";

        /// <summary>
        /// The seal columns sit at indexes 18 to 21, after the classes, so column order differs
        /// from the order of the field declarations here.
        /// </summary>
        [ImportItem("SEAL_FROM", 18)]
        [Serialized("sealfrom")]
        public string SealFrom = "";

        [ImportItem("SEALVARIANT_FROM", 19)]
        [Serialized("sealvariantfrom")]
        public string SealVariantFrom = "";


        [ImportItem("PART_TO", 8)]
        [Serialized("prtto")]
        public string PartTo = "";

        [ImportItem("PIN_TO", 9)]
        [Serialized("pinto")]
        public string PinTo = "";

        [ImportItem("TERM_TO", 10)]
        [Serialized("termto")]
        public string TerminalTo = "";

        [ImportItem("TERMVARIANT_TO", 11)]
        [Serialized("termvariantto")]
        public string TerminalVariantTo = "";

        [ImportItem("STRIP_TO", 12)]
        [Serialized("strpto")]
        public string StripTo = "";

        [ImportItem("SEAL_TO", 20)]
        [Serialized("sealto")]
        public string SealTo = "";

        [ImportItem("SEALVARIANT_TO", 21)]
        [Serialized("seavariantlto")]
        public string SealVariantTo = "";


        [ImportItem("CABLE_ID", 13)]
        [Serialized("cblid")]
        public string CableId = "";

        [ImportItem("CABLE_WIRE_ID", 22)]
        [Serialized("cblwireid")]
        public string CableWireId = "";

        [ImportItem("OPTION", 14)]
        [Serialized("opts")]
        public string Options = "";

        [ImportItem("HARNESS", 15)]
        [Serialized("hrnec")]
        public string HarnessId = "";

        [ImportItem("EL_CLASS", 16)]
        [Serialized("elclass")]
        public string EletricalClass = "";

        [ImportItem("SEP_CLASS", 17)]
        [Serialized("sepclass")]
        public string SeparationClass = "";

        [ImportItem("ASM_FROM", 23)]
        [Serialized("asmfrom")]
        public string AssemblyFrom = "";

        [ImportItem("ASM_TO", 24)]
        [Serialized("asmto")]
        public string AssemblyTo = "";

        public bool IsCableWire
        {
            get { return !string.IsNullOrWhiteSpace(CableId); }
        }

        /// <summary>
        /// Uses IsNullOrEmpty, so whitespace-only assembly values on both ends still count as an
        /// assembly.
        /// </summary>
        public bool IsAssembly
        {
            //mora vazat i za cablewire i za keyboardwire
            get { return !String.IsNullOrEmpty(AssemblyFrom) && !String.IsNullOrEmpty(AssemblyTo); }
        }

        /// <summary>
        /// Overrides the base check: LIB may be blank, but the wire id and both part names are
        /// required.
        /// </summary>
        public override bool IsValid()
        {
            return !String.IsNullOrWhiteSpace(Id)
                && !String.IsNullOrWhiteSpace(PartFrom)
                && !String.IsNullOrWhiteSpace(PartTo);
        }

        public virtual string DebuggerDisplay
        {
            // Example: PartFrom A, PinFrom 1, PartTo B, PinTo 2, Id W1, LibId L and empty cable
            // ids give "A:1 -> B:2  as W1[L] === :".
            get { return String.Format("{0}:{1} -> {2}:{3}  as {4}[{5}] === {6}:{7}", PartFrom, PinFrom, PartTo, PinTo, Id, LibId, CableId, CableWireId); }
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Each access builds a new ItemID; the part and cable ids carry only a name, while the
        /// wire id also carries library and variant.
        /// </summary>
        public virtual ItemID PartFromItemID { get { return new ItemID(PartFrom); } }
        public virtual ItemID PartToItemID { get { return new ItemID(PartTo); } }
        public virtual ItemID WireItemID { get { return new ItemID(Id, LibId, VariantId); } }
        public virtual ItemID CableItemID { get { return new ItemID(CableId); } }

        /// <summary>
        /// For a cable wire the common id is CABLE_WIRE_ID; for example, with CableId C1 and
        /// CableWireId 3 it returns 3, and otherwise it returns Id.
        /// </summary>
        public override string GetCommonId()
        {
            if (!IsCableWire)
                return base.GetCommonId();

            return CableWireId;
        }

        /// <summary>
        /// Paired with GetCommonId, so a cable wire is identified by CableId together with
        /// CableWireId.
        /// </summary>
        public override string GetSpecialId()
        {
            if (!IsCableWire)
                return base.GetSpecialId();

            return CableId;
        }
    }
}
