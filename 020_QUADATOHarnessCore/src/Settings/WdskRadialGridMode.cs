/*
 * Radial grid mode: FixedDistance 0 or FixedCount 1.
 */
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Settings
{
  public enum WdskRadialGridMode
  {
    FixedDistance,
    FixedCount
  }
}
