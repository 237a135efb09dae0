/*
 * Handles geometry that includes an existing segment instead of inserting primitives of its own.
 * Each subclass supplies the segment key. Create stores the id returned by the include call in
 * InternalId and then calls Update. Update only returns GetTransform, which is null by default.
 * Neither quality nor style changes are reflected.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base
{
    internal abstract class IncludedHandlerBase : BaseHandler
    {
        protected abstract long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d);

        protected IncludedHandlerBase() : base(false, false)
        {
        }
        
        protected virtual Matrix4? GetTransform(Geometry1 geometry, SceneNode node)
        {
            return null;
        }

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var includeSegmentKey = GetIncludeSegmentKey(ctr, hoops3d);
            geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.IncludeGeomPrimitive(includeSegmentKey);

            // Create returns through Update, so the transform is worked out in one place; Update
            // itself never includes the segment again.
            return Update(ctr, hoops3d, node, geometry);
        }
        
        public override Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            return GetTransform(geometry, node);
        }
    }

}
