namespace QUADATO.Harness.MathLib.Utils.Dimensions
{
    /// <summary>
    /// Direction a dimension measures in. Callers also spell Horizontal as Hor; DONeither (neither horizontal nor
    /// vertical, i.e. along the measured points) is <see cref="Aligned"/>.
    /// </summary>
    public enum DimOrientation
    {
        /// <summary>Not decided yet.</summary>
        Unset,
        Horizontal,
        Vertical,
        /// <summary>Along the line between the measured points.</summary>
        Aligned
    }
}
