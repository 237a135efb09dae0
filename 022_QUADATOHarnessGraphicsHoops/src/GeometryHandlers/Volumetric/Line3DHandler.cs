using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    /// <summary>
    /// Turns lines on and frame buffer effects off for line geometry. It is never updated after
    /// creation.
    /// </summary>
    [System.Obsolete]
    internal class Line3DHandler : BaseNoUpdateHandler
    {
        public Line3DHandler() : base(false, false) { }
        public override string Visibility => "lines=on";
        public override string RenderingOptions => HoopsParamComposer.Compose("no frame buffer effects");
    }
}
