/*
 * Gives its subclasses an Update that rebuilds the primitive by deleting it and running Create
 * again.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base
{
    internal abstract class BaseNoUpdateHandler : BaseHandler
    {
        protected BaseNoUpdateHandler(bool reflectsQuality, bool reflectsStyleChange=false) 
            : base(reflectsQuality, reflectsStyleChange) { }

        public override Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            // Delete must run first, because it reads the current InternalId; Create then writes a
            // new one.
            Delete(ctr, hoops3d, node, geometry);
            return Create(ctr, hoops3d, node, geometry);
        }
    }
}
