/*
 * Builds a box interactively in four stages tracked by _stage. A first point starts a rubber-band
 * line. A second point fixes the first edge and shows a support plane of zero height. A third
 * point, kept on the plane through the second point normal to that edge, fixes the second edge and
 * adds a flat box under the parent node. A fourth point along the box normal sets its height.
 * Mouse moves preview the current stage, while clicks and the Point setter commit it. A positive
 * LineLength forces each new edge to that length. Invalid or degenerate points never advance a
 * stage, and the last stage resets _stage to 0 so another box can follow.
 */
#region using directives

    using System;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.Graphics.Selection;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables;

    #endregion

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructBox : Op3DConstructLibBase
    {
        /// <summary>
        /// Box created in stage 2 and extruded in stage 3. It is set back to null once reported, so
        /// LineLength then falls through to the line branch.
        /// </summary>
        private R3DBox _box;
        private R3DSupportPlane _plane;
        private FlexColor Color = FlexColor.Orange;
        /// <summary>
        /// Current stage, 0 to 3; it selects the branch taken in Point, On_MouseMove and
        /// OnLMouseDown.
        /// </summary>
        private int _stage;
        /// <summary>
        /// Starts at the third corner and points along the normalised cross product of both edges,
        /// so stage 3 points, and with them the box height, lie along the box normal.
        /// </summary>
        private Ray _clipRay;

        /// <summary>
        /// First corner, end of the first edge, and the latest picked point.
        /// </summary>
        private Point3 lp1, lp2, pX;

        private R3DLine _line;

        /// <summary>
        /// Plane through lp2 whose normal is the first edge; projecting the third point onto it
        /// keeps the second edge perpendicular to the first.
        /// </summary>
        private Plane _endPtPlane;
        /// <summary>
        /// Fixed edge length; zero or less means the length follows the cursor.
        /// </summary>
        private float edgeLength;
        private IRenderable _node;
        /// <summary>
        /// First edge vector from lp1 to lp2, kept for the sizes and rotation used in later stages.
        /// </summary>
        private Vector3 _v12;

        public Op3DConstructBox(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType)
        {
            this._node = _View.EnvironmentObjects;
        }

        public Point3 Point
        {
            set
            {
                switch (this._stage)
                {
                    case 0:
                        HandleClick_Stage0(value);
                        break;
                    case 1:
                        HandleClick_Stage1(value);
                        break;
                    case 2:
                        // Typed points for stages 2 and 3 are projected here because the handlers
                        // take their point as given.
                        HandleClick_Stage2(value.ProjectPointToPlane(_endPtPlane));
                        break;
                    case 3:
                        HandleClick_Stage3(value.ProjectPointToRay(_clipRay));
                        break;
                }
            }
        }
        public float LineLength
        {
            set
            {
                this.edgeLength = value;
                if (value > 0)
                {
                    if (_box != null)
                    {
                        // Rescales the box height, keeping the direction from the ray origin to
                        // the current end point and setting the length to the new value.
                        this._box.EndPoint = new Vector3(_clipRay.Origin, _box.EndPoint).ToNormalized().ToPoint3() * this.edgeLength + _clipRay.Origin;
                    }
                    else if (_line != null)
                    {
                        // Example: lp1 (0,0,0), lp2 (3,4,0) and value 10 give the direction
                        // (0.6,0.8,0) and the end point (6,8,0).
                        this._line.EndPoint = new Vector3(lp1, lp2).ToNormalized().ToPoint3() * value + lp1;
                    }
                }

            }
        }
        public override string GetName()
        {
            return "OpConstructBox";
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (this.HelperType == HelperTypes.KeyPoint && !_helperSelected) HighLightKeyPoint(E.WindowLoc);
            switch (this._stage)
            {
                case 0:

                    if (this.HelperType == HelperTypes.Plane && !_bPlaneSelected) HighLightPlane(E.WindowLoc);
                    break;
                case 1:
                    // The rubber-band end follows the cursor and is clamped to edgeLength along
                    // the same direction when one is set.
                    lp2 = ComputePoint(E);
                    if (this.edgeLength > 0)
                    {
                        this.lp2 = new Vector3(lp1, lp2).ToNormalized().ToPoint3() * this.edgeLength + lp1;
                    }
                    _line.EndPoint = lp2;
                    this.View.Render();
                    break;
                case 2:
                    pX = ComputePoint(E).ProjectPointToPlane(_endPtPlane);
                    Vector3 v12 = new Vector3(lp2, pX);

                    if (edgeLength > 0)
                    {
                        v12.Normalize();
                        v12 *= edgeLength;
                    }

                    // The preview is centred halfway along both edges; for example, lp1 at the
                    // origin, _v12 (4,0,0) and v12 (0,2,0) give the centre (2,1,0).
                    var center = lp1 + 0.5f * (_v12 + v12).ToPoint3();
                    // Easier to create 2 coordinate systems, and calculate a matrix from
                    // system two with respect to system one.
                    var mtrx = Matrix4.FromRotation(Vector3.UnitX,
                        Vector3.UnitY,
                        _v12,
                        v12);
                    // Width is the first edge length and height the second, with the rotation
                    // lining the plane's axes up with the two edges.
                    this._plane.ChangeParameters(
                        center,
                        _v12.Length,
                        v12.Length,
                        mtrx.Rotation);
                    this.View.Render();
                    break;
                case 3:
                    // Only a valid point on the clip ray moves the end point; otherwise the
                    // preview stays as it was.
                    pX = ComputePoint(E, _clipRay);
                    if (pX.IsValid())
                    {
                        if (this.edgeLength > 0)
                        {
                            this.pX = new Vector3(_clipRay.Origin, pX).ToNormalized().ToPoint3() * this.edgeLength + _clipRay.Origin;
                        }
                        _box.EndPoint = pX;
                        this.View.Render();
                    }
                    break;
            }
            // Reset on each move so the key point is looked up again on the next move.
            if (this.HelperType == HelperTypes.KeyPoint)
            {
                _helperSelected = false;
            }
            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // A key point pick runs first and the click still reaches the stage logic, whereas an
            // unselected plane or face helper consumes the click instead.
            if (this.HelperType == HelperTypes.KeyPoint && !_helperSelected) SelectKeyPoint(E.WindowLoc);
            if (this.HelperType == HelperTypes.Plane && !_bPlaneSelected)
                this.SelectPlane(E.WindowLoc);
            else if (this.HelperType == HelperTypes.Face && !_bPlaneSelected)
                this.SelectPlaneByFace(E.WindowLoc);
            else
            {
                switch (this._stage)
                {
                    case 0:
                        HandleClick_Stage0(ComputePoint(E));
                        break;
                    case 1:
                        lp2 = ComputePoint(E);
                        if (this.edgeLength > 0)
                        {
                            this.lp2 = new Vector3(lp1, lp2).ToNormalized().ToPoint3() * this.edgeLength + lp1;
                        }
                        HandleClick_Stage1(lp2);
                        break;
                    case 2:
                        pX = ComputePoint(E).ProjectPointToPlane(_endPtPlane);
                        if (this.edgeLength > 0)
                        {
                            this.pX = new Vector3(lp2, pX).ToNormalized().ToPoint3() * this.edgeLength + lp2;
                        }
                        HandleClick_Stage2(pX);
                        break;
                    case 3:
                        pX = ComputePoint(E, _clipRay);
                        if (pX.IsValid())
                        {
                            if (this.edgeLength > 0)
                            {
                                this.pX = new Vector3(_clipRay.Origin, pX).ToNormalized().ToPoint3() * this.edgeLength + _clipRay.Origin;
                            }
                            HandleClick_Stage3(pX);
                        }
                        break;
                }
            }
            return base.OnLMouseUp(sender, E);
        }

        /// <summary>
        /// Construction elements are removed and the view is redrawn before the base class
        /// disposes.
        /// </summary>
        public override void Dispose()
        {
            ClearConstructionElements();
            _View.Render();
            base.Dispose();
        }

        #region private utility methods

        private void HandleClick_Stage0(Point3 Point2Add)
        {
            if (!Point2Add.IsValid())
                return;
            
            lp1 = Point2Add;
            CreatedObject = _line;
            // The line starts with zero length at the first point, and mouse moves then stretch
            // it.
            _line = AddConstructionLine(Point2Add, Point2Add);

            AddConstructionMarker(Point2Add);

            _stage++;

            _View.Render();

            // Reports the stage just completed, which is 0 here.
            base.RaiseStageFinished(0);
        }

        private void HandleClick_Stage1(Point3 Point2Add)
        {
            // A second point within 1e-5 of the first would give a zero-length edge and no plane
            // normal, so it is ignored.
            if (!Point2Add.IsValid() || Math3D.Distance(lp1, Point2Add) < 1e-5f)
                return;

            lp2 = Point2Add;

            this._endPtPlane = new Plane(lp2, new Vector3(lp1, lp2));
            _v12 = new Vector3(lp1, lp2);
            // The support plane sits at the edge midpoint, is as wide as the edge, has zero height
            // and has its X axis along the edge; stage 2 mouse moves then grow its height.
            _plane = new R3DSupportPlane(0.5f * (lp1 + lp2),
                _v12.Length, 0, // init with zero height
                Matrix4.FromRotation(Vector3.UnitX, _v12).Rotation, _View);
            this.SetRendDefColor(_plane);
            this.AddConstructionGeometry(_plane);
            CreatedObject = _plane;

            // The plane replaces the rubber-band line, and _line is nulled so LineLength no longer
            // targets it.
            RemoveLastConstructionLine();

            AddConstructionMarker(lp2);
            this._line = null;
            _stage++;

            base.RaiseStageFinished(1);
        }

        private void HandleClick_Stage2(Point3 point2Add)
        {
            // A third point on the line through lp1 and lp2 gives no second direction, so it is
            // rejected.
            if (!point2Add.IsValid() ||
                Math3D.PointOnLine(lp1, lp2, point2Add))
                return;

            AddConstructionMarker(point2Add);

            var v23 = new Vector3(lp2, point2Add);
            var mtrx = Matrix4.FromRotation(Vector3.UnitX,
                Vector3.UnitY,
                _v12,
                v23);
            // The box starts at lp1 with both edge lengths and a depth of 1e-5, so it is flat
            // until stage 3 sets its end point.
            CreatedObject = _box = new R3DBox(
                lp1,
                new Vector3(_v12.Length, v23.Length, 1e-5f),
                mtrx.Rotation,
                _View);

            this.SetRendDefColor(_box);

            _clipRay = new Ray(point2Add,
                _v12.CrossProduct(v23).ToNormalized());

            _parentNode.Add(_box);
            // Support plane and markers are cleared now that the box itself is shown.
            this.ClearConstructionElements();

            _stage++;
            _View.Render();
            // When the extrusion ray is colinear with the camera vector, a construction camera is
            // set before points are picked along it.
            if (_clipRay.Direction.VectorsColinear(_View.Camera.AsVector()))
                SetConstructionCamera();

            base.RaiseStageFinished(2);
        }

        private void HandleClick_Stage3(Point3 Point2Add)
        {
            if (!Point2Add.IsValid())
                return;

            // The end point fixes the height; the box is then reported as created and the operator
            // goes back to stage 0.
            _box.EndPoint = Point2Add;
            _stage = 0;
            _View.Render();

            base.RaiseObjectCreated(_box);
            _box = null;

        }
        #endregion
    }
}
