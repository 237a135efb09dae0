using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    /// <summary>
    /// Turns marker visibility on. It is never updated after creation.
    /// </summary>
    internal class MarkerHandler : BaseNoUpdateHandler
    {
        public MarkerHandler() : base(false, false) { }

        public override string Visibility => "markers=on";
    }
}
