namespace QUADATO.Harness.MathLib.Utils.Dimensions
{
    /// <summary>
    /// Direction a dimension measures in. Callers also spell Horizontal as Hor; DONeither (neither horizontal nor
    /// vertical, i.e. along the measured points) is <see cref="Aligned"/>.
    /// </summary>
    public enum DimOrientation
    {
        // The numbers are those of the API's ApiDimensionOrientation (018 converts by cast).
        /// <summary>Not decided yet.</summary>
        Unset = 0,
        /// <summary>Along the line between the measured points.</summary>
        Aligned = 1,
        Horizontal = 2,
        Vertical = 3
    }
}
