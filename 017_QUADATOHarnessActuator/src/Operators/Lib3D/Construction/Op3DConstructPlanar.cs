/*
 * Constructs a four-cornered planar object in three clicks tracked by _step, with the concrete
 * type supplied by the subclass through CreatePlanarInstance. The first point adds a key point
 * marker and a rubber-band line. The second fixes the first edge and swaps the markers for a
 * zero-width planar added to the parent node. The third sets the remaining two corners through
 * Get3rdSquarePoint and reports the object. Mouse moves preview each step, clicks and the Point
 * setter commit it, and a positive LineLength fixes edge lengths. The constructor pushes the
 * highlight settings and Dispose pops them, so the two stay paired.
 */
#region using directives

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Extensions;
using Point3 = QUADATO.Harness.MathLib.Point3;
using Vector3 = QUADATO.Harness.MathLib.Vector3;
using Matrix4 = QUADATO.Harness.MathLib.Matrix4;
using QUADATO.Harness.Graphics.Renderables;

#endregion

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public abstract class Op3DConstructPlanar : Base3DConstructWithHelpers
    {
        /// <summary>
        /// Current step, 0 to 2; it selects the branch taken in Point, On_MouseMove and
        /// OnLMouseDown.
        /// </summary>
        private int _step;
        private Point3 _pX;
        /// <summary>
        /// _p1 and _p2 span the first edge; _p3 and _p4 are the opposite corners, computed from the
        /// third point.
        /// </summary>
        private Point3 _p1, _p2, _p3, _p4;
        R3DKeyPoint sp1, sp2;
        IPlanar _plane;
        /// <summary>
        /// Only slot 0 is filled here, with the rubber-band line of step 1.
        /// </summary>
        R3DLine[] _lines;
        float edgeLength;
        /// <summary>
        /// Plane through _p2 with the first edge as its normal, set in step 1.
        /// </summary>
        Plane _endPtPlane;

        public IPlanar Planar
        {
            get
            {
                return _plane;
            }
        }
        abstract protected IPlanar CreatePlanarInstance(Point3 p1, Point3 p2, Point3 p3, Point3 p4);

        public Op3DConstructPlanar(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType)
            : base(view, parentNode, HelperType)
        {
            _parentNode = parentNode;
            // Paired with PopSettings in Dispose.
            _View.HighLightSet.PushSettings();
            _lines = new R3DLine[4];
        }

        public float LineLength
        {
            set
            {
                this.edgeLength = value;
                if (value > 0)
                {
                    if (_plane != null)
                    {
                        // Sets both side edges, p1 to p3 and p2 to p4, to the new length along
                        // their current directions; for example, p1 (0,0,0), p3 (0,2,0) and value
                        // 5 give p3 (0,5,0).
                        this._p3 = new Vector3(_p1, _p3).ToNormalized().ToPoint3() * value + _p1;
                        this._p4 = new Vector3(_p2, _p4).ToNormalized().ToPoint3() * value + _p2;
                        _plane.ChangeParameters(_p1, _p2, _p4, _p3);
                    }
                    else if (_lines[0] != null)
                    {
                        var line = _lines[0];
                        // Before the planar exists, only the rubber-band line is stretched.
                        line.EndPoint = new Vector3(line.StartPoint, line.EndPoint).ToNormalized().ToPoint3() * value + line.StartPoint;
                    }
                }
            }
        }

        public Point3 Point
        {
            set
            {
                switch (this._step)
                {
                    case 0:
                        HandleClick_Stage0(value);
                        break;
                    case 1:
                        HandleClick_Stage1(value);
                        break;
                    case 2:
                        HandleClick_Stage2(value);
                        break;
                }
            }
        }

        public override string GetName()
        {
            return "OpCreatePlanar";
        }
        
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (this.HelperType == HelperTypes.KeyPoint && !_helperSelected) HighLightKeyPoint(E.WindowLoc);

            switch (this._step)
            {
                case 0:
                    // just highlight
                    if (this.HelperType == HelperTypes.Plane && !_bPlaneSelected) HighLightPlane(E.WindowLoc);
                    break;
                case 1:
                    // draw line
                    this._p2 = ComputePoint(E);
                    if (_p2.IsValid())
                    {
                        if (this.edgeLength > 0)
                        {
                            this._p2 = new Vector3(_p1, _p2).ToNormalized().ToPoint3() * this.edgeLength + _p1;
                        }
                        this._lines[0].EndPoint = this._p2;
                        this.View.Render();
                    }
                    break;

                case 2:
                    // draw plane
                    this._pX = ComputePoint(E);
                    if (_pX.IsValid())
                    {
                        if (this.edgeLength > 0)
                        {
                            // The cursor point is first projected onto _endPtPlane, so the fixed
                            // length is measured from _p2 perpendicular to the first edge.
                            this._pX = new Vector3(_p2, _pX.ProjectPointToPlane(_endPtPlane)).ToNormalized().ToPoint3() * this.edgeLength + _p2;
                        }
                        // Both corners come from the same cursor point with p1 and p2 swapped. The
                        // corner order p1, p2, p4, p3 is the one LineLength and step 2 also use.
                        this._p3 = Math3D.Get3rdSquarePoint(this._p1, this._p2, this._pX);
                        this._p4 = Math3D.Get3rdSquarePoint(this._p2, this._p1, this._pX);

                        this._plane.ChangeParameters(_p1, _p2, _p4, _p3);
                        this.View.Render();
                    }
                    break;
            }
            if (this.HelperType == HelperTypes.KeyPoint)
            {
                _helperSelected = false;
            }
            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // Clicks arriving after disposal are cancelled.
            if (_Disposed)
                return EventResult.CANCEL;
            
            // select the helper
            if (this.HelperType == HelperTypes.KeyPoint && !_helperSelected) SelectKeyPoint(E.WindowLoc);


            // An unselected plane or face helper consumes the click; otherwise the step logic
            // runs.
            if (this.HelperType == HelperTypes.Plane && !_bPlaneSelected)
                SelectPlane(E.WindowLoc);
            else if (this.HelperType == HelperTypes.Face && !_bPlaneSelected)
                SelectPlaneByFace(E.WindowLoc);
            else
            {
                switch (this._step)
                {
                    case 0:
                        // create point
                        HandleClick_Stage0(ComputePoint(E));
                        break;
                    case 1:
                        // create line
                        _pX = ComputePoint(E);
                        if (this.edgeLength > 0)
                        {
                            _pX = new Vector3(_p1, _pX).ToNormalized().ToPoint3() * this.edgeLength + _p1;
                        }
                        HandleClick_Stage1(_pX);
                        break;
                    case 2:
                        _pX = ComputePoint(E);
                        if (this.edgeLength > 0)
                        {
                            _pX = new Vector3(_p2, _pX.ProjectPointToPlane(_endPtPlane)).ToNormalized().ToPoint3() * this.edgeLength + _p2;
                        }
                        HandleClick_Stage2(_pX);
                        break;
                }
            }
            return base.OnLMouseDown(sender, E);
        }

        /// <summary>
        /// The filter is removed and the support geometry cleared before the pushed highlight
        /// settings are restored.
        /// </summary>
        public override void Dispose()
        {
            RemoveHLGeometryFilter();
            ClearSupoortGeometry();
            View.HighLightSet.PopSettings();
            base.Dispose();
        }

        #region private utility methods

        private void HandleClick_Stage0(Point3 Point2Add)
        {
            if (!Point2Add.IsValid())
                return;

            this._p1 = Point2Add;
            sp1 = new R3DKeyPoint(Point2Add, View);
            // Zero-length line at the first point; step 1 moves its end.
            _lines[0] = new R3DLine(Point2Add, Point2Add, 0, View);
            _View.ConstructionLines.Add(_lines[0]);
            _View.ConstructionMarkers.Add(sp1);
            View.Render();
            this._step++;
            // The step is reported after the increment, so finishing step 0 reports 1.
            base.RaiseStageFinished(this._step);
        }

        private void HandleClick_Stage1(Point3 Point2Add)
        {
            // A second point within 1e-5 of the first would make a zero-length edge and an end
            // plane with no normal, so it is ignored.
            if (!Point2Add.IsValid() || Math3D.Distance(this._p1, Point2Add) < 1e-5f)
                return;

            this._p2 = Point2Add;
            sp2 = new R3DKeyPoint(this._p2, View);
            _View.ConstructionMarkers.Add(sp2);

            var normdV12 = new Vector3(this._p1, this._p2);
            _endPtPlane = new Plane(this._p2, normdV12);

            // Disposes the markers and line and nulls _lines, leaving only the planar on screen.
            ClearSupoortGeometry();

            // The far corners start as p2 and p1, so the planar has zero width until step 2 moves
            // p3 and p4.
            _plane = CreatePlanarInstance(this._p1, this._p2, this._p2, this._p1);
            var r = _plane as IRenderable;
            _parentNode.Add(r);
            CreatedObject = r;

            this._step++;
            base.RaiseStageFinished(this._step);
        }

        private void HandleClick_Stage2(Point3 Point2Add)
        {
            // An invalid third point keeps the corners from the last preview, but the object is
            // still reported.
            if (Point2Add.IsValid())
            {
                this._p3 = Math3D.Get3rdSquarePoint(this._p1, this._p2, Point2Add);
                this._p4 = Math3D.Get3rdSquarePoint(this._p2, this._p1, Point2Add);
                this._plane.ChangeParameters(_p1, _p2, _p4, _p3);
            }
            ClearSupoortGeometry();
            base.RaiseObjectCreated(_plane as IRenderable);
        }
        #endregion

        /// <summary>
        /// Disposes both markers and any filled line slots, then nulls _lines so a later call skips
        /// the lines.
        /// </summary>
        private void ClearSupoortGeometry()
        {
            if (sp1 != null) sp1.Dispose();
            if (sp2 != null) sp2.Dispose();
            if (_lines != null)
            {
                _lines.WhereNotNull().ForEach(l => l.Dispose());
                _lines = null;
            }
        }
    }
}
