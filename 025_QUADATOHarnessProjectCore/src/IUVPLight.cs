/*
 * Defines the light as a specialised splice, adding rated current and power consumption as
 * read-only ValueHolder quantities.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBLight", "OCC_TYPE.cLIGHT", "OCC_TYPE.cLIGHT", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPLight : IUVPNBSplice
    {
    /// <summary>
    /// The attribute name NominalCurrent differs from the member name RatedCurrent, while the
    /// pgnRatedCurrent/pgdRatedCurrent keys match IUVPFuse.RatedCurrent.
    /// </summary>
    [UvpProperty(
      "NominalCurrent",
      "pgnRatedCurrent",
      "pgdRatedCurrent",
      "PropGrid",
      UNIT_CLASS.CURRENT
      )]
    ValueHolder RatedCurrent {
      get;
      }

    [UvpProperty(
      "PowerConsumption",
      "pgnConsumption",
      "pgdConsumption",
      "PropGrid",
      UNIT_CLASS.POWER
      )]
    ValueHolder PowerConsumption {
      get;
      }
    }
  }
