using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// The API's nine-cell alignment as the program's text location (a horizontal and a vertical
    /// part) and back: rows Top/Middle/Bottom, columns Left/Centered/Right; None is the invalid
    /// location.
    /// </summary>
    internal static class ApiAlignmentMapping
    {
        private static readonly TxtHLocation[] Columns = { TxtHLocation.Left, TxtHLocation.Center, TxtHLocation.Right };
        private static readonly TxtVLocation[] Rows = { TxtVLocation.Top, TxtVLocation.Center, TxtVLocation.Bottom };

        internal static ApiHorizontalVerticalAlignment MapHpDLocation(this FlexLocation location)
        {
            int column = Array.IndexOf(Columns, location.HLocation);
            int row = Array.IndexOf(Rows, location.VLocation);
            if (column < 0 || row < 0)
            {
                return ApiHorizontalVerticalAlignment.None;
            }

            return (ApiHorizontalVerticalAlignment)(row * 3 + column);
        }

        internal static FlexLocation MapApiAlignment(this ApiHorizontalVerticalAlignment alignment)
        {
            if (alignment == ApiHorizontalVerticalAlignment.None)
            {
                return FlexLocation.Invalid;
            }

            int cell = (int)alignment;
            return new FlexLocation(Columns[cell % 3], Rows[cell / 3]);
        }
    }
}
