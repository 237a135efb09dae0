/*
 * Turns middle-button drags, the mouse wheel and joystick input into camera moves on the attached
 * view. A drag orbits or pans depending on whether Shift matches OrbitOnShift, a Ctrl+Shift drag
 * zooms by vertical motion, and the wheel zooms about the cursor. OnMMouseDown records the press
 * points and picks the mode. OnMMouseMove re-checks the mode on every move and dispatches to
 * Orbit, Pan or AlternativeZoom, which share the press-time fields declared mid-class. Each camera
 * action returns early when HandleCamera is false and wraps its work in virtual Before/On/After
 * hooks, whose boolean results are OR'ed into the render flag.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    /// <summary>
    /// The basic mouse interactions for the 3D camera.
    /// </summary>
    public class OpInputGrControlCam : OpInputGrControlMouse
    {
        #region Protected Fields
        /// <summary>
        /// Created in the constructor with the view and On_MouseMove as its callback; OnJoystick
        /// forwards every joystick event to it.
        /// </summary>
        protected OpJoystickHandler _joystickHandler;

        #endregion Protected Fields

        #region Private Fields

        private bool      _orbitOnShift;
        private Point3    _ptRealOld;
        private Point3    _ptRealFirst;
        /// <summary>
        /// Rotation amounts from the latest Orbit step; each step overwrites them rather than
        /// adding to them.
        /// </summary>
        private float     _Angle2 = 0;
        private float     _Angle1 = 0;
        private float     _Angle3 = 0;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Camera handling and orbiting start enabled; with OrbitOnShift false, a plain middle drag
        /// orbits and Shift+drag pans.
        /// </summary>
        public OpInputGrControlCam(ICommand requestor, IGraphicsControl grControl)
            : base(requestor, grControl)
        {
            _joystickHandler = new OpJoystickHandler(View, On_MouseMove);
            HandleCamera = true;
            IsOrbitEnabled = true;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// When false, Orbit, Pan, AlternativeZoom and the wheel handler leave the camera
        /// untouched.
        /// </summary>
        public bool HandleCamera { get; set; }

        public bool OrbitOnShift
        {
            get { return _orbitOnShift; }
            // Also sets the joystick handler's Is2D flag, so both input paths follow the same
            // setting.
            set { _joystickHandler.Is2D = _orbitOnShift = value; }
        }

        public bool IsOrbitEnabled { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override EventResult OnMMouseDown(object sender, FMouseEventArgs E)
        {
            // Reset before the attach check so pan mode from a previous drag never carries into
            // this one.
            _ispanning = false;

            if (!IsAttached)
            {
                return base.OnMMouseDown(sender, E);
            }


            // Press-time window and world points: Pan measures against _ptFirtsW, and beginOrbit
            // projects _ptFirst onto the trackball.
            _ptFirst = E.WindowLoc;
            _ptFirtsW = E.WorldLoc;
            _ptNewW = E.WorldLoc;
            if (E.SHIFT && E.CTRL)
            {
                // Starting point for AlternativeZoom's up/down comparison, recorded only when the
                // press itself has Ctrl+Shift.
                _oldPos = E.WindowLoc;
            }


            // Shift differing from OrbitOnShift means pan. With orbiting disabled and no pan,
            // neither mode is armed here, and OnMMouseMove falls back to Pan.
            if (E.SHIFT != OrbitOnShift)
            {
                _ispanning = true;
            }
            else if (IsOrbitEnabled)
            {
                beginOrbit(E);
            }

            return EventResult.OK;
        }

        /// <summary>
        /// Maps the press point onto a virtual trackball and chooses the orbit pivot.
        /// </summary>
        private void beginOrbit(FMouseEventArgs E)
        {
            _ptRealFirst = E.WorldLoc;
            // _ptRealOld keeps the raw, unprojected window point, because Orbit measures drag
            // length from it.
            _ptRealOld.Set(_ptFirst);

            // Points inside the unit circle are lifted onto the unit sphere, and points outside
            // are pushed onto its rim at z = 0. Example: (0.6, 0) becomes (0.6, 0, 0.8); (3, 4)
            // has length 5 and becomes (0.6, 0.8, 0).
            var ptFirstLength = _ptFirst.x * _ptFirst.x + _ptFirst.y * _ptFirst.y;
            var length = (float)System.Math.Sqrt(ptFirstLength);
            if (length > 1.0f)
            {
                _ptFirst.x /= length;
                _ptFirst.y /= length;
                _ptFirst.z = 0.0f;
            }
            else
            {
                _ptFirst.z = (float)System.Math.Sqrt(1 - ptFirstLength);
            }

            // The pivot is the bounding-sphere centre of the first picked object that is not a
            // CenterPlane, and _w is where that centre sits in the window at press time. With
            // nothing picked, both are Invalid and Orbit keeps the current target.
            var found = _view.SelectByMouse(_view.Scene, E.WindowLoc).FirstOrDefault(x => !(x is CenterPlane));
            if (found != null)
            {
                var sph = found.BoundingSphere;
                _o = sph.center;
                _w = _view.WorldToWindow(sph.center);
            }
            else
            {
                _o = Point3.Invalid;
                _w = Point3.Invalid;
            }

        }

        public override EventResult OnMMouseMove(object sender, FMouseEventArgs E)
        {
            if (!IsAttached)
            {
                return base.OnMMouseMove(sender, E);
            }

            _ptNewW = E.WorldLoc;
            _ptNew = E.WindowLoc;

            // The mode can change mid-drag as Shift is pressed or released. Switching to orbit
            // re-seeds the trackball from the current point so the rotation starts fresh.
            // Switching to pan re-anchors the pan at the current world point.
            if (_ispanning)
            {
                if (IsOrbitEnabled && E.SHIFT == OrbitOnShift)
                {
                    _ptFirst = E.WindowLoc;

                    beginOrbit(E);
                    _ispanning = false;
                }
            }
            else
            {
                if (E.SHIFT != OrbitOnShift)
                {
                    _ptFirtsW = _ptNewW;
                    _ispanning = true;
                }
            }

            // Ctrl+Shift takes priority over both pan and orbit, though the mode flags above are
            // still updated.
            if (E.CTRL && E.SHIFT)
            {
                AlternativeZoom(E);
            }
            else
            {

                if (E.SHIFT != OrbitOnShift)
                {
                    Pan(E);
                }
                else
                {
                    if (IsOrbitEnabled)
                    {
                        Orbit(E);
                    }
                    else
                    {
                        // With orbiting disabled, every drag that is not a zoom pans.
                        Pan(E);
                    }
                }
            }

            return EventResult.OK;
        }

        public override EventResult OnMMouseUp(object sender, FMouseEventArgs E)
        {
            var ptNew = E.WorldLoc;
            // Restore cursor
            _view.Cursor = System.Windows.Forms.Cursors.Default;

            // A release at the exact world point that beginOrbit recorded, meaning no movement,
            // goes to the base handler just like an unattached release. _ptRealFirst is only set
            // by beginOrbit.
            if (!IsAttached || ptNew == _ptRealFirst)
            {
                return base.OnMMouseUp(sender, E);
            }

            return EventResult.OK;
        }

        /// <summary>
        /// Trackball rotation from _ptFirst to the current point, scaled by how far the pointer
        /// moved since the previous step.
        /// </summary>
        protected void Orbit(FMouseEventArgs E)
        {
            if (!HandleCamera)
            {
                return;
            }

            Vector3 CrossProduct, DragMove = default(Vector3);
            Point3 Pt = default(Point3);
            float Angle, diffX, len1, len;

            bool needsUpdate = BeforeOrbit();

            // Pt keeps the raw window point before _ptNew is projected; it gives the drag length
            // and becomes the next step's _ptRealOld.
            Pt.x = _ptNew.x;
            Pt.y = _ptNew.y;


            // Same projection as beginOrbit: lift onto the sphere inside the unit circle, clamp to
            // the rim outside it.
            var len1Sqr = _ptNew.x * _ptNew.x + _ptNew.y * _ptNew.y;
            len1 = (float)System.Math.Sqrt(len1Sqr);
            if (len1 > 1.0f)
            {
                _ptNew.x /= len1;
                _ptNew.y /= len1;
                _ptNew.z = 0.0f;
            }
            else
            {
                _ptNew.z = (float)System.Math.Sqrt(1 - len1Sqr);
            }

            Vector3 xyz = new Vector3(_ptFirst.x, _ptFirst.y, _ptFirst.z);
            // The cross product of the previous and current sphere points is the rotation axis; it
            // is zero when the two points coincide or are parallel.
            CrossProduct = xyz.CrossProduct(new Vector3(_ptNew.x, _ptNew.y, _ptNew.z));

            DragMove.x = Pt.x - _ptRealOld.x;
            DragMove.y = Pt.y - _ptRealOld.y;
            // Drag length in window units times 90 scales every angle below. Example: a move of
            // (0.03, 0.04) gives len = 0.05 * 90 = 4.5.
            len = (float)(System.Math.Sqrt(DragMove.x * DragMove.x + DragMove.y * DragMove.y)) * 90.0f;

            // A zero axis skips all camera changes and leaves _ptFirst and _ptRealOld untouched,
            // so the next move measures from the same start. The hooks and the render still run.
            if (CrossProduct.x != 0.0 || CrossProduct.y != 0.0 || CrossProduct.z != 0.0)
            {
                CrossProduct.Normalize();

                {
                    // For each axis, the unit axis is dotted with its projection that drops that
                    // component, which gives 1 minus that component squared. Results within 0.001
                    // of magnitude 1, meaning the component is about zero, give angle 0. Example:
                    // axis (0, 0.6, 0.8): for x the result is 1, so 0; for y it is 0.64, so acos ≈
                    // 0.876; for z it is 0.36, so acos ≈ 1.202.
                    DragMove = new Vector3(0.0f, CrossProduct.y, CrossProduct.z);
                    diffX = CrossProduct.DotProduct(DragMove);
                    if (System.Math.Abs(diffX) > 1.001f || System.Math.Abs(diffX) < 0.999f)
                    {
                        Angle = (float)System.Math.Acos(diffX);
                    }
                    else
                    {
                        Angle = 0;
                    }
                    // _Angle2 takes the sign of the x component, while _Angle1 and _Angle3 below
                    // take the opposite sign of y and z.
                    if (CrossProduct.x < 0.0)
                    {
                        _Angle2 = -Angle * len;
                    }
                    else
                    {
                        _Angle2 = Angle * len;
                    }

                    DragMove = new Vector3(CrossProduct.x, 0.0f, CrossProduct.z);
                    diffX = CrossProduct.DotProduct(DragMove);
                    if (System.Math.Abs(diffX) > 1.001f || System.Math.Abs(diffX) < 0.999f)
                    {
                        Angle = (float)System.Math.Acos(diffX);
                    }
                    else
                    {
                        Angle = 0;
                    }
                    if (CrossProduct.y < 0.0)
                    {
                        _Angle1 = Angle * len;
                    }
                    else
                    {
                        _Angle1 = -Angle * len;
                    }

                    DragMove = new Vector3(CrossProduct.x, CrossProduct.y, 0.0f);
                    diffX = CrossProduct.DotProduct(DragMove);
                    if (System.Math.Abs(diffX) > 1.001f || System.Math.Abs(diffX) < 0.999f)
                    {
                        Angle = (float)System.Math.Acos(diffX);
                    }
                    else
                    {
                        Angle = 0;
                    }
                    if (CrossProduct.z < 0.0)
                    {
                        _Angle3 = Angle * len;
                    }
                    else
                    {
                        _Angle3 = -Angle * len;
                    }
                }


                var camera = _view.Camera;

                // Moves position and target by the same offset onto the pivot, keeping the view
                // direction, before rotating.
                if (_o.IsValid())
                {
                    camera.Position += _o - camera.Target;
                    camera.Target = _o;
                    camera.Synchronize();
                }
                // Orbit receives the negated _Angle1 together with _Angle2, and roll uses _Angle3.
                camera.Orbit(-_Angle1, _Angle2);
                camera.Roll(_Angle3);
                if (_w.IsValid())
                {
                    // After rotating, dollies by the viewpoint-space offset between the window
                    // origin and the pivot's press-time window point _w.
                    camera.Dolly(_view.WindowToViewpoint(Point3.Zero) - _view.WindowToViewpoint(_w));
                }
                camera.Update();


                // Save for next mouse move
                _ptRealOld.Set(Pt);
                // _ptFirst becomes the projected current point, so each move rotates from the last
                // one, not from the press.
                _ptFirst.Set(_ptNew);
            }

            needsUpdate |= OnOrbit();
            _view.Render(needsUpdate);
            AfterOrbit();
        }

        /// <summary>
        /// A true result from BeforeOrbit or OnOrbit forces the render flag; AfterOrbit runs after
        /// rendering.
        /// </summary>
        protected virtual bool BeforeOrbit()
        {
            return false;
        }
        protected virtual bool OnOrbit()
        {
            return false;
        }
        protected virtual void AfterOrbit()
        {

        }
        /// <summary>
        /// _ispanning is the drag mode; _ptFirtsW/_ptNewW are the pan anchor and current world
        /// points; _ptFirst/_ptNew are trackball points; _oldPos/_newPos serve AlternativeZoom;
        /// _o/_w are the orbit pivot in world and window space.
        /// </summary>
        private bool _ispanning;
        private Point3 _ptFirtsW;
        private Point3 _ptNewW;
        private Point3 _ptFirst;
        private Point3 _ptNew;
        private Point3 _oldPos;
        private Point3 _newPos;
        private Point3 _o;
        private Point3 _w;

        /// <summary>
        /// The anchor _ptFirtsW stays fixed until the next press or mode switch. Each move dollies
        /// the camera by the negated viewpoint-space offset from the anchor to the current world
        /// point, with depth removed. Example: an offset of (2, -1, 5) dollies by (-2, 1, 0).
        /// </summary>
        protected void Pan(FMouseEventArgs E)
        {
            if (!HandleCamera)
            {
                return;
            }

            var needsUpdate = BeforePan();

            // Else it pans
            Point3 part_new = _view.WorldToViewpoint(_ptNewW);
            Point3 part_first = _view.WorldToViewpoint(_ptFirtsW);
            Point3 diff = part_new - part_first;
            diff.z = 0.0f;

            _view.Camera.Dolly(-1.0f * diff);

            needsUpdate |= OnPan();
            _view.Render(needsUpdate);
            AfterPan();
        }

        protected virtual bool BeforePan()
        {
            return false;
        }
        protected virtual bool OnPan()
        {
            return false;
        }
        protected virtual void AfterPan()
        {

        }

        /// <summary>
        /// Each move zooms one step by factor 1.05. Moving to a larger window y gives direction 1;
        /// anything else, including no vertical change, gives -1. Unlike Orbit and Pan, it calls
        /// UpdateOnly without Render, and its hooks return nothing.
        /// </summary>
        protected void AlternativeZoom(FMouseEventArgs E)
        {
            if (!HandleCamera)
            {
                return;
            }

            BeforeAlternativeZoom();

            int update = 1;

            _newPos = E.WindowLoc;

            if (_newPos.y > _oldPos.y)
            {
                update = 1;
            }
            else
            {
                update = -1;
            }

            // Each step compares against the previous move, not the press point.
            _oldPos = _newPos;

            var camera = _view.Camera;
            camera.Zoom(update, 1.05f);
            camera.UpdateOnly();

            OnAlternativeZoom();
            AfterAlternativeZoom();
        }
        protected virtual void BeforeAlternativeZoom()
        {

        }
        protected virtual void OnAlternativeZoom()
        {

        }
        protected virtual void AfterAlternativeZoom()
        {

        }
       
        /// <summary>
        /// Not gated by IsAttached. Delta is multiplied by the MouseZoomDirection setting to choose
        /// the zoom sense, and the pixel location is truncated to integers for the zoom centre.
        /// </summary>
        public override EventResult OnMouseWheel(object sender, FMouseEventArgs E)
        {
            if (!HandleCamera)
            {
                return EventResult.OK;
            }

            var needsUpdate = BeforeZoomToPoint();

            // Around mouse position
            View.ZoomToPoint(E.Delta * Settings.Common.MouseZoomDirection, new Point((int)E.PixelLoc.X, (int)E.PixelLoc.Y));

            needsUpdate |= OnZoomToPoint();
            View.Render(needsUpdate);
            AfterZoomToPoint();

            return EventResult.OK;
        }

        protected virtual bool BeforeZoomToPoint()
        {
            return false;
        }

        protected virtual bool OnZoomToPoint()
        {
            return false;
        }

        protected virtual void AfterZoomToPoint()
        {

        }

        public override EventResult OnJoystick(object sender, FJoystickEventArgs e)
        {
            return _joystickHandler.OnJoystick(sender, e);
        }

        #endregion Public Methods
    }
}
