/*
 * Drives an interactive build of a revolved protrusion through a staged sequence held in _stage.
 * Profile points are collected first, then an axis start and end point (or one picked edge
 * projected onto the clip plane), then a sweep angle. Mouse events and the Point and Angle setters
 * both route into the same HandleClick_StageN methods, so typed input passes the same checks as
 * clicks. Each step raises RaiseStageFinished with the new stage, and the last raises
 * RaiseObjectCreated. Clicks reject an axis that does not leave the whole profile on one side,
 * using IsPointOutside for the start point and IsAxisOutside for the full axis. The sweep comes
 * from GetRotationAngle, which accumulates the cursor's turn around the axis in __ang between
 * calls.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Utils;
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Controls;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    /// <summary>
    /// Stages run 0 (first profile point), 1 (further profile points until a right click), 2 (axis
    /// start), 3 (axis end) and 5 (sweep). HandleClick_Stage3 steps _stage by two, so the start
    /// angle keeps the 0 given when the protrusion is created.
    /// </summary>
    public class Op3DConstructRevolvedProtrusion : Op3DConstructProtrusionBase
    {
        /// <summary>
        /// Null until HandleClick_Stage3 creates it, so stages 4 and 5 depend on stage 3 having
        /// run.
        /// </summary>
        private R3DRevolvedProtrusion _rProt;
        /// <summary>
        /// Created in stage 2 with both ends on the start point; its end follows the cursor in
        /// stage 3.
        /// </summary>
        private R3DLine _axisLine;
        private int _stage;

        private Point3 pX;

        /// <summary>
        /// Rotation taking the axis direction to Z and the axis-to-centroid direction to X; its
        /// inverse rotation orients the protrusion.
        /// </summary>
        private Matrix4 _rot2XY;
        private bool _cPlaneBy3Pts;
        /// <summary>
        /// Typed sweep angle. When nonzero it replaces the mouse angle in the stage-5 preview,
        /// keeping only the mouse's sign; a click uses it only when UserAngleEntered is set.
        /// </summary>
        public float UserAngle;
        public bool UserAngleEntered { get; set; }

        /// <summary>
        /// Last center-to-cursor direction; stage 3 seeds it with the axis-to-centroid direction.
        /// </summary>
        private Vector3 __prevDir = Vector3.Invalid;
        /// <summary>
        /// Running sweep in radians, wrapped by 2π in GetRotationAngle.
        /// </summary>
        private float __ang;

        public Op3DConstructRevolvedProtrusion(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType) : base(graphicsControl, parentNode, helperType)
        {
        }

        public R3DRevolvedProtrusion Protrusion { get { return _rProt; } }

        /// <summary>
        /// Feeds a point to whichever point stage is active; in stages 4 and 5 the value is
        /// ignored.
        /// </summary>
        public Point3 Point
        {
            set
            {
                switch (_stage)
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
                    case 3:
                        // A point equal to the axis start is skipped, since it would give a
                        // zero-length axis direction.
                        if (!Math3D.PointEqual(_axisLine.StartPoint, value))
                        {
                            _axisLine.EndPoint = value;
                            HandleClick_Stage3(new Ray(_axisLine.StartPoint, new Vector3(_axisLine.StartPoint, value)));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stage 4 takes the value as start angle, stage 5 as sweep added to the start angle; other
        /// stages ignore it.
        /// </summary>
        public float Angle
        {
            set
            {
                switch (_stage)
                {
                    case 4:
                        HandleClick_Stage4(value);
                        break;
                    case 5:
                        HandleClick_Stage5(value);
                        break;
                }
            }
        }

        public override string GetName()
        {
            return "OpConstructRevolvedProtrusion";
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                HighLightKeyPoint(E.WindowLoc);

            switch (_stage)
            {
                case 0:
                    if (HelperType == HelperTypes.Plane && !_bPlaneSelected) HighLightPlane(E.WindowLoc);

                    break;
                case 1:
                    // Stage-1 preview: the last profile point follows the cursor, passed through
                    // UpdateLastPointPos with EdgeLength.
                    pX = ComputePoint(E);

                    if (pX.IsValid())
                    {
                        UpdateLastPointPos(pX, EdgeLength);
                        View.Render();
                    }
                    break;
                case 3:
                    pX = ComputePoint(E);

                    if (pX.IsValid())
                    {
                        // Stage-3 preview: the axis end follows the cursor.
                        _axisLine.EndPoint = pX;
                        _View.Render();
                    }
                    break;
                case 5:
                    // GetRotationAngle advances __ang on every call, so each move keeps the
                    // running angle in step with the cursor. With a typed UserAngle only the sign
                    // comes from the mouse, e.g. UserAngle 1.5 and ang -0.3 give EndAngle -1.5.
                    var ang = GetRotationAngle(E);
                    if (UserAngle.IsCloseToZero())
                        _rProt.EndAngle = ang;
                    else
                        _rProt.EndAngle = UserAngle * Math.Sign(ang);
                    _View.Render();
                    break;
            }

            // Clearing the flag after every move lets the next move highlight afresh.
            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;

            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                SelectKeyPoint(E.WindowLoc);

            // Plane and Face helpers use the click to pick the profile plane and return before any
            // stage runs, so that click adds no point.
            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                SelectPlane(E.WindowLoc);
                _cPlaneBy3Pts = _cPlaneBy3Pts && !_clipPlane.IsValid();
                return base.OnLMouseUp(sender, E);
            }

            if (HelperType == HelperTypes.Face && !_bPlaneSelected)
            {
                SelectPlaneByFace(E.WindowLoc);
                _cPlaneBy3Pts = _cPlaneBy3Pts && !_clipPlane.IsValid();
                return base.OnLMouseUp(sender, E);
            }

            switch (_stage)
            {
                case 0:
                    HandleClick_Stage0(ComputePoint(E));

                    break;
                case 1:
                    pX = ComputePoint(E);
                    pX = UpdateLastPointPos(pX, EdgeLength);
                    HandleClick_Stage1(pX);

                    break;
                case 2:
                    // With the Edge helper one picked edge gives both axis points: its ends are
                    // projected onto the clip plane, the whole axis is tested, then stages 2 and 3
                    // run back to back. If HandleClick_Stage2 rejects p1, _stage stays 2 and stage
                    // 3 is skipped.
                    var points = SelectEdge(E.WindowLoc);

                    if (HelperType == HelperTypes.Edge && points[0].IsValid() && points[1].IsValid())
                    {
                        var p1 = Math3D.ProjectPointToPlane(points[0],
                                                            _clipPlane);

                        var p2 = Math3D.ProjectPointToPlane(points[1],
                                                            _clipPlane);
                        var axis = new Ray(p1,
                                           new Vector3(p1,
                                                       p2));

                        if (IsAxisOutside(axis, CrossSection))
                        {
                            HandleClick_Stage2(p1);
                            if (_stage == 3)
                            {
                                _axisLine.EndPoint = p2;
                                HandleClick_Stage3(axis);
                            }
                        }
                        else
                        {
                            ShowAxisMessage();
                            _helperSelected = false;
                        }

                        break;
                    }

                    // Without a usable edge the click is taken as a plain axis start point.
                    HandleClick_Stage2(ComputePoint(E));
                    break;
                case 3:
                    // The end is stored even if invalid or rejected; only a valid end that keeps
                    // the profile on one side completes the axis.
                    _axisLine.EndPoint = ComputePoint(E);

                    if (_axisLine.EndPoint.IsValid())
                    {
                        Ray axis2 = new Ray(_axisLine.StartPoint,
                                            new Vector3(_axisLine.StartPoint,
                                                        _axisLine.EndPoint));

                        if (IsAxisOutside(axis2, CrossSection))
                        {
                            HandleClick_Stage3(axis2);
                        }
                        else
                        {
                            ShowAxisMessage();
                        }
                    }

                    break;
                case 4:
                    HandleClick_Stage4(GetRotationAngle(E));

                    break;
                case 5:
                    // A typed angle takes its sign from the mouse's turn; otherwise the
                    // accumulated mouse angle is used.
                    if (UserAngleEntered)
                        HandleClick_Stage5(UserAngle * Math.Sign(GetRotationAngle(E)));
                    else
                        HandleClick_Stage5(GetRotationAngle(E));
                    break;
            }

            return base.OnLMouseUp(sender,
                                   E);
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // A right click ends the profile only while points are collected; the event is not
            // passed to the base.
            if (_stage == 1)
            {
                FinishProfile();
                _View.Render();
            }
            return EventResult.OK;
        }

        void HandleClick_Stage0(Point3 point2Add)
        {
            // Invalid points are ignored and leave _stage at 0.
            if (!point2Add.IsValid()) return;

            AddProfilePoint(point2Add);
            _View.Render();

            RaiseStageFinished((++_stage));

        }

        void HandleClick_Stage1(Point3 point2Add)
        {
            if (!point2Add.IsValid()) return;
            // Clicks and the Point setter both pass through UpdateLastPointPos with EdgeLength
            // before the point is added.
            point2Add = UpdateLastPointPos(point2Add, EdgeLength);
            AddProfilePoint(point2Add);

            // Once three points exist and no plane was picked, the profile plane is fixed through
            // the first three. RaiseStageFinished reports the unchanged stage 1 at that count; the
            // stage only moves on through FinishProfile.
            if (CrossSection.Count == 3 && !_bPlaneSelected)
                SetClipPlane(CrossSection[0],
                             CrossSection[1],
                             CrossSection[2],
                             true);

            _View.Render();

            if (CrossSection.Count == 3) RaiseStageFinished(_stage);

        }

        void HandleClick_Stage2(Point3 axisStartPoint)
        {
            if (!axisStartPoint.IsValid())
                return;

            // Stage 2 is reached only through FinishProfile, which needs more than two points, so
            // IsPointOutside can read CrossSection[2].
            if (!IsPointOutside(axisStartPoint,
                        CrossSection))
            {
                ShowAxisMessage();
                return;
            }

            _axisLine = AddConstructionLine(axisStartPoint, axisStartPoint);
            _View.Render();
            RaiseStageFinished(++_stage);

            // Resets the clip plane to the profile plane through the first two points and the
            // centroid.
            SetClipPlane(CrossSection[0],
                         CrossSection[1],
                         CrossSection.Average());
        }

        void HandleClick_Stage3(Ray axis)
        {
            var center2 = CrossSection.Average();
            // Clip plane normal to the axis through the profile centroid.
            SetClipPlane(axis.Direction, center2);

            // Foot of the centroid on the axis; GetRotationAngle pivots around it.
            _center = Math3D.ProjectPointToRay(center2,
                                               axis);

            _rot2XY = Matrix4.FromRotation(axis.Direction,
                                           new Vector3(_center,
                                                       center2),
                                           Vector3.UnitZ,
                                           Vector3.UnitX);

            // Starts with a sweep from 0 to 2e-5, a tiny nonzero extent until the angle is set.
            _rProt = new R3DRevolvedProtrusion(CrossSection,
                                               0f,
                                               2e-5f,
                                               axis,
                                               (_rot2XY.Inverse()).Rotation,
                                               _View);

            CreatedObject = _rProt;
            SetRendDefColor(_rProt);
            _parentNode.Add(_rProt);
            // Seeding the previous direction with the axis-to-centroid direction makes the angle
            // count from the profile's own position.
            __prevDir = new Vector3(_center,
              center2);

            _View.Render();

            // v2 is the profile normal, from the first edge crossed with the direction to the
            // centroid; when the camera vector is colinear with it, SetConstructionCamera changes
            // the view.
            var point = CrossSection[0];
            var v1 = new Vector3(point,
                                 CrossSection[1] );
            v1 = v1.ToNormalized();
            var v2 = v1.CrossProduct(new Vector3(point,
                                                     center2).ToNormalized());

            if (Math3D.VectorsColinear(_View.Camera.AsVector(),
                                       v2))
            {
                SetConstructionCamera();
            }

            // Two increments take _stage from 3 to 5, and 5 is the value reported.
            _stage++;
            RaiseStageFinished(++_stage);
        }

        void HandleClick_Stage4(float startAngle)
        {
            if (!startAngle.IsValid()) return;

            _rProt.StartAngle = startAngle;
            // Keeps the same tiny 2e-5 sweep past the new start.
            _rProt.EndAngle = startAngle + 2e-5f;
            _View.Render();
            RaiseStageFinished(++_stage);
        }

        void HandleClick_Stage5(float rotAngle)
        {
            if (!rotAngle.IsValid()) return;

            // Construction helpers are removed before the final sweep StartAngle + rotAngle is
            // applied; _stage is left at 5.
            ClearConstructionElements();
            _rProt.EndAngle = _rProt.StartAngle + rotAngle;
            _View.Render();
            RaiseObjectCreated(_rProt);
        }

        void ShowAxisMessage()
        {
            FlexMessageBox.Warning(FlexMessageBox.Buttons.OK, "RevoledPAxis");
        }

        /// <summary>
        /// Runs only at stage 1 with three or more points: it clears the construction lines, builds
        /// construction elements from the finished profile and sets the same profile clip plane as
        /// stage 2.
        /// </summary>
        public void FinishProfile()
        {
            if ((CrossSection.Count > 2) && (_stage == 1))
            {
                _stage = 2;
                ClearConstructionLines();
                CreateConstructionElements(CrossSection);
                RaiseStageFinished(_stage);
                SetClipPlane(CrossSection[0],
                             CrossSection[1],
                             CrossSection.Average());
            }
        }

        /// <summary>
        /// Puts the profile into the axis frame and looks at the signed distance from the axis for
        /// each point. It returns false when a point lies on the axis or on the other side of it
        /// after the first sign was set.
        /// </summary>
        private bool IsAxisOutside(Ray axis, Point3List crossSection)
        {
            var center = crossSection.Average();
            var center2 = Math3D.ProjectPointToRay(center,
                                                   axis);

            // Same axis frame as HandleClick_Stage3, built from this axis and profile.
            var rot2XY = Matrix4.FromRotation(axis.Direction,
                                              new Vector3(center2,
                                                          center),
                                              Vector3.UnitZ,
                                              Vector3.UnitX );
            int signX = 0;

            for (int i = 0; i < crossSection.Count; i++)
            {
                // Points are taken relative to the axis foot before rotating; only the sign of x
                // is compared, e.g. signs +1, +1, 0 return false at the third point.
                var t = rot2XY * (crossSection[i] - center2);
                t.y = 0;
                if (signX == 0) signX = Math.Sign(t.x.Normalize());
                if (signX != Math.Sign(t.x.Normalize()))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Triangulates the profile and returns true only when Point falls in none of its
        /// triangles, tested in 2D after rotating the profile plane onto XY.
        /// </summary>
        bool IsPointOutside(Point3 Point, Point3List Points)
        {
            var index = 0;
            // The index list passed to Triangulate is the count followed by 0..Count-1, e.g. four
            // points give {4,0,1,2,3}.
            var Triags = new int[Points.Count + 1];
            Triags[0] = Points.Count;

            for (index = 0; index < Points.Count; index++)
            {
                Triags[index + 1] = index;
            }

            Triags = GraphicsLibrary.Instance.Triangulate(Points.ToArray(),
                                               Triags);

            // Frame built at the corner Points[1]: translate it to the origin, then rotate the
            // normal v1×v2 onto Z so x and y serve the 2D test.
            var v1 = new Vector3(Points[1],
                                 Points[0]);

            var v2 = new Vector3(Points[1],
                                 Points[2]);

            var r2xy = Matrix4.FromRotation(v1.CrossProduct(v2),
                                            Vector3.UnitZ) * Matrix4.FromTranslation(-Points[1].ToVector3());

            // The result is read in blocks of four ints, the last three of each used as vertex
            // indices; a hit in any triangle means the point is inside the profile.
            for (index = 0; index < Triags.Length - 3; index += 4)
            {
                var p1 = r2xy * Point;
                var p2 = r2xy * Points[Triags[index + 1]];
                var p3 = r2xy * Points[Triags[index + 2]];
                var p4 = r2xy * Points[Triags[index + 3]];

                if (Math3D.PointInTri2D(p1.x,
                                        p1.y,
                                        p2.x,
                                        p2.y,
                                        p3.x,
                                        p3.y,
                                        p4.x,
                                        p4.y))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 while _center is invalid. Each call adds the signed angle, about the axis
        /// line's direction, from the previous cursor direction to the current one, then wraps with
        /// C#'s %, which keeps the sign, so __ang stays within (-2π, 2π); e.g. 6.0 plus 0.5 gives
        /// about 0.217. If the cursor gives no point, the stored angle is returned unchanged.
        /// </summary>
        private float GetRotationAngle(FMouseEventArgs E)
        {
            if (!_center.IsValid()) return 0f;

            var p = ComputePoint(E);
            var v = Vector3.Invalid;

            if (p.IsValid())
            {
                v = new Vector3(_center,
                                p);

                if (__prevDir.IsValid())
                {
                    var angle = Math3D.GetAngleFrom2Vectors(__prevDir,
                                                            v,
                                                            _axisLine.AsVector());
                    __ang = (__ang + angle) % 6.2831855f;
                }
            }

            if (v.IsValid()) __prevDir = v;

            return __ang;
        }
    }
}
