/*
 * Defines the cable occurrence on top of IUVPNBWireBaseWithProperty and adds only a read-only
 * major colour, typed as a FlexColor from the styling library.
 */
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBCable", "OCC_TYPE.nCABLE", "OCC_TYPE.nCABLE", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBCable : IUVPNBWireBaseWithProperty
    {
    [UvpProperty(
      "ColorMajor",
      "pgnColor",
      "pgdColor",
      "PropGrid")]
    FlexColor ColorMajor { get; }
    }
  }
