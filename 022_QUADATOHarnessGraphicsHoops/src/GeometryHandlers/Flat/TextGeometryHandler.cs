/*
 * Inserts a text string at its position and returns no transform. Only text is made visible, and
 * frame buffer effects stay off through BaseFlatHandler.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class TextGeometryHandler : BaseFlatHandler
    {
        public TextGeometryHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var t = (TextGeometryBase) geometry;
            // Only the text and its position are passed, so the insert gets no font or alignment
            // from this handler.
            t.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.
                InsertText(t.Text, t.TextPosition);
            return null;
        }

        /// <summary>
        /// Replaces the inherited "lines=on" with "text=on".
        /// </summary>
        public override string Visibility => VisibilityHelper.Texts;
    }
}
