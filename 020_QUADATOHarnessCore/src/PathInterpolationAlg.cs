namespace QUADATO.Harness.Core
{
    /// <summary>
    /// CatmullRomEnh is 0 and the default; append new members to keep numbers.
    /// </summary>
    public enum PathInterpolationAlg {CatmullRomEnh,Rounded}
}
