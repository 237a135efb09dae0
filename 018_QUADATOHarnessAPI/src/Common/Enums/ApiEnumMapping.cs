/*
 * Translates vertical text alignment between the API enum and the nailboard renderer enum, in both
 * directions, with a switch expression for each. Three values are paired: bottomFixed with Bottom,
 * Block with Middle, and Top with Top.
 */
using HpdVAlign = QUADATO.Harness.Graphics.Renderables.Nailboard.VAlignEnum;

namespace QUADATO.Harness.API.Common.Enums {
    /// <summary>
    /// @since 2.2.1
    /// Contains internal static helper methods for API <-> HPD enum mapping.
    /// </summary>
    internal static class ApiEnumMapping {
        #region Internal static methods

        #region HpdVAlign

        internal static ApiTextVerticalAlign MapVerticalAlignToApi(HpdVAlign valign) {
            // Any renderer value outside the three pairs, HpdVAlign.None included, falls to
            // ApiTextVerticalAlign.None.
            return valign switch {
                HpdVAlign.bottomFixed => ApiTextVerticalAlign.Bottom,
                HpdVAlign.Block => ApiTextVerticalAlign.Middle,
                HpdVAlign.Top => ApiTextVerticalAlign.Top,
                _ => ApiTextVerticalAlign.None,
            };
        }

        internal static HpdVAlign MapVerticalAlignToHpd(ApiTextVerticalAlign valign) {
            // ApiTextVerticalAlign.None and any unpaired value map to HpdVAlign.None. Only Bottom,
            // Middle and Top come back unchanged after a round trip.
            return valign switch {
                ApiTextVerticalAlign.Bottom => HpdVAlign.bottomFixed,
                ApiTextVerticalAlign.Middle => HpdVAlign.Block,
                ApiTextVerticalAlign.Top => HpdVAlign.Top,
                _ => HpdVAlign.None,
            };
        }

        #endregion
        #endregion
    }
}
