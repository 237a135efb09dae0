/*
 * Defines the root wire occurrence contract for the platform-wide environment by joining the
 * occurrence, library-property and platform-identification contracts, and adds only a read-only
 * OutsideDiameter length that derived wire interfaces inherit.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDOccControlPath", "OccWireBase", "OccWireBase", "Studio", UVPEnvironment.PLATFORM)]
  public interface IUVPDOccWireBase : IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable
    {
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
    }
  }
