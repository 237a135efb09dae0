/*
 * Defines the label occurrence on IUVPNBLibOccurrence, exposing its text, width, colour and size.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBLabel", "OCC_TYPE.nLABEL", "OCC_TYPE.nLABEL", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBLabel : IUVPNBLibOccurrence
    {
    [UvpProperty(
      "LabelText",
      "pgnLabelText",
      "pgdLabelText",
      "PropGrid"
      )]
    String LabelText {
      get;
      }

    /// <summary>
    /// LabelWidth and LabelSize_VH combine a positional PropGrid argument with a named UnitClass of
    /// LENGTH instead of passing the unit class positionally.
    /// </summary>
    [UvpProperty(
      "LabelWidth",
      "pgnWidth",
      "pgdWidth",
      "PropGrid",
            UnitClass = UNIT_CLASS.LENGTH)]
    ValueHolder LabelWidth {
      get;
      }

    /// <summary>
    /// LabelColor is the only member here with a setter, so an implementing class must accept a new
    /// FlexColor.
    /// </summary>
    [UvpProperty(
      "LabelColor",
      "pgnColor",
      "pgdColor",
      "PropGrid")]
    FlexColor LabelColor { get; set; }

    [UvpProperty(
    "LabelSize_VH",
    "pgnSize",
    "pgdSize",
    "PropGrid",
          UnitClass = UNIT_CLASS.LENGTH
    )]
    ValueHolder LabelSize_VH {
      get;
      }
    }
  }
