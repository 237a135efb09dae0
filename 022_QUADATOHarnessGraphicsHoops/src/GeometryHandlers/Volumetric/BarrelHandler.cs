using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    /// <summary>
    /// Handler for the barrel geometry connectio design view symbol
    /// </summary>
    internal class BarrelHandler : IncludedHandlerBase
    {
        protected override long GetIncludeSegmentKey(HoopsControl ctr, Hoops3d hoops3d)
        {
            // Includes the shared barrel model segment rather than building geometry for each
            // node.
            return ctr.BarrelModelSegment.KeyId;
        }
    }
}
