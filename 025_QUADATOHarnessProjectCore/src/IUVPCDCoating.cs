/*
 * Declares coating properties published through UvpClass and UvpProperty attributes: length,
 * material text, combined material and length text, and the coated wire.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

    [UvpClass("IUVPCDCoating", "pgnCoating", "pgdCoating", "PropGrid")]
    public interface IUVPCDCoating {

        [UvpProperty("CoatingLength", "pgnCoatingLength", "pgdCoatingLength", "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
        ValueHolder CoatingLength { get; }

        [UvpProperty("CoatingMaterialStr", "pgnCoatingMaterial", "pgdCoatingMaterial", "PropGrid")]
        string CoatingMaterialStr { get; }

        [UvpProperty("CoatingMaterialLength", "pgnCoatingMaterialLength", "pgdCoatingMaterialLength", "PropGrid")]
        string CoatingMaterialAndLength { get; }

        /// <summary>
        /// Unlike the other three properties, this attribute uses Studio rather than PropGrid as
        /// its fourth argument, and returns a wire contract instead of a value.
        /// </summary>
        [UvpProperty("CoatingWire", "OccCWire", "OccCWire", "Studio")]
        IUVPNBWireOccurrence WireForUvp { get; }
    }
}
