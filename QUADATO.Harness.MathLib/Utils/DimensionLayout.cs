// The line work of a linear dimension, which 022's graphics plug-in draws
// (DimensionLinearHandler: `Dimensions.ComputeDimensionCoordinates(...)`). The class stands in QUADATO.Harness.MathLib,
// since QUADATO.Harness.MathLib.Utils.Dimensions is the namespace of DimOrientation.
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib
{
    public static class Dimensions
    {
        /// <summary>The gap (model units, metres: 2 mm) left between a dimension line and its text.</summary>
        public const float DIM_TEXT_PADDING = 0.002f;

        /// <summary>
        /// The lines of a linear dimension from start to end whose text stands at textPosition, as point pairs (each
        /// pair one line): the two extension lines from the measured points to the dimension line, then the dimension
        /// line itself, which runs parallel to start-end through the text position and reaches out to the text when it
        /// stands beyond the points. Sets the text's horizontal alignment to the given one, its vertical alignment to
        /// Top (the text above the line) and angle to the direction of the dimension (radians, turned by half a circle
        /// when the text would read upside down). A dimension of no length gives no lines.
        /// </summary>
        public static List<Point3> ComputeDimensionCoordinates(Point3 start, Point3 end, Point3 textPosition, Vector2 textSize,
            TxtHLocation alignment, ref TxtHLocation xAlign, ref TxtVLocation yAlign, ref float angle)
        {
            var lines = new List<Point3>();
            double dx = end.X - start.X, dy = end.Y - start.Y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length <= MathUtils.Epsilon)
                return lines;
            double ux = dx / length, uy = dy / length;   // along the dimension
            double nx = -uy, ny = ux;                     // its left-hand normal

            double rx = textPosition.X - start.X, ry = textPosition.Y - start.Y;
            double offset = rx * nx + ry * ny;            // distance of the dimension line from the measured points
            double along = rx * ux + ry * uy;             // where the text stands along the dimension

            Point3 a = new Point3(start.X + nx * offset, start.Y + ny * offset, start.Z);
            Point3 b = new Point3(end.X + nx * offset, end.Y + ny * offset, end.Z);
            if (Math.Abs(offset) > MathUtils.Epsilon)
            {
                lines.Add(start); lines.Add(a);
                lines.Add(end); lines.Add(b);
            }
            double half = textSize.X / 2.0;
            double from = Math.Min(0, along - half), to = Math.Max(length, along + half);
            if (along - half >= 0 && along + half <= length)
            {
                from = 0;
                to = length;
            }
            lines.Add(new Point3(a.X + ux * from, a.Y + uy * from, a.Z));
            lines.Add(new Point3(a.X + ux * to, a.Y + uy * to, a.Z));

            double ang = Math.Atan2(uy, ux);
            if (ang > Math.PI / 2 + MathUtils.Epsilon || ang <= -Math.PI / 2 + MathUtils.Epsilon)
                ang += ang > 0 ? -Math.PI : Math.PI;
            angle = (float)ang;
            xAlign = alignment;
            yAlign = TxtVLocation.Top;
            return lines;
        }
    }
}
