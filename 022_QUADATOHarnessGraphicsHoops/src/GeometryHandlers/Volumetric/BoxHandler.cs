using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    /// <summary>
    /// Handler for the cube geometry connectio design view symbol
    /// </summary>
    internal class BoxHandler : IncludedHandlerBase
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            // Includes the shared box model segment.
            return ctr.BoxModelSegment.KeyId;
        }
    }

    /// <summary>
    /// Handler for the centered cube geometry connectio design view symbol
    /// </summary>
    internal class BoxCenteredHandler : IncludedHandlerBase
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            // Includes the shared centred box model segment.
            return ctr.BoxCModelSegment.KeyId;
        }
    }
}
