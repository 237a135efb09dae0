using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Extension methods on ILibWire.
    /// </summary>
    public static class ILibWireExtension
    {
        /// <summary>
        /// Returns true if this wire has more than one color.
        /// </summary>
        /// <param name="w">This wire</param>
        /// <returns>true if multicolor</returns>
        public static bool IsMulticolor(this ILibWire w)
        {
            // A wire counts as multicolor whenever its stripe color is anything other than
            // Invalid.
            return w.StripeColor_FC != FlexColor.Invalid;
        }
    }
}
