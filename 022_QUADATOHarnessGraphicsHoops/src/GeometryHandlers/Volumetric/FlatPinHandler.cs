/*
 * Flat pins are drawn by including the control's shared flat pin model segment, with no geometry
 * of their own.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class FlatPinHandler : IncludedHandlerBase
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            return ctr.FlatPinModelSegment.KeyId;
        }
    }
}
