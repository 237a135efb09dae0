/*
 * Draws the base operator's rectangle as a filled shell in the view's construction segment, and
 * clears it again on request.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public class OpDrawRectLegacy : OpDrawRectBase
    {
        public OpDrawRectLegacy(IGraphicsControl view)
            : base(view) {}

        protected override void DrawRect()
        {
            Point3List pts = GetWorldPoints();

            View.Construction.Open();
            // Old content is deleted first, so each call replaces the previous preview rather than
            // adding to it.
            View.Construction.DeleteContent(false);

            GraphicsLibrary.Instance.SetColor(GRAPH_TYPE.FILL_MAIN,
                                              new FlexColor(1f, 1f, 0f, 0.025f));

            // The face list is count-prefixed: one face of four vertices taking points 0 to 3, so
            // GetWorldPoints must supply at least four points.
            GraphicsLibrary.Instance.InsertShell(pts.ToArray(), new[] {4, 0, 1, 2, 3});

            View.Construction.Close();
            View.Render();
        }

        protected override void ClearRect()
        {
            View.Construction.DeleteContent(true);
            View.Render();
        }
    }
}
