/*
 * Places a library part at the mouse. On left release it raises BeforePlaced, then computes a
 * transform from the picked point and the highlighted plane, face or key point. It then attaches
 * the occurrence's graphics to the scene, applies the transform to them and to their slaved
 * occurrences, and raises ObjectPlaced. Unless LockZ is set, holding Shift switches the helper to
 * plane picking and holding Ctrl to key points, and releasing either returns to faces. The key
 * hook on the form lives between Attach and Detach, and a right release asks to proceed to the
 * next item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using static QUADATO.Harness.ProjectCore.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// Operator for placing a library part in the mouse position
    /// </summary>
    public class OpD3DPlaceLibPart : Base3DConstructWithHelpers
    {
        #region Data members...

        protected FlexBaseOrganizer _wrkSpace;
        protected SortedOccurrences _sortedOccsToPlace;
        protected List<BaseOccurrence> _addOccs;

        protected Vector3 _forcedPosition = Vector3.Invalid;
        protected Vector3 _forcedOrientation = Vector3.Invalid;

        /// <summary>
        /// Temp Workaround for the explicit different 
        /// coordinate system of the wsp and the workdesk
        /// </summary>
        public float Offset = 0.0f;

        #endregion

        #region Events...

        /// <summary>
        /// ObjectPlaced fires after the graphics are attached and transformed. BeforePlaced fires
        /// first, and both this class's mouse-up and ForcePlace pass it a null occurrence set.
        /// </summary>
        public event OpPlaceObjectEventHandler ObjectPlaced;
        public event OpBeforePlaceObjectEventHandler BeforePlaced;

        #endregion

        /// <summary>
        /// In the workdesk environment only faces are offered as helpers; elsewhere both planes and
        /// faces are.
        /// </summary>
        public OpD3DPlaceLibPart(FlexBaseOrganizer workSpace, IRenderable parentNode, SortedOccurrences sortedOccs)
            : base(workSpace.CurrentView, parentNode, 
                FlexBaseOrganizer.GetEnvironmentFromOrg(workSpace) == CmdRunEnv.Workdesk
                ? HelperTypes.Face
                : HelperTypes.Plane | HelperTypes.Face)
        {
            _wrkSpace = workSpace;
            _sortedOccsToPlace = sortedOccs;
            _addOccs = null;

            // The workdesk orbits on Shift and does not track the joystick, while other
            // environments do the opposite.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(workSpace) == CmdRunEnv.Workdesk;
            TrackJoystick = !OrbitOnShift;
        }

        /// <summary>
        /// Whether to lock the Z of Start and End points.
        /// </summary>
        public bool LockZ { get; set; }

        public SortedOccurrences Occurrence { get => _sortedOccsToPlace; set => _sortedOccsToPlace = value; }

        public override void Attach()
        {
            base.Attach();
            // Removal in Detach works because a new delegate to the same instance method compares
            // equal. Attach and Detach must stay paired, or the form keeps calling into this
            // operator.
            _View.FindForm().KeyDown += new KeyEventHandler(OpD3DPlaceLibPart_PreviewKeyDown);
        }


        public override void Detach()
        {
            base.Detach();
            _View.FindForm().KeyDown -= new KeyEventHandler(OpD3DPlaceLibPart_PreviewKeyDown);
        }

        private void OpD3DPlaceLibPart_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With LockZ, the Shift and Ctrl helper modes are turned off.
            if (LockZ) return;
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
            {
                //if mouse is over scene, send parameters like shift key is down. As keyboard focus is not given to scene control, OnKeyDown will not be called for scene.
                if (_ViewC.RectangleToScreen(_ViewC.ClientRectangle).Contains(Control.MousePosition))
                {
                    if (!_ViewC.Focused)
                    {
                        _View.Focus();
                    }
                    // The key is replayed into OnKeyDown, so the helper switch happens as if the
                    // scene had received it.
                    this.OnKeyDown(this, new FKeyEventArg(new KeyEventArgs(e.KeyCode)));
                }
            }
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // In plane mode, until a plane is chosen, moving only highlights the plane under the
            // cursor and skips the base tracking.
            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                HighLightPlane(E.WindowLoc);
                return EventResult.OK;
            }
            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnKeyDown(object sender, FKeyEventArg E)
        {
            if (LockZ) return base.OnKeyDown(sender, E);

            // Holding Shift switches to plane picking, and the key is consumed.
            if (E.KeyCode == Keys.ShiftKey)
            {
                if (HelperType != HelperTypes.Plane)
                {
                    HelperType = HelperTypes.Plane;
                }

                return EventResult.OK;
            }
            else if (E.KeyCode == Keys.ControlKey)
            {
                // Holding Ctrl switches to key-point snapping.
                if (HelperType != HelperTypes.KeyPoint)
                {
                    HelperType = HelperTypes.KeyPoint;
                }

                return EventResult.OK;
            }
            return base.OnKeyDown(sender, E);
        }

        public override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            if (LockZ) return base.OnKeyUp(sender, E);
            if (E.KeyCode == Keys.ShiftKey || E.KeyCode == Keys.ControlKey)
            {
                // Releasing either modifier clears the highlights from that mode, re-renders and
                // returns to face picking.
                _View.HighLightSet.Clear();
                _View.Render();
                HelperType = HelperTypes.Face;

                return EventResult.OK;
            }

            return base.OnKeyUp(sender, E);
        }

        public void ForcePlace(Vector3 forcedPosition, Vector3 forcedRotation)
        {
            // Places at a given position and rotation without the mouse. The occurrence must be a
            // BaseGraphOcc whose renderable implements ITransformRenderable, since the results of
            // both casts are used directly.
            RaiseBeforePlaced(this, new OpPlaceEventArgs<SortedOccurrences>(null));

            BaseGraphOcc baseOcc = _sortedOccsToPlace.Occurrence as BaseGraphOcc;
            baseOcc.AttachGraphics(_View.Scene);
            ITransformRenderable itrans = baseOcc.GetRenderable() as ITransformRenderable;
            itrans.Translation = forcedPosition;
            itrans.Rotation = forcedRotation;

            // Slaved occurrences get the root's resulting matrix.
            RecurseGraphics(_sortedOccsToPlace.Occurrence, itrans.Transform.Matrix);
            baseOcc.FinalizeLoadGraphic();

            RaiseObjectPlaced(this, new OpPlaceEventArgs<SortedOccurrences>(_sortedOccsToPlace));
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            // In key-point mode with no helper chosen yet, the key point under the cursor is
            // selected first so ComputeTransformation can snap to it.
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
            {
                SelectKeyPoint(E.WindowLoc);
            }

            RaiseBeforePlaced(this, new OpPlaceEventArgs<SortedOccurrences>(null));

            BaseGraphOcc baseOcc = _sortedOccsToPlace.Occurrence as BaseGraphOcc;
            baseOcc.AttachGraphics(_View.Scene);
            // Graphics are attached to the scene before the transform is applied: the root first,
            // then the slaved occurrences with the same matrix.
            Transform t = ComputeTransformation(E);
            IRenderable g = baseOcc.GetRenderable();
            if (g != null)
                g.Transform = t;

            RecurseGraphics(_sortedOccsToPlace.Occurrence, t.Matrix);
            _View.Render();
            if (g != null)
            {
                // After rendering, the root's node tree is simplified, which expects the
                // renderable to be a BaseRenderable_New.
                ImportNodeSimplifier.CleanNodeTree((g as BaseRenderable_New).Node);
            }

            // FinalizeLoadGraphic runs after transforming and cleaning, and ObjectPlaced is raised
            // only after that.
            baseOcc.FinalizeLoadGraphic();

            RaiseObjectPlaced(this, new OpPlaceEventArgs<SortedOccurrences>(_sortedOccsToPlace));

            return BaseOnLMouseUp(sender, E);
        }


        /// <summary>
        /// Lets subclasses reach the helper base's mouse-up without this class's placement logic.
        /// </summary>
        protected EventResult BaseOnLMouseUp(object sender, FMouseEventArgs E)
        {
            return base.OnLMouseUp(sender, E);
        }

        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            // A right release ends this placement and does not reach the base handler.
            RaiseProceedNext();
            return EventResult.OK;
        }

        /// <summary>
        /// Compute the transformation matrix
        /// </summary>
        /// <param name="E"></param>
        /// <returns>The matrix</returns>
        protected Transform ComputeTransformation(FMouseEventArgs E)
        {
            // Starts from the XY plane and the origin, and oldPlane becomes the plane the part
            // should lie on.
            Plane targetPlane = Plane.PlaneXY;
            Plane oldPlane = Plane.PlaneXY;
            Point3 from = Point3.Zero;
            Point3 to = E.WorldLoc;

            // With LockZ, the clip-plane hit is used, or else the world point dropped to z = 0. On
            // a workdesk the point is then snapped to the grid when the grid size is valid and
            // non-zero.
            if (LockZ)
            {
                if (E.ClipLoc.IsValid())
                    to = E.ClipLoc;
                else
                {
                    to = E.WorldLoc;
                    to.z = 0.0f;
                }

                if (_wrkSpace is FlexWorkdesk)
                {
                    if (((FlexWorkdesk)_wrkSpace).GetGridSize().IsValid())
                    {
                        if (!((FlexWorkdesk)_wrkSpace).GetGridSize().IsZero())
                            to = to.AlignToGrid(((FlexWorkdesk)_wrkSpace).GetGridSize());
                    }
                }
            }
            else
            {
                var hlItem = _View.HighLightSet.SelectedItem;
                if (hlItem != null)
                {
                    // A highlighted item with a valid plane normal supplies the target plane, and
                    // the mouse pixel is re-projected onto that plane.
                    if (hlItem.SubEntity.Plane.Normal.IsValid())
                    {
                        oldPlane = hlItem.SubEntity.Plane;
                        to = base.PixelToWorld(E.PixelLoc, oldPlane);
                    }
                }

                if (HelperType == HelperTypes.KeyPoint)
                {
                    // Key-point mode snaps to the highlighted key point's centre, or falls back to
                    // ComputePoint. It then orients the part by a plane whose normal runs from the
                    // camera target towards the camera.
                    if ((hlItem as IKeyPoint) != null)
                    {
                        to = (hlItem as IKeyPoint).Center;
                    }
                    else
                    {
                        to = ComputePoint(E);
                    }

                    oldPlane = new Plane(to, new Vector3(_View.Camera.Target, _View.Camera.Position));
                }
            }

            Transform trans = new Transform();
            // Translates to the point, rotates about that point so the XY normal matches
            // oldPlane's normal, then pushes along that normal by Offset. With LockZ, oldPlane
            // stays XY, so the rotation is identity: to (5, 3, 0) with Offset 2 ends at (5, 3, 2).
            trans.TranslateBy(to - from);
            trans.RotateBy(Matrix4.FromRotation(targetPlane.Normal, oldPlane.Normal).Rotation, to);
            trans.TranslateBy(oldPlane.Normal * Offset);

            return trans;
        }

        private void RecurseGraphics(BaseOccurrence parent, Matrix4 m)
        {
            // Walks the slaved occurrences depth first, attaching each BaseGraphOccWsp and
            // handling its own slaves before giving it matrix m. Other occurrences are skipped
            // together with their subtrees.
            foreach (BaseOccurrence occ in parent.ParentOrganizer.GetSlavedOccs(parent))
            {
                if (occ is BaseGraphOccWsp)
                {
                    (occ as BaseGraphOccWsp).AttachGraphics(_View.Scene);
                    RecurseGraphics(occ, m);
                    // Sub-parts and coordinate systems are attached but keep their own transform.
                    if (!(occ is OccSubPart || occ is OccCoordinateSystemBase))
                        (occ as BaseGraphOccWsp).Transform = new Matrix4Transform(m);
                }
            }
        }

        protected void RaiseBeforePlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
        {
            if (BeforePlaced != null)
                BeforePlaced(sender, e);
        }

        protected void RaiseObjectPlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
        {
            if (ObjectPlaced != null)
                ObjectPlaced(sender, e);
        }

        public override void Dispose()
        {
            this.LogDispose();
            base.Dispose();
        }

        /// <summary>
        /// Compute the input point - 3 pass standard.
        /// Compute plane, pick point from 3D then Rect snap or ortho snap.
        /// </summary>
        /// <returns>Returns a point relative to gtxParent.</returns>
        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            // Mouse points come from the shared orbitable-operator helper using this workspace and
            // view, not from the helper base's own computation.
            return BaseOrbitableOperator.ComputeMousePosition(E, _wrkSpace, View);
        }
    }
}
