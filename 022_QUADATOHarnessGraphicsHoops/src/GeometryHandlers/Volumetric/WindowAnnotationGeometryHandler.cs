/*
 * Inserts a window annotation showing the geometry's text at Point3.Zero, with its target passed
 * to the insert call. Both the returned id and the bounding box the insert reports are stored on
 * the geometry.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class WindowAnnotationGeometryHandler : AnnotationHandler
    {
        public override MathLib.Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
        {
            var annotation = (WindowAnnotationGeometry)geometry;
            var hCalls = GeometryHandlerFactory.Instance.GeometryHandlerImpl;
            // The insert's out parameter always overwrites this box.
            var bbox = new MathLib.Geometries.Box();
            geometry.InternalId = hCalls.InsertWindowAnnotation(annotation.Text, MathLib.Point3.Zero, annotation.Target, hoops3d, out bbox);
            // An id of -1 means the insert failed; the exception stops Create before the bounding
            // box is stored.
            if (geometry.InternalId == -1)
            {
                throw new Exception("InsertAnnotation error.");
            }

            annotation.BoundingBox = bbox;

            return null;
        }
        public override string RenderingOptions => HoopsParamComposer.Compose("no frame buffer effects");
    }
}
