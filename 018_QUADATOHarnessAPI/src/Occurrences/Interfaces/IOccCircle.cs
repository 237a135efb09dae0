namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    /// <summary>
    /// A 2D circle inside the 2DPage
    /// </summary>
    /// <remarks>
    /// The type of line is defined by the applied line-style. The circle area can only be filled within a 2D page (the 2D page paper sheet is not part, The smallest margin is the paper's border). The filling status might be reflected by geometric circle model that the user retrieves from the kernel object.
    /// </remarks>
    public interface IOccCircle : I2DGeometricObjectWithClosedLine
    {
        /// <summary>
        /// Circle's radius
        /// </summary>
        LengthProperty Radius { get; set; }
    }
}
