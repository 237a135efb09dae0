using QUADATO.Harness.MathLib.Utils.Dimensions;

namespace QUADATO.Harness.API.Common.Enums
{
    /// <summary>
    /// The program's dimension orientation as the API's: same numbering, so a cast by value (the
    /// setters of the dimension wrappers cast back the same way).
    /// </summary>
    internal static class DimOrientationExtensions
    {
        internal static ApiDimensionOrientation ToApi(this DimOrientation orientation)
        {
            return (ApiDimensionOrientation)orientation;
        }
    }
}
