/*
 * Lets the user pick a dimensioning point on an occurrence in a view held to a 2D orientation.
 * While attached, the request's CanSelect and CanHighlight filters are installed on the
 * organizer's selection and highlight sets. A keypoint helper shows candidate points as the mouse
 * moves. A left click on a highlighted keypoint finds the occurrence owning it and the point type
 * it stands for, then confirms that pair as the recorded input. Detaching removes the filters and
 * hides the helpers, and Dispose releases the helper.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using System.Drawing;
using QUADATO.Harness.Actuator.Commands.Designer;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Selection
{
    public class OpSelectOccurrenceWithDimensioningType : OpInputGrControlCam
    {
        /// <summary>
        /// Shows keypoint helpers near the cursor; it is reused across mouse moves and hidden on
        /// click and on detach.
        /// </summary>
        private DimensionKeypointator _keyPointator;
        private IKeyPoint _selectedKeyPoint;
        private Point3 _selectedPoint;
        private IRenderable _keyPointParent;
        private IRenderable _masterRenderable;
        private bool _keyPointSelected;
        protected readonly OccurrenceWithDimensionPointTypeRequest.ArgsOccurrenceWithDimensionPoint _args;
        protected FlexBaseOrganizer _org;
        public OpSelectOccurrenceWithDimensioningType (FlexBaseOrganizer organizer, ICommand requestor, IGraphicsControl grControl, OccurrenceWithDimensionPointTypeRequest.ArgsOccurrenceWithDimensionPoint args) : base(requestor,grControl)
        {
            _args = args;
            _view = grControl;
            _org = organizer;
            // Turning orbit off and putting the joystick in 2D mode keep the view planar.
            // OnMouseWheel also enforces this by resetting the camera's up vector.
            IsOrbitEnabled = false;
            OrbitOnShift = false;
            _keyPointator = new DimensionKeypointator(organizer, organizer.CurrentView);
            if (_joystickHandler != null)
                _joystickHandler.Is2D = true;
        }

        protected override void OnAttach()
        {
                       base.OnAttach();
            if (_args == null)
                return;


            var selectSet = _org.SelectSet;
            var highLightSet = _org.HighlightSet;
            if (selectSet != null && _args.CanSelect != null)
            {
             // Paired with PopSettings in OnDetach under the same null checks.
             selectSet.UseCustomMethod(_args.CanSelect);
            }
            if (highLightSet != null && _args.CanHighlight != null)
            {
                highLightSet.UseCustomMethod(_args.CanHighlight);
            }
        }
        protected override void OnDetach()
        {
            if (_org != null)
            {
                // Pops only under the same conditions under which OnAttach pushes.
                // Keep the two conditions in step when changing either.
                if (_org.SelectSet != null && _args != null && _args.CanSelect != null)
                {
                    _org.SelectSet.PopSettings();
                }
                if (_org.HighlightSet != null && _args != null && _args.CanHighlight != null)
                {
                    _org.HighlightSet.PopSettings();
                }
            }
            if (_keyPointator != null)
            {
                _keyPointator.HideAllHelpers();
            }
            base.OnDetach();
        }

        public override EventResult OnMouseWheel(object sender, FMouseEventArgs E)
        {
            // Zooms toward the pixel under the cursor; the sign of the setting picks the wheel
            // direction.
            View.ZoomToPoint(E.Delta * Settings.Common.MouseZoomDirection, new Point((int)E.PixelLoc.X, (int)E.PixelLoc.Y));
            // Uses an exact compare, so any drift of up.y from 1 resets the camera up to +Y and
            // zooming never leaves the view tilted.
            if (_view.Camera.Up.y != 1F)
            {
                _view.Camera.Up = new Vector3(0F, 1F, 0F);
                _view.Camera.UpdateOnly();
            }
            _view.Render(false);
            return EventResult.OK;
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            // Get new position on mouse move
            _view.HighLightByMouse(e.WindowLoc);

            // Updates the keypoint helpers for the new cursor position. The keypoint highlighted
            // here is the one OnLMouseDown later picks up.
            _keyPointator.ProcessHelpers(e, true, true);
            return EventResult.OK;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
          
            //refresh selected point and selected keypoint  
            DeselectKeyPoint();

            // Only a highlighted IKeyPoint counts; otherwise the flags stay cleared and the click
            // passes on unhandled.
            SelectKeyPoint();
            if (!_keyPointSelected)
            {
                return EventResult.NOT_HANDLED;
            }
            if (_keyPointParent == null)
            {
                return EventResult.NOT_HANDLED;
            }
            // Walks up from the keypoint's parent to the ancestor whose own parent is the scene.
            // Example: with scene > A > B and B as the keypoint's parent, the loop yields A.
            for (var i = _keyPointParent; i != null; i = i.Parent)
            {
                if (i.Parent == _view.Scene)
                {
                    _masterRenderable = i;
                    break;
                }
            }
           
            _keyPointator.HideAllHelpers();
            // The keypoint's LinkIndex is cast straight to DimensionPointType, so it must hold a
            // value of that enum.
            var opt =
               new OccurrenceWithDimensionPointType(
                   _org.GetOccurrenceByRndr(_masterRenderable),
                   (DimensionPointType)_selectedKeyPoint.LinkIndex);
                   RaiseValueConfirmed(ToInput(new OccurrenceWithDimensionPointType[]{opt}));

           
            // After the value is confirmed, the press still goes to the base handler.
            return base.OnLMouseDown(sender, e);
        }

        public override void Dispose()
        {
            if (_keyPointator != null)
            {
                // Nulled after disposal so the null check in OnDetach skips hiding helpers on a
                // disposed object.
                _keyPointator.Dispose();
                _keyPointator = null;
            }

            _org = null;
            _selectedKeyPoint = null;
            _keyPointParent = null;
            _masterRenderable = null;
            base.Dispose();
        }

        protected Input ToInput(OccurrenceWithDimensionPointType[] selected)
        {
            return RecordableCommandsUtil.GetOccsWithDimensioningPointTypeInput(selected);
        }

        protected OccurrenceWithDimensionPointType[] GetFirstSelected()
        {
            // Holds one element, which is null when no selected occurrence passes the filter.
            return new OccurrenceWithDimensionPointType[] { GetAllSelected().FirstOrDefault() };
        }

        /// <summary>
        /// Each selected occurrence that passes CanSelect is wrapped with FreeText as its point
        /// type. Example: two selected occurrences, one rejected by CanSelect, give a single pair
        /// of the other occurrence and FreeText.
        /// </summary>
        protected OccurrenceWithDimensionPointType[] GetAllSelected()
        {
            var selected = _org.SelectSet.ToArray();
            if (_args.CanSelect != null)
            {
                selected = selected.Where(i => _args.CanSelect(i)).ToArray();
            }
            var result = new List<OccurrenceWithDimensionPointType>();
            foreach (var item in selected)
            {
                var temp = new OccurrenceWithDimensionPointType(item,DimensionPointType.FreeText);
                result.Add(temp);
            }
            return result.ToArray();
        }

        protected void SelectKeyPoint()
        {
            if ((_view.HighLightSet.SelectedItem is IKeyPoint))
            {
                _selectedKeyPoint = _view.HighLightSet.SelectedItem as IKeyPoint;
                _selectedPoint = _selectedKeyPoint.Center;
                _keyPointSelected = true;
                _keyPointParent = _selectedKeyPoint.Link;
            }
        }

        protected void DeselectKeyPoint()
        {
            _keyPointParent = null;
            _keyPointSelected = false;
            // Point3.Invalid marks that no point is picked until SelectKeyPoint sets a real one.
            _selectedPoint = Point3.Invalid;
            _selectedKeyPoint = null;
        }        

    }
}
