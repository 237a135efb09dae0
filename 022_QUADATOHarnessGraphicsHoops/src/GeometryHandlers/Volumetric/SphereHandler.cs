/*
 * Shows spheres by including the control's shared sphere model segment instead of building a mesh
 * for each geometry.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class SphereHandler : IncludedHandlerBase
    {
        public SphereHandler() { }
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            return ctr.SphereModelSegment.KeyId;
        }
    }
}
