/*
 * Defines the fuse as a specialised splice, adding rated current and response time as read-only
 * ValueHolder quantities.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBFuse", "OCC_TYPE.cFUSE", "OCC_TYPE.cFUSE", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPFuse : IUVPNBSplice
    {
    /// <summary>
    /// The attribute's name string is MaxCurrent while the member is RatedCurrent, and renaming the
    /// member leaves that string unchanged.
    /// </summary>
    [UvpProperty(
      "MaxCurrent",
      "pgnRatedCurrent",
      "pgdRatedCurrent",
      "PropGrid",
      UNIT_CLASS.CURRENT
      )]
    ValueHolder RatedCurrent { get; }

    [UvpProperty(
      "TimeToRespond",
      "pgnResponseTime",
      "pgdResponseTime",
      "PropGrid",
      UNIT_CLASS.TIME
      )]
    ValueHolder TimeToRespond { get; }

    }
  }
