namespace QUADATO.Harness.Core
{
    /// <summary>
    /// CatmullRomEnh is 0 and the default; append new members to keep numbers.
    /// </summary>
    public enum PathInterpolationAlg
    {
        CatmullRomEnh,
        Rounded,
        // Appended for 025's control paths (no member above means them):
        Linear,
        Interpolation,
        Bundle,
        Native,
        DiameterInterpolationBetweenCP
    }
}
