/*
 * Shows planes by including the control's shared plane model segment. Back-plane culling is off,
 * so both sides are drawn, and frame buffer effects are disabled.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class PlaneHandler : IncludedHandlerBase
	{
		protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
		{
			return ctr.PlaneModelSegment.KeyId;
		}

	    public override string Heuristics => "backplane cull=off";
	    public override string RenderingOptions => "no frame buffer effects";
    }
}
