/*
 * Builds a linear dimension primitive. It measures the text with the node's style font, or with
 * the default font when there is none. Dimensions.ComputeDimensionCoordinates then returns the
 * point list and sets the text alignment and angle. The text centre is moved sideways to match the
 * vertical alignment. Finally the primitive is inserted with the geometry's ID as a string. Style
 * changes are reflected.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class DimensionLinearHandler : BaseFlatHandler
    {
        public DimensionLinearHandler() : base(true){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            // These defaults are passed by reference, so ComputeDimensionCoordinates can overwrite
            // them.
            float angle = 0;
            var xAlign = TxtHLocation.Center;
            var yAlign = TxtVLocation.Center;

            var id = GuidUtils.GUIDtoString(geometry.ID);
            var dimensionLinear = (DimensionLinearBase)geometry;
            var segStyle = node.Style?.Font?? FlexFont.Default;

            // When start and end coincide, nothing is inserted and InternalId is left unchanged.
            if (dimensionLinear.DimensionStart.EqualsWithEps(dimensionLinear.DimensionEnd))
                return null;

            var size = GraphUtil.GetTextSize(dimensionLinear.Text, segStyle.GetFont(), false);

            var points = Dimensions.ComputeDimensionCoordinates(dimensionLinear.DimensionStart,
                dimensionLinear.DimensionEnd, dimensionLinear.TextPosition, size, dimensionLinear.Alignment, 
                ref xAlign, ref yAlign, ref angle);

            var textCenter = dimensionLinear.TextPosition;
            // The text direction lies in the XY plane at the computed angle; for angle 0 it is
            // (1,0,0).
            var textDir = new Vector3(MathUtils.Cos(angle), MathUtils.Sin(angle), 0);

            // (-y, x) is textDir turned a quarter turn in the XY plane. Top moves the centre along
            // it by half the text height, Bottom moves it the other way, and Center leaves it in
            // place. For angle 0 and a text height of 10, Top adds 5 to y.
            switch (yAlign)
            {
                case TxtVLocation.Top:
                    textCenter += new Vector3(-textDir.y, textDir.x, 0).ToNormalized() * size.y * 0.5f;
                    break;
                case TxtVLocation.Bottom:
                    textCenter -= new Vector3(-textDir.y, textDir.x, 0).ToNormalized() * size.y * 0.5f;
                    break;
            }

            geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertLinearDimension(
                dimensionLinear.Text, textCenter,
                textDir, points.ToArray(), id);

            return null;
        }

        /// <summary>
        /// Composes to "lines=on,text=on", so both the dimension lines and the label are shown.
        /// </summary>
        public override string Visibility =>
            HoopsParamComposer.Compose(VisibilityHelper.Lines, VisibilityHelper.Texts);
        public override string RenderingOptions 
            => HoopsParamComposer.Compose(RenderingOptionsHelper.DisableFrameBufferEffects);
    }
}
