/*
 * Defines the project-environment node occurrence from the occurrence and library-property
 * contracts plus the connected pin name, strip length, coating flag, coating length and material,
 * and a link to the wire occurrence. Every attribute here sets Environment to PLATFORM_PROJECT
 * through a named argument.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore {
  [UvpClass("IUVPNBOccNode", "OCC_TYPE.nNODE", "OCC_TYPE.nNODE", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBOccNode:IUVPOccurrence, IUVPLibProperties {
    [UvpProperty("ConnectedPinName", "pgnConnectedPin", "pgdConnectedPin", Environment = UVPEnvironment.PLATFORM_PROJECT, LrsNamespace = "PropGrid")]
    string ConnectedPinName { get; }

    [UvpProperty("StripLength", "pgnStripLength", "pgdStripLength", Environment = UVPEnvironment.PLATFORM_PROJECT, UnitClass = UNIT_CLASS.LENGTH, LrsNamespace = "PropGrid")]
    ValueHolder StripLength { get; }

    /// <summary>
    /// Coating, CoatingLength and CoatingMaterialStr are independent getters, and nothing here
    /// links the length or material to the flag.
    /// </summary>
    [UvpProperty("Coating", "pgnCoating", "pgdCoating", Environment = UVPEnvironment.PLATFORM_PROJECT, LrsNamespace = "PropGrid")]
    bool Coating { get; }

    [UvpProperty("CoatingLength", "pgnCoatingLength", "pgdCoatingLength", Environment = UVPEnvironment.PLATFORM_PROJECT, UnitClass = UNIT_CLASS.LENGTH, LrsNamespace = "PropGrid")]
    ValueHolder CoatingLength { get; }

    [UvpProperty("CoatingMaterialStr", "pgnCoatingMaterial", "pgdCoatingMaterial", Environment = UVPEnvironment.PLATFORM_PROJECT, LrsNamespace = "PropGrid")]
    string CoatingMaterialStr { get; }

    /// <summary>
    /// WireForUvp uses OCC_TYPE.nWIRE for both keys and the Studio namespace, which is the
    /// namespace the UvpClass attributes name, rather than PropGrid.
    /// </summary>
    [UvpProperty("WireForUvp", "OCC_TYPE.nWIRE", "OCC_TYPE.nWIRE", Environment = UVPEnvironment.PLATFORM_PROJECT, UnitClass = UNIT_CLASS.LENGTH, LrsNamespace = "Studio")]
    IUVPNBWireOccurrence WireForUvp { get; }
    }
  }
