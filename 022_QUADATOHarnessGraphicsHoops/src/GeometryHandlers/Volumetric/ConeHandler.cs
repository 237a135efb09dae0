/*
 * Cone and cylinder handlers that include a prebuilt model segment owned by the control, differing
 * only in which segment key they return.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class ConeHandler : IncludedHandlerBase
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            return ctr.ConeModelSegment.KeyId;
        }
    }

    /// <summary>
    /// This class derives from ConeHandler but overrides the key, so it includes the cylinder
    /// segment rather than the cone.
    /// </summary>
    internal class CylinderHandler : ConeHandler
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            return ctr.CylinderModelSegment.KeyId;
        }
    }
}
