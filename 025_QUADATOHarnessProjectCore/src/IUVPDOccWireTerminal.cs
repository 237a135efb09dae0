/*
 * Defines the formboard wire terminal occurrence from the occurrence and library-property
 * contracts plus material, plating, gender, protection and crimp data and several lengths, all
 * read-only. It does not derive from IUVPDOccWireBase, so it declares its own OutsideDiameter with
 * the same attribute values as the one declared there.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDOccWireTerminal", "OccWireTerminal", "OccWireTerminal", "Studio", UVPEnvironment.PLATFORM_PROJECT_FORMBOARD)]
  public interface IUVPDOccWireTerminal : IUVPOccurrence, IUVPLibProperties
    {
    /// <summary>
    /// BaseMaterial and Plating are ValueHolder members under UNIT_CLASS.CUSTOM rather than a
    /// physical unit such as LENGTH.
    /// </summary>
    [UvpProperty(
      "BaseMaterial",
      "pgnBaseMaterial",
      "pgdBaseMaterial",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.CUSTOM
      )
    ]
    ValueHolder BaseMaterial { get; }

    [UvpProperty(
      "Plating",
      "pgnPlating",
      "pgdPlating",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.CUSTOM
      )
    ]
    ValueHolder Plating { get; }

    [UvpProperty(
      "WithProtection",
      "pgnWithProtection",
      "pgdWithProtection",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    bool WithProtection { get; }

    /// <summary>
    /// Gender is the only CUSTOM-unit member here typed as a String instead of a ValueHolder.
    /// </summary>
    [UvpProperty(
      "Gender",
      "pgnWireTerminalGender",
      "pgdWireTerminalGender",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.CUSTOM
      )
    ]
    String Gender { get; }

    [UvpProperty(
      "InsulationCrimp",
      "pgnInsulationCrimp",
      "pgdInsulationCrimp",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    bool InsulationCrimp { get; }

    /// <summary>
    /// CoreSizeInterval shares the pgnCoreSize/pgdCoreSize keys with IUVPDOccWire.CoreDiameter.
    /// </summary>
    [UvpProperty(
      "CoreSizeInterval",
      "pgnCoreSize",
      "pgdCoreSize",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      UnitClass = UNIT_CLASS.LENGTH,
      LrsNamespace = "PropGrid"
      )
    ]
    ValueHolder CoreSizeInterval { get; }

    [UvpProperty(
    "OutsideDiameter",
    "pgnOutsideDiameter",
    "pgdOutsideDiameter",
    Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
    UnitClass = UNIT_CLASS.LENGTH,
    LrsNamespace = "PropGrid"
    )
  ]
    ValueHolder OutsideDiameter { get; }

    /// <summary>
    /// StripLength and AddOnLength also appear on IUVPNBSplice under the same names and keys, where
    /// they are written as positional attribute arguments with no Environment.
    /// </summary>
    [UvpProperty(
      "StripLength",
      "pgnStripLength",
      "pgdStripLength",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      UnitClass = UNIT_CLASS.LENGTH,
      LrsNamespace = "PropGrid"
      )
    ]
    ValueHolder StripLength { get; }

    [UvpProperty(
      "AddOnLength",
      "pgnAddOnLength",
      "pgdAddOnLength",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      UnitClass = UNIT_CLASS.LENGTH,
      LrsNamespace = "PropGrid"
      )
    ]
    ValueHolder AddOnLength { get; }
  }
  }
