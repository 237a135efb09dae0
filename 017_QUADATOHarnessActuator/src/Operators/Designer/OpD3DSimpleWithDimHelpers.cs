/*
 * Operator that owns the dimension helper of the current 3D view and exposes its style, end point
 * and visibility. It also turns local offsets into world points using the helper's orientation.
 * The helper is reset and hidden when the operator is built, and reset again on Detach before a
 * render. Every accessor falls back to an Invalid value or does nothing when no helper was
 * obtained.
 */
using QUADATO.Harness.Actuator.Operators.Workdesk;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSimpleWithDimHelpers : OpD3DSimpleWithHelpers, IDimensionOperator
    {
        public OpD3DSimpleWithDimHelpers(FlexWorkdesk wdsk) : base(wdsk) 
        {
            // The helper is fetched only when the workdesk, its view and the view's environment
            // objects all exist; otherwise _dh stays null and the members below use their
            // fallbacks.
            if (wdsk != null && wdsk.CurrentView != null && wdsk.CurrentView.EnvironmentObjects != null)
            {
                _dh = (wdsk.CurrentView as Graphics.GraphicsControls.IGraphicsControl3DWorkdesk).DimensionalHelper;
                _dh.Init();
                _dh.Visible = false;
            }
        }
        private R3DDimensionalHelper _dh;
        public virtual R3DDimensionalHelper.DisplayStyle DisplayStyle
        {
            get { return _dh == null ? R3DDimensionalHelper.DisplayStyle.Invalid : _dh.DimensionStyle; }
            set { if (_dh != null) _dh.DimensionStyle = value; }
        }
        public override void Detach()
        {
            if (_dh != null)
            {
                // The parameterless Init resets the helper so no dimension is left after
                // detaching, and the render makes that visible.
                _dh.Init();
                if (_View != null)
                _View.Render();
            }
            base.Detach();
        }
        public void SetDimHelper(Point3 start, Point3 end, Vector3 direction, R3DDimensionalHelper.DisplayStyle style)
        {
            _dh.Init(start, end, direction, Vector3.UnitZ, style);
        }
        public Point3 DimensionEnd
        {
            get
            {
                return _dh == null ? Point3.Invalid : _dh.DimensionEnd;
            }
            set
            {
                if (_dh != null)
                    _dh.DimensionEnd = value;
            }
        }
        public Point3 ComputePointPolar(Point3 fromPoint, float dist, float angle)
        {
            return ComputePoint(fromPoint, Point3.FromPolarCoordinates(dist, angle));
        }
        public Point3 ComputePointCart(Point3 fromPoint, float inputX, float inputY)
        {
            // Z is fixed at 0, so the offset lies in the helper's local XY plane before rotation.
            return ComputePoint(fromPoint, new Point3(inputX, inputY, 0));
        }
        public Point3 ComputePoint(Point3 fromPoint, Point3 pt)
        {
            if (_dh == null)
                return Point3.Invalid;
            // Only the rotation part of the node's net matrix is applied, so the offset turns with
            // the helper but is not moved by its translation; fromPoint supplies the position.
            // With an identity rotation, fromPoint (1,2,0) and pt (3,0,0) give (4,2,0).
            Point3 dim = _dh.Node.NetMatrix.ToRotationMatrix() * pt;
            return fromPoint + dim;
        }

        public bool DimensionVisible
        {
            get
            {
                return _dh != null && _dh.Visible;
            }
            set
            {
                if (_dh != null)
                    _dh.Visible = value;
            }
        }
    }
}
