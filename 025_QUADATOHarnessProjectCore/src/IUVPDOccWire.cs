/*
 * Defines the formboard wire occurrence on top of IUVPDOccWireBaseWithProperty. It adds core size,
 * material, imprint, resistivity, strands, insulation and maximum current to the outside diameter,
 * library properties and occurrence members that come in through that chain. Every member here is
 * read-only. Each member's UvpProperty attribute gives a name and two PropGrid keys, and the
 * measured values also get a unit class.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDOccWire", "OccWire", "OccWire", "Studio", UVPEnvironment.PLATFORM_PROJECT_FORMBOARD)]
  public interface IUVPDOccWire : IUVPDOccWireBaseWithProperty
    {
    /// <summary>
    /// CoreDiameter reuses the pgnCoreSize/pgdCoreSize keys that IUVPDOccWireTerminal gives
    /// CoreSizeInterval, so two differently named attributes share the same keys.
    /// </summary>
    [UvpProperty(
      "CoreDiameter",
      "pgnCoreSize",
      "pgdCoreSize",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      UnitClass = UNIT_CLASS.LENGTH,
      LrsNamespace = "PropGrid"
      )
    ]
    ValueHolder CoreDiameter { get; }

    [UvpProperty(
      "MaterialCode",
      "pgnMaterialCode",
      "pgdMaterialCode",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string MaterialCode { get; }

    [UvpProperty(
      "Imprint",
      "pgnImprint",
      "pgdImprint",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string Imprint { get; }

    [UvpProperty(
      "Resistivity",
      "pgnResistivity",
      "pgdResistivity",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.RESISTIVITY
      )
    ]
    ValueHolder Resistivity { get; }

    /// <summary>
    /// Strands is declared as a string with no unit class, so callers receive its value as text
    /// rather than as a ValueHolder quantity.
    /// </summary>
    [UvpProperty(
      "Strands",
      "pgnStrands",
      "pgdStrands",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string Strands { get; }

    [UvpProperty(
      "Insulation",
      "pgnInsulation",
      "pgdInsulation",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    bool Insulation { get; }

    [UvpProperty(
      "MaxCurrent",
      "pgnMaxCurrent",
      "pgdMaxCurrent",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.CURRENT
      )
    ]
    ValueHolder MaxCurrent { get; }
    }
  }
