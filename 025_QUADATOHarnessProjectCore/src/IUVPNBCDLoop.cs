/*
 * Defines a loop occurrence built on IUVPNBLeadingPart that exposes the number of loops together
 * with a diameter and a length.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBCDLoop", "OCC_TYPE.nLOOP", "OCC_TYPE.nLOOP", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBCDLoop : IUVPNBLeadingPart
    {
    /// <summary>
    /// Loops is a string with no unit class, whereas Diameter and Length are ValueHolder members
    /// under UNIT_CLASS.LENGTH.
    /// </summary>
    [UvpProperty(
    "Loops",
    "pgnLoops",
    "pgdLoops",
    "PropGrid"
    )
  ]
    string Loops {
      get;
      }

    [UvpProperty(
    "Diameter",
    "pgnDiameter",
    "pgdDiameter",
    "PropGrid",
    UNIT_CLASS.LENGTH
    )
  ]
    ValueHolder Diameter {
      get;
      }

    [UvpProperty(
    "Length",
    "pgnLength",
    "pgdLength",
    "PropGrid",
    UNIT_CLASS.LENGTH
    )
  ]
    ValueHolder Length {
      get;
      }
    }
  }
