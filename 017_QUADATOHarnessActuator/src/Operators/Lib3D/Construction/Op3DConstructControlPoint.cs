/*
 * Places a control point on an existing leading path. Hovering highlights the path under the
 * cursor and shows a translucent sphere at its nearest point; a click there adds a control point
 * of the same size under the parent node. The constructor limits highlighting to leading paths.
 * On_MouseMove keeps _pCyl and the preview sphere in step with the cursor. OnLMouseDown places the
 * point only when the highlighted path is still the one found on the last move.
 */
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructControlPoint : Base3DConstructWithHelpers
    {
        public delegate float OpGetCPRadiusRatio();
        private R3DSphere _nPoint;
        /// <summary>
        /// Path highlighted on the last mouse move; null when the cursor is over none.
        /// </summary>
        private R3DLeadingPath _pCyl;
        /// <summary>
        /// Segment index found by the last click; -1 before any click or when no segment was found.
        /// </summary>
        private int _index;
        internal const float COL_ALPHA = 0.5f;

        public Op3DConstructControlPoint(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType)
        {
            _index = -1;
            // Only leading paths can be highlighted, so hovering and clicking pick nothing else.
            _View.HighLightSet.FilterType = SelectionFilterType.Type;
            _View.HighLightSet.FilterTypeList.Add(typeof(R3DLeadingPath));
            _View.HighLightSet.ColoredSelect = true;

            // Half-transparent green preview sphere, hidden and kept out of the tree until a path
            // is hovered. Its radius is replaced on the first hover.
            _nPoint = new R3DSphere(Point3.Zero, 0.00001f, false, _View) { Color = new FlexColor(FlexColor.Green, COL_ALPHA), Visible = false, TreeNodeVisible = false };
            AddConstructionVolume(_nPoint);
            _ptNew = Point3.Invalid;
        }
        public R3DLeadingPath Polycylinder
        {
            get
            {
                return _pCyl;
            }
        }
        public int PointIndex
        {
            get
            {
                return _index;
            }
        }
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            _View.HighLightByMouse(E.WindowLoc, true);

            _pCyl = _View.HighLightSet.SelectedItem as R3DLeadingPath;
            _nPoint.Visible = _pCyl != null;

            if (_pCyl != null)
            {
                Point3 ncp;
                var res = _pCyl.GetNearestSegment(E.PixelLoc, out ncp, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);
                // Stays visible only if a path is hovered and a nearest segment was found, meaning
                // the index is not negative.
                _nPoint.Visible &= res >= 0;
                if (res >= 0)
                {
                    // The preview size follows the path: the path radius times the control point
                    // radius ratio.
                    _nPoint.Radius = _pCyl.Radius * GetCPRatio();
                    _nPoint.Center = ncp;
                }
            }
            _View.Render();
            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {

            if (_pCyl != null)
            {
                // Paths are compared by ID, so the click is left unhandled if the highlight has
                // moved to another path since the last move.
                if (!(_View.HighLightSet.SelectedItem is R3DLeadingPath) || (_View.HighLightSet.SelectedItem as R3DLeadingPath).ID != _pCyl.ID)
                {
                    return EventResult.NOT_HANDLED;
                }
                // Stores the nearest point in _ptNew and its segment in _index, which PointIndex
                // exposes.
                _index = _pCyl.GetNearestSegment(E.PixelLoc, out _ptNew, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);
                if (_index >= 0)
                {
                    R3DNonOrientedControlPointLib cp = new R3DNonOrientedControlPointLib(_ptNew, _pCyl.Radius * GetCPRatio(), _View) { Color = Settings.Common.DefaultColor };

                    _parentNode.Add(cp);
                    // Once the point exists, the preview is removed and its reference dropped.
                    ClearConstructionElements();
                    _nPoint = null;

                    RaiseObjectCreated(cp);
                }
            }
            else
            {
                // No path was hovered, so the new point is marked invalid.
                _ptNew = Point3.Invalid;
            }
            return base.OnLMouseUp(sender, E);
        }

        public override void Dispose()
        {
            ClearConstructionElements();
            base.Dispose();
        }

        private float GetCPRatio()
        {
            return R3DControlPoint.RadiusRatio;
        }

        /// <summary>
        /// Ends the operation by clearing the construction geometries and dropping the preview
        /// reference.
        /// </summary>
        public void Finish()
        {
            ClearConstructionGeometries();
            _nPoint = null;
        }
    }
}
