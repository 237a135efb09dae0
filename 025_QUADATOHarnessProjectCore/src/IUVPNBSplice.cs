/*
 * Defines the splice occurrence on IUVPNBConnectorBase, adding size, add-on length and strip
 * length as ValueHolder lengths; IUVPFuse and IUVPLight derive from it and inherit all three.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBSplice", "OCC_TYPE.nSPLICE", "OCC_TYPE.nSPLICE", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBSplice : IUVPNBConnectorBase
    {
    /// <summary>
    /// SpliceSize_VH shares the pgnSize/pgdSize keys with IUVPNBLabel.LabelSize_VH.
    /// </summary>
    [UvpProperty(
      "SpliceSize_VH",
      "pgnSize",
      "pgdSize",
      "PropGrid",
      UNIT_CLASS.LENGTH
      )]
    ValueHolder SpliceSize_VH {
      get;
      }

    [UvpProperty(
      "AddOnLength",
      "pgnAddOnLength",
      "pgdAddOnLength",
      "PropGrid",
      UNIT_CLASS.LENGTH
      )
    ]
    ValueHolder AddOnLength {
      get;
      }

    [UvpProperty(
      "StripLength",
      "pgnStripLength",
      "pgdStripLength",
      "PropGrid",
      UNIT_CLASS.LENGTH
      )]
    ValueHolder StripLength {
      get;
      }
    }
  }
