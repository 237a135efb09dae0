/*
 * Extends the wire base with electrical class, separation code, maximum voltage and minimum bend
 * radius, and is the layer that IUVPDOccWire builds on.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDOccWireBase", "OccWireBase", "OccWireBase", "Studio", UVPEnvironment.PLATFORM)]
  public interface IUVPDOccWireBaseWithProperty : IUVPDOccWireBase
    {
    /// <summary>
    /// ElClass and SeparationCode are the only members in this wire chain with setters, so an
    /// implementing class must accept writes to both while every other wire member stays read-only
    /// through these interfaces.
    /// </summary>
    [UvpProperty(
      "ElClass",
      "pgnClass",
      "pgdClass",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string ElClass { get; set; }

    [UvpProperty(
      "SeparationCode",
      "pgnSeparationCode",
      "pgdSeparationCode",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string SeparationCode { get; set; }

    /// <summary>
    /// MaxVoltage and MinBendRadius_VH are ValueHolder quantities, tagged VOLTAGE and LENGTH
    /// respectively.
    /// </summary>
    [UvpProperty(
      "MaxVoltage",
      "pgnMaxVoltage",
      "pgdMaxVoltage",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.VOLTAGE
      )
    ]
    ValueHolder MaxVoltage { get; }

    [UvpProperty(
      "MinBendRadius_VH",
      "pgnMaxBendRadius",
      "pgdMaxBendRadius",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.LENGTH
      )
    ]
    ValueHolder MinBendRadius_VH { get; }
    }
  }
