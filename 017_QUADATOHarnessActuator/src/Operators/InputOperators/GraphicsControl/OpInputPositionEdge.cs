/*
 * Lets the user pick a position on an edge in the 3D view and reports it, with the edge's
 * direction, as command input. Each mouse move highlights what is under the cursor, clears the
 * previous pick and rebuilds it from that highlight. The cursor is projected onto the picked
 * edge's line. A left click repeats the pick and, if an edge was found, records the top-level
 * renderable that owns it before handing the click to the base operator. Highlight and selection
 * settings are pushed on attach and popped on dispose.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputPositionEdge : OpInputPositionBase
    {
        /// <summary>
        /// Set by Dispose; once set, mouse moves return CANCEL.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// _pointOnEdge, _selectedEdge and _helperSelected form one pick state: SelectHelper fills
        /// all three and DeselectHelper resets them together.
        /// </summary>
        private Point3 _pointOnEdge;
        private Edge _selectedEdge;
        private bool _helperSelected;
        /// <summary>
        /// Top-level renderable under the scene that owns the clicked edge; it stays null until a
        /// successful left click, and GetInput then builds an input without name, type or ID.
        /// </summary>
        private IRenderable _masterRenderable;
        /// <summary>
        /// Used by SelectHelper to look up the project occurrence behind a highlighted renderable.
        /// </summary>
        private readonly FlexDesigner _organizer;

        public OpInputPositionEdge(
            ICommand requestor,
            FlexBaseOrganizer org,
            bool sendMouseMove,
            bool cliptoXY = false)
            : base(requestor, org.CurrentView, sendMouseMove, cliptoXY)
        {
            _pointOnEdge = Point3.Invalid;
            _selectedEdge = Edge.Invalid;
            _organizer = org as FlexDesigner;
        }

        /// <summary>
        /// With an owner renderable, the input carries its name, runtime type name and ID, plus the
        /// point, the mouse position, the reoriented edge direction and a zero offset; without one
        /// it carries only the converted positions and direction.
        /// </summary>
        private RenderableAndItsReferencePointAndDirectionInput GetInput(
            IRenderable masterRenderable,
            Edge selectedEdge,
            Point3 selectedPointWorldCoordinates,
            Point3 mousePositionWorldCoordinates)
        {
            if (masterRenderable != null)
            {
                string name = masterRenderable.Name;
                string typeName = masterRenderable.GetType().Name;
                string id = masterRenderable.ID;
                return new RenderableAndItsReferencePointAndDirectionInput(
                    name,
                    typeName,
                    id,
                    selectedPointWorldCoordinates,
                    mousePositionWorldCoordinates,
                    MakeClonePointingUpOrRight(selectedEdge.Direction, View.Camera),
                    0d);
            }
            else
            {
                return new RenderableAndItsReferencePointAndDirectionInput()
                {
                    MousePosition =
                           InputConvertor.ToInput(mousePositionWorldCoordinates),
                    PointPosition =
                           InputConvertor.ToInput(selectedPointWorldCoordinates),
                    Direction =
                           InputConvertor.ToInput(
                               MakeClonePointingUpOrRight(selectedEdge.Direction, View.Camera)),
                };
            }
        }

        /// <summary>
        /// Derives the edge from the current highlight. A highlighted line whose occurrence is a
        /// support line contributes its start-to-end segment. A valid sub-entity edge replaces
        /// that, unless the occurrence is a support control point. When an edge is found, the
        /// cursor pixel is projected onto the edge's ray, so the stored point lies on the edge's
        /// line.
        /// </summary>
        private void SelectHelper(FMouseEventArgs e)
        {
            var rndrHighLighted = View.HighLightSet.SelectedItem;
            if (e == null || rndrHighLighted == null)
            {
                return;
            }
            RenderableSubEntity subEntity = rndrHighLighted.SubEntity;

            Edge hlEdge = Edge.Invalid;
            if (rndrHighLighted is R3DLine && _organizer.GetOccurrenceByRndr(rndrHighLighted as R3DLine) is OccSupportLine)
            {
                R3DLine l = rndrHighLighted as R3DLine;
                hlEdge = new Edge(l.StartPoint, l.EndPoint);
            }
            if (
                    subEntity != null &&
                    subEntity.Edge.IsValid() &&
                    !(_organizer.GetOccurrenceByRndr(rndrHighLighted) is OccSupportControlPoint))
            {
                hlEdge = subEntity.Edge;                
            }
            if (hlEdge.IsValid())
            {
                _helperSelected = true;
                _selectedEdge = hlEdge;
                _pointOnEdge = View.PixelToWorld(e.PixelLoc, hlEdge.ToRay());
            }
        }

        private void DeselectHelper()
        {
            _helperSelected = false;
            _selectedEdge = Edge.Invalid;
            _pointOnEdge = Point3.Invalid;
        }

        /// <summary>
        /// Reorients a direction for the screen. It measures the vector's component along the
        /// camera's up vector and along the cross product of the camera vector and up, keeps the
        /// larger magnitude and multiplies by that component's sign. Example: with up (0,0,1) and a
        /// direction (0,0,-1), the up component is -1 and the side component 0, so the result is
        /// (0,0,1). A direction along the camera vector has both components 0, so Math.Sign gives 0
        /// and it comes back scaled by zero.
        /// </summary>
        protected Vector3 MakeClonePointingUpOrRight(Vector3 preimage, Graphics.Camera camera)
        {
            if (camera == null || !preimage.IsValid())
            {
                return Vector3.Invalid;
            }

            var cameraVector = camera.AsVector();
            var upVector = camera.Up;
            var cross = cameraVector.CrossProduct(upVector);
            if (Math.Abs(preimage.DotProduct(upVector)) >= Math.Abs(preimage.DotProduct(cross)))
            {
                return Math.Sign(preimage.DotProduct(upVector)) * preimage;
            }
            else
            {
                return Math.Sign(preimage.DotProduct(cross)) * preimage;
            }
        }

        /// <summary>
        /// Returns the edge projection while an edge is picked, otherwise the base operator's world
        /// location for the cursor.
        /// </summary>
        private Point3 GetPositionFromMouse(FMouseEventArgs e)
        {
            if (e == null)
            {
                return Point3.Invalid;
            }

            if (_helperSelected)
            {
                return _pointOnEdge;
            }
            else
            {
                return GetMouseWorldLoc(e);
            }
        }

        #region Input

        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            // While an edge is picked, the selected point and the mouse position are both the
            // projected point.
            return GetInput(_masterRenderable, _selectedEdge, _pointOnEdge, GetPositionFromMouse(e));
        }
        #endregion

        #region Callback

        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            if (_disposed)
            {
                return EventResult.CANCEL;
            }

            // Every selection type may highlight here; the face operator narrows this to planes.
            View.HighLightSet.SelectionType = SelectionType.All;
            View.HighLightByMouse(e.WindowLoc, true);

            // The highlight is refreshed above before SelectHelper reads it. The pick is cleared
            // first so that a cursor off any edge leaves no stale edge behind.
            DeselectHelper();
            SelectHelper(e);

            base.On_MouseMove(sender, e);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            // Uses the highlight left by the last mouse move; without one the click is ignored.
            IRenderable rndrHI = View.HighLightSet.SelectedItem;
            if (rndrHI == null)
            {
                return EventResult.NOT_HANDLED;
            }
            DeselectHelper();
            SelectHelper(e);
            if (_helperSelected)
            {
                // Walks up the parent chain until the renderable sits directly under the scene, so
                // the recorded owner is the top-level object rather than the highlighted part.
                while (rndrHI.Parent != _view.Scene)
                {
                    rndrHI = rndrHI.Parent;
                }
                _masterRenderable = rndrHI;
                return base.OnLMouseDown(sender, e);
            }
            return EventResult.NOT_HANDLED;
        }

        #endregion

        protected override void OnAttach()
        {
            // Paired with the pops in Dispose, which restore the view's highlight and selection
            // settings that On_MouseMove changes.
            View.HighLightSet.PushSettings();
            View.SelectSet.PushSettings();
            base.OnAttach();
        }

        public override void Dispose()
        {
            _disposed = true;
            if (View != null)
            {
                View.HighLightSet.PopSettings();
                View.SelectSet.PopSettings();
            }
            base.Dispose();
        }
    }
}
