using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    /// <summary>
    /// Base for operators constructing protrusion objects from a cross section profile
    /// </summary>
    public class Op3DConstructProtrusionBase : Op3DConstructLibBase
    {
        #region construction

        public Op3DConstructProtrusionBase(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType) { }

        #endregion

        #region protected data members

        /// <summary>
        /// Negative or zero values means default
        /// </summary>
        protected float EdgeLength { get; private set; }

        private Point3List _points = new Point3List();
        #endregion

        #region public data members

        /// <summary>
        /// Cross section points of the profile
        /// </summary>
        public Point3List CrossSection => _points;

        public float UserInputLength
        {
            set
            {
                // Zero or negative disables the fixed length; a positive value snaps the current
                // point at once.
                EdgeLength = value;
                if (_constrLines.Count > 0)
                    UpdateLastPointPos(_constrLines[_constrLines.Count - 1].EndPoint, EdgeLength);
            }
        }

        #endregion

        #region dispose member

        public override void Dispose()
        {
            ClearConstructionElements();
            base.Dispose();
        }

        #endregion

        #region protected helper methods

        /// <summary>
        /// Each new point starts a zero-length rubber-band line that mouse moves stretch.
        /// </summary>
        protected void AddProfilePoint(Point3 pt)
        {
            _points.Add(pt);
            AddConstructionLine(pt, pt);
            AddConstructionMarker(pt);
            // On the first point a closing line is inserted at index 0; UpdateLastPointPos moves
            // its start so the preview outline stays closed.
            if (_constrLines.Count == 1)
                InsertConstructionLine(pt, _constrLines[0].StartPoint, 0);
        }

        /// <summary>
        /// Adjust cross section so that given point is on edge of given length from the last point placed
        /// </summary>
        /// <param name="nPos">New position of the point</param>
        /// <param name="edgeLength">Edge length, use negative value or zero to use nPos coordinates directly</param>
        /// <returns>The adjusted point</returns>
        protected Point3 UpdateLastPointPos(Point3 nPos, float edgeLength)
        {
            // No points placed yet means there is nothing to move, so Invalid is returned.
            if (_constrLines.Count == 0) return Point3.Invalid;
            if (edgeLength > 0)
            {
                Point3 prevPoint = _points[_points.Count - 1];
                Vector3 distVector = new Vector3(prevPoint, nPos);
                // Keeps the cursor direction but fixes the length, e.g. previous point (0,0,0),
                // cursor (3,4,0), length 10 gives (6,8,0).
                distVector = distVector.ScaleTo(edgeLength);
                nPos = distVector.ToPoint3() + prevPoint;
            }
            if (_constrLines.Count > 1)
                _constrLines[0].StartPoint = nPos;
            _constrLines[_constrLines.Count - 1].EndPoint = nPos;
            return nPos;
        }

        protected void SetClipPlane(Point3 a, Point3 b, Point3 c, bool moveCamera)
        {
            SetClipPlane(a, b, c);
            Camera camera = _View.Camera;
            // Only moves the camera when it does not already look along the normal.
            if (moveCamera && !Math3D.VectorsColinear(_clipPlane.Normal, new Vector3(camera.Position, camera.Target)))
            {
                Point3 center = CrossSection.Average();
                // Keeps the current camera-to-target distance, now measured along the plane
                // normal.
                Point3 pt = (Point3)(_clipPlane.Normal * Math3D.Distance(camera.Position, camera.Target));
                // move camera in direction of normal
                Point3 pt1 = center + pt;
                Point3 pt2 = center - pt;   // move camera in oposite direction
                // Picks whichever side of the profile is nearer the current camera, so the view
                // flips as little as possible.
                if (Math3D.Distance(pt1, camera.Position) > Math3D.Distance(pt2, camera.Position))
                    camera.Position = pt2;
                else
                    camera.Position = pt1;
                camera.Target = center;
                camera.Update(true, true);
            }
        }

        /// <summary>
        /// Constructs construction elements connecting the points
        /// </summary>
        protected void CreateConstructionElements(Point3List crossSection)
        {
            int count = crossSection.Count;
            for (int i = 0; i < count; i++)
            {
                // The modulo wraps the last point back to the first, drawing a closed outline.
                AddConstructionLine(crossSection[i], crossSection[(i + 1) % count]);
                AddConstructionMarker(crossSection[i]);
            }
        }

        #endregion
    }
}
