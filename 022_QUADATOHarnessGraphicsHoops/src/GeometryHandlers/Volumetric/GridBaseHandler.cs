/*
 * Base for grid handlers that leaves Create to subclasses and supplies shared drawing settings.
 * Backplane culling is off, and faces, lines and edges are visible. Frame buffer effects are
 * disabled, and transparency uses depth peeling for hidden surface removal.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal abstract class GridBaseHandler : BaseNoUpdateHandler
    {
        protected GridBaseHandler()
            : base(false, false)
        {
        }

        public override string Heuristics
        {
            get
            {
                return "backplane cull=off";
            }
        }

        public override string Visibility
        {
            get
            {
                return HoopsParamComposer.Compose("faces=on", "lines=on", "edges=on");
            }
        }

        public override string RenderingOptions
        {
            get
            {
                return HoopsParamComposer.Compose(
                    "no frame buffer effects", "transparency=(hsra=depth peeling)");
            }
        }
    }
}
