/*
 * Shows pins by including the control's shared hemisphere model segment, whose key the base class
 * asks for.
 */
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class PinHandler : GeometryHandlers.Base.IncludedHandlerBase
	{
		protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
		{
			return ctr.HemisphereModelSegment.KeyId;
		}
	}
}
