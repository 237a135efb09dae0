/*
 * Builds a coordinate system interactively in three clicks, with _stage counting the clicks taken.
 * The first click, or the Point setter, fixes the origin, creates the renderable and adds it under
 * the parent node. The second click aims the X axis from the origin toward the cursor. The third
 * turns the system about that axis so Y points toward the cursor, then reports the object as
 * created. Between clicks, On_MouseMove previews each step on the same _cs instance, and
 * OnLMouseDown first tries key-point, face or plane helper selection before the stage handlers
 * run.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructCS : Base3DConstructWithHelpers
    {
        private CoordSysRenderableType _renderableType;
        private R3DCoordinateSystemBase _cs;
        private Point3 _center;
        /// <summary>
        /// Finished steps: 0 before the origin is set, 1 while aiming X, 2 while turning about X.
        /// It is not reset after the last step.
        /// </summary>
        private int _stage;

        public Op3DConstructCS(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, CoordSysRenderableType renderableType)
            : base(graphicsControl, parentNode, helperType)
        {
            _renderableType = renderableType;
        }

        public Point3 Point
        {
            // Runs the origin step directly from a given point, without any helper selection.
            set { HandleClick_Stage0(value); }
        }

        public Vector3 Rotation
        {
            set
            {
                // Needs _cs, so it works only after the origin step. It replaces the orientation
                // outright and reports the object created without going through stage 2.
                _cs.Rotation = value;
                RaiseObjectCreated(_cs);
            }
        }

        protected Point3 Center
        {
            get { return _center; }
        }

        protected CoordSysRenderableType RenderableType
        {
            get { return _renderableType; }
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
            {
                HighLightKeyPoint(E.WindowLoc);
            }

            switch (_stage)
            {
                case 0:
                    if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
                    {
                        HighLightPlane(E.WindowLoc);
                    }
                    break;
                case 1:
                    // The preview sets the absolute rotation that maps the unit X axis onto the
                    // origin-to-cursor vector. An invalid vector leaves the previous preview in
                    // place.
                    Vector3 v = new Vector3(_center, ComputePoint(E));
                    if (v.IsValid())
                    {
                        _cs.Rotation = Matrix4.FromRotation(Vector3.UnitX, v).Rotation;
                    }
                    break;
                case 2:
                    v = Matrix4.FromRotation(_cs.Rotation) * Vector3.UnitX;
                    // Projects origin-to-cursor onto the plane perpendicular to the current X
                    // axis, so the turn about the origin leaves X where it is.
                    Vector3 vp = Math3D.ProjectVectorToPlane(new Vector3(_center, ComputePoint(E)), v);
                    if (vp.IsValid())
                    {
                        Vector3 vy = Matrix4.FromRotation(_cs.Rotation) * Vector3.UnitY;
                        // A near-zero cross product means Y already lies along the projection or
                        // exactly opposite it, so no rotation is applied.
                        if (!((vy.CrossProduct(vp)).LengthSquared < 1e-05f))
                        {
                            _cs.RotateBy(Matrix4.FromRotation(vy, vp).Rotation, _center);
                        }
                    }
                    break;
            }
            if (HelperType == HelperTypes.KeyPoint)
            {
                // Resets after every move, so the next click with the key-point helper selects a
                // key point again.
                _helperSelected = false;
            }
            _View.Render();
            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (!_helperSelected)
            {
                switch (HelperType)
                {
                    case HelperTypes.KeyPoint:
                        SelectKeyPoint(E.WindowLoc);
                        break;
                    case HelperTypes.Face:
                        _ManipulateCamera = _stage != 0;
                        SelectPlaneByFace(E.WindowLoc);
                        // Past the origin step, a click with a face or plane helper returns
                        // unhandled after the selection attempt and never reaches the stage
                        // handlers.
                        if (_stage != 0 || !_bPlaneSelected)
                        {
                            return EventResult.NOT_HANDLED;
                        }
                        break;
                    case HelperTypes.Plane:
                        _ManipulateCamera = _stage != 0;
                        SelectPlane(E.WindowLoc);
                        if (_stage != 0 || !_bPlaneSelected)
                        {
                            return EventResult.NOT_HANDLED;
                        }
                        break;
                }
            }

            switch (_stage)
            {
                case 0:
                    // The base HandleClick_Stage0 always returns false, so this block runs unless
                    // an override returns true.
                    if (!HandleClick_Stage0(ComputePoint(E)))
                    {
                        if (HelperType == HelperTypes.Face || HelperType == HelperTypes.Plane)
                        {
                            // With a face or plane helper, the chosen plane also fixes X. The
                            // helper is dropped and, unless Ctrl is held, the plane normal goes
                            // straight to stage 1, so this one click ends in stage 2. The normal
                            // is flipped by the sign of its dot product with target-to-position,
                            // which puts it on the camera side.
                            HelperType = HelperTypes.Nothing;
                            _bPlaneSelected = false;
                            if (!E.CTRL)
                            {
                                Vector3 clipDir = _clipPlane.Normal * Math.Sign(_clipPlane.Normal.DotProduct(new Vector3(_View.Camera.Target, _View.Camera.Position)));
                                HandleClick_Stage1(clipDir);
                            }
                        }
                        _View.Render();
                    }
                    break;
                case 1:
                    // The base stage-1 handler always returns false, so the view is always
                    // re-rendered here.
                    if (!HandleClick_Stage1(new Vector3(_center, ComputePoint(E))))
                    {
                        _View.Render();
                    }
                    break;
                case 2:
                    HandleClick_Stage2(E);
                    break;
            }

            return OnLMouseUp(sender, E);
        }

        protected override IEnumerable<IRenderable> FilterInstanceList()
        {
            // Holds _cs and its direct children. It stays empty until the origin step has created
            // _cs.
            List<IRenderable> rt = new List<IRenderable>();
            if (_cs != null)
            {
                rt.Add(_cs);
                rt.AddRange(_cs.Children);
            }
            return rt;
        }

        protected virtual R3DCoordinateSystemBase CreateRenderable(IRenderableParams renderableParams)
        {
            // Axis size is a quarter of the 3D center-plane size setting, e.g. 100 gives 25. The
            // system is placed at _center.
            return new R3DCoordinateSystem((float)LibrarySettings.Instance.CenterPlaneSize3D.NumVal / 4.0f, _center, renderableParams, true);
        }

        protected virtual bool HandleClick_Stage0(Point3 Point2Add)
        {
            // Records the origin, creates the renderable with the view as its parameters, attaches
            // it to the parent and advances to stage 1. Returning false lets OnLMouseDown run its
            // plane follow-up.
            _center = Point2Add;

            IRenderableParams rp = _View;

            _cs = CreateRenderable(rp);
            _parentNode.Add(_cs);

            CreatedObject = _cs;
            RaiseStageFinished(++_stage);
            return false;
        }

        protected virtual bool HandleClick_Stage1(Vector3 XVector)
        {
            // Builds the relative rotation that takes the current X axis onto XVector and applies
            // it about the origin, so it is composed with any earlier rotation rather than
            // replacing it.
            Vector3 R = Matrix4.FromRotation(Matrix4.FromRotation(_cs.Rotation) * Vector3.UnitX, XVector).Rotation;
            _cs.RotateBy(R, _center);
            _View.Render();
            RaiseStageFinished(++_stage);
            return false;
        }

        protected virtual bool HandleClick_Stage2(FMouseEventArgs e)
        {
            // set new rotation vector
            Vector3 vx = Matrix4.FromRotation(_cs.Rotation) * Vector3.UnitX;
            // Same projection as the stage-2 preview. An invalid projection returns without
            // reporting the object and leaves stage 2 active.
            Vector3 vp = Math3D.ProjectVectorToPlane(new Vector3(_center, ComputePoint(e)), vx);
            if (!vp.IsValid())
            {
                return false;
            }
            Vector3 vy = Matrix4.FromRotation(_cs.Rotation) * Vector3.UnitY;
            if (!((vy.CrossProduct(vp)).LengthSquared < 1e-05f))
            {
                _cs.RotateBy(Matrix4.FromRotation(vy, vp).Rotation, _center);
            }
            _View.Render();
            // _stage stays 2, so a further click turns and reports the same object again.
            RaiseObjectCreated(_cs);
            return false;
        }
    }
}
