using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Separate contract so bundles and twists can share one settable outside diameter.
    /// </summary>
    public interface IOutsideDiameter
    {
        /// <summary>
        /// Outside diameter (OutsideDiameter)
        /// Outside diameter of the bundle or cable twist occurrence, used to calculate the layout. WARNING: Used for 3D display and diameter of some elements.
        /// </summary>
        LengthProperty OutsideDiameter { get; set; }
    }
}
