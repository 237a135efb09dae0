/*
 * Defines the formboard wrap tape occurrence by adding thickness, width and two overlap measures,
 * all read-only ValueHolder members, to the occurrence and library-property contracts.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDOccWrapTape", "OccWrapTape", "OccWrapTape", "Studio", UVPEnvironment.PLATFORM_PROJECT_FORMBOARD)]
  public interface IUVPDOccWrapTape : IUVPOccurrence, IUVPLibProperties
    {
    [UvpProperty(
      "Thickness_VH",
      "pgnThickness",
      "pgdThickness",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.LENGTH
      )
    ]
    ValueHolder Thickness_VH { get; }

    [UvpProperty(
      "Width_VH",
      "pgnWidth",
      "pgdWidth",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.LENGTH
      )
    ]
    ValueHolder Width_VH { get; }

    /// <summary>
    /// OverlapL_VH gives the overlap as a length, keyed pgnOverlapLength and tagged
    /// UNIT_CLASS.LENGTH like thickness and width.
    /// </summary>
    [UvpProperty(
      "OverlapL_VH",
      "pgnOverlapLength",
      "pgdOverlapLength",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.LENGTH
      )
    ]
    ValueHolder OverlapL_VH { get; }

    /// <summary>
    /// OverlapP_VH gives the same overlap under the ratio keys with UNIT_CLASS.NONE, so it carries
    /// no unit.
    /// </summary>
    [UvpProperty(
      "OverlapP_VH",
      "pgnOverlapRatio",
      "pgdOverlapRatio",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid",
      UnitClass = UNIT_CLASS.NONE
      )
    ]
    ValueHolder OverlapP_VH { get; }
    }
  }
