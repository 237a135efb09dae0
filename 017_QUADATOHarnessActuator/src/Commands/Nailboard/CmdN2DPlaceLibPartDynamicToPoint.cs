/*
 * Places a library part at a fixed position. It overrides PlaceRenderableToScene, the
 * scene-placement step of BaseN2DPlaceLibPartDynamic, to set the renderable's translation to the
 * stored point and then call RenderControl.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPlaceLibPartDynamicToPoint : BaseN2DPlaceLibPartDynamic
    {
        Point3 _position;

        public CmdN2DPlaceLibPartDynamicToPoint(Flex2DDrawing drawing, GUIDVer partGuidVer, Point3 position, string viewId) : base(drawing, partGuidVer, viewId)
        {
            _position = position;
            
        }

        protected override void PlaceRenderableToScene(IRenderable renderable)
        {
            renderable.Translation = _position.ToVector3();
            RenderControl();
        }
    }
}
