/*
 * Creates a text annotation in the graphics backend for an AnnotationGeometry. Create inserts the
 * text at the origin with the geometry's target and stores the returned key on the geometry. The
 * handler turns on faces, text, lines and edges and marks itself as reflecting the window size.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using System;
using AnnotationGeometry = QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric.AnnotationGeometry;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class AnnotationHandler : BaseNoUpdateHandler
    {
        public AnnotationHandler()
            : base(false, true)
        {
            this._reflectsWindowsSize = true;
        }

        public override string Visibility
        {
            get
            {
                return HoopsParamComposer.Compose("faces=on", 
                    "text=on", 
                    "lines=on",
                    "edges=on");
            }
        }

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var ann = (AnnotationGeometry)geometry;

            geometry.InternalId = Singleton<GeometryHandlerFactory>.Instance.GeometryHandlerImpl.InsertAnnotation(
                ann.Text, Point3.Zero, ann.Target, hoops3d);
            // InternalId has already been overwritten when this check runs, so after the exception
            // the geometry keeps -1 as its key.
            if (geometry.InternalId == -1)
            {
                throw new Exception("InsertAnnotation error.");
            }

            // Null means the handler adds no extra transform to the node.
            return null;
        }
    }
}
