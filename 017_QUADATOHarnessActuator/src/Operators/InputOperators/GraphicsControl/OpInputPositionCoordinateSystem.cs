/*
 * Lets the user pick a coordinate-system helper in the 3D view or the organizer tree and reports
 * it as a RenderableAndItsReferencePointAndDirectionInput. The input holds the helper's NetMatrix
 * translation and rotation, the scene-level renderable that owns it, and an axis-reversal vector.
 * Mouse moves highlight only helper types and snap the reported point to a highlighted helper's
 * origin; a left click or a matching tree selection confirms. OnAttach and OnDetach pair the
 * highlight/select settings push and pop and the tree event subscriptions. With exposeActions set,
 * CmdActionCSHelper actions are shown while attached, loaded into the LRS once, and their key
 * handling can flip axes.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputPositionCoordinateSystem : OpInputPositionBase, IUserInputOperatorActionBar
    {
        private CmdActionCSHelper _actCSHelper;
        private bool _exposeActions;

        /// <summary>
        /// Position and orientation start Invalid, meaning no helper, and the reversal starts as
        /// all ones, meaning no axis is flipped.
        /// </summary>
        public OpInputPositionCoordinateSystem(ICommand requestor, FlexBaseOrganizer org, bool sendMouseMove, bool cliptoXY, bool exposeActions = false) : base(requestor, org.CurrentView, sendMouseMove, cliptoXY)
        {
            _displacementWithRespectToOrigin = Point3.Invalid;
            _orientation = Vector3.Invalid;
            _exposeActions = exposeActions;
            _axisReversal = Vector3.Ones;
            _detachedActions = new List<Common.Actions.Action>();
            CreatedActions = new ObservableClearableCollection<Common.Actions.Action>();
            ExposedActionControls = new ObservableClearableCollection<Core.Common.ActionControlBase>();
            _org = org;
        }

        #region Local Private Methods


        /// <summary>
        /// With a renderable, the input carries its name, runtime type name and ID plus the
        /// positions, and the last argument is passed as 0. Without one, only the mouse point,
        /// reference point, direction and reversal are converted, with no renderable identity.
        /// </summary>
        private RenderableAndItsReferencePointAndDirectionInput GetInput(IRenderable masterRenderable, Vector3 orientation, Point3 displacementWithRespectToOrigin, Point3 mousePositionWorldCoordinates, Vector3 axisReversal)
        {
            if (masterRenderable != null)
            {
                string name = masterRenderable.Name;
                string renderableType = masterRenderable.GetType().Name;
                string id = masterRenderable.ID;
                return new RenderableAndItsReferencePointAndDirectionInput(name, renderableType, id, displacementWithRespectToOrigin, mousePositionWorldCoordinates, orientation, axisReversal, 0);
            }
            return new RenderableAndItsReferencePointAndDirectionInput
            {
                MousePosition = InputConvertor.ToInput(mousePositionWorldCoordinates),
                PointPosition = InputConvertor.ToInput(displacementWithRespectToOrigin),
                Direction = InputConvertor.ToInput(orientation),
                AxisReversal = InputConvertor.ToInput(axisReversal)
            };
        }

        private bool _disposed;
        private Point3 _displacementWithRespectToOrigin;
        private Vector3 _orientation;
        /// <summary>
        /// _helperSelected makes GetPositionFromMouse report the helper origin instead of the
        /// cursor; _masterRenderable is the scene-level ancestor of the last confirmed helper;
        /// _lastMouseArguments lets OnKeyUp replay the last input.
        /// </summary>
        private bool _helperSelected;
        private IRenderable _masterRenderable;
        private Vector3 _axisReversal;
        private FlexBaseOrganizer _org;
        private FMouseEventArgs _lastMouseArguments;

        /// <summary>
        /// Confirms from the tree only on a left mouse click with exactly one item selected, whose
        /// renderable has a non-null ID equal to the view's highlighted item. Events that are not
        /// mouse events leave me null and do nothing. The reported mouse position is the
        /// renderable's Translation, not a cursor point.
        /// </summary>
        private void TreeViewSelectionChanged(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            var r = ((sender as OccSelectSet)?.SelectedItem as OccCoordinateSystemBase)?.GetRenderable();
            var v = View.HighLightSet.SelectedItem;
            if (me?.Button == MouseButtons.Left
                && r?.ID == v?.ID
                && r?.ID != null
                && (sender as OccSelectSet)?.Count == 1)
            {
                // Helper state is rebuilt from the view's highlight set; SelectHelper does not use
                // its argument.
                DeselectHelper();
                SelectHelper(null);

                //We need a R3DCoordinateSystemBase that is a child of the scene.
                var foundLast = r;
                // Climbs to the ancestor whose parent is the scene, so the input names the
                // top-level object rather than the nested helper.
                while (foundLast.Parent != View.Scene)
                {
                    foundLast = foundLast.Parent;
                }
                _masterRenderable = foundLast;
                var fArg = new FMouseEventArgs(me, _org.CurrentView);
                RaiseValueConfirmed(GetTreeViewInput(fArg, r.Translation));
            }
        }
        private void TreeViewHighlightChanged(object sender, EventArgs e)
        {
            // Only while the requestor is CmdD3DAlignHelpersVisualR in phase 1, a tree highlight
            // change refreshes the helper and pushes a synthetic move through the base handler.
            // That skips this class's filter setup and hit test.
            if ((_requestor as Commands.Designer.CmdD3DAlignHelpersVisualR)?.Phase == 1)
            {
                DeselectHelper();
                SelectHelper(null);

                var fArg = new FMouseEventArgs(_org.CurrentView);
                base.On_MouseMove(sender, fArg);
            }
        }
        /// <summary>
        /// Reads only the view's highlight set. If the highlighted item is not an
        /// R3DCoordinateSystemBase, the deselected state stays, so the reported point falls back to
        /// the cursor.
        /// </summary>
        private void SelectHelper(FMouseEventArgs e)
        {
            if (!(View.HighLightSet.SelectedItem is R3DCoordinateSystemBase selectedCoodinateSystem))
            {
                return;
            }
            _helperSelected = true;
            _orientation = selectedCoodinateSystem.Node.NetMatrix.Rotation;
            _displacementWithRespectToOrigin = selectedCoodinateSystem.Node.NetMatrix.Translation;
        }

        private void DeselectHelper()
        {
            _helperSelected = false;
            _orientation = Vector3.Invalid;
            _displacementWithRespectToOrigin = Point3.Invalid;
        }

        /// <summary>
        /// A null argument gives Point3.Invalid; a selected helper snaps the point to its origin;
        /// otherwise the cursor's world location is used.
        /// </summary>
        private Point3 GetPositionFromMouse(FMouseEventArgs e)
        {
            if (e == null)
            {
                return Point3.Invalid;
            }
            if (_helperSelected)
            {
                return _displacementWithRespectToOrigin;
            }

            return GetMouseWorldLoc(e);
        }
        /// <summary>
        /// Works like GetMouseInput but reports the given translation as the mouse position.
        /// </summary>
        private Input GetTreeViewInput(FMouseEventArgs e, Vector3 translation)
        {
            // Update lastMouseArguments
            _lastMouseArguments = e;
            // Update axisReversal
            if (_exposeActions && _actCSHelper != null)
            {
                // The reversal is refreshed only when actions are exposed and the helper exists;
                // otherwise it keeps its current value, all ones unless refreshed earlier.
                var matrix = _actCSHelper.GetTransform().ToMatrix3();
                _axisReversal = new Vector3(matrix[0, 0], matrix[1, 1], matrix[2, 2]);
            }

            return GetInput(_masterRenderable, _axisReversal * _orientation, _displacementWithRespectToOrigin, (Point3)translation, _axisReversal);
        }
        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            // Update lastMouseArguments
            _lastMouseArguments = e;
            // Update axisReversal
            if (_exposeActions && _actCSHelper != null)
            {
                // The reversal is the diagonal of the helper transform's 3×3 matrix, so a diagonal
                // of (1, -1, 1) marks the y axis as flipped. The direction passed on is the
                // orientation multiplied by this vector.
                var matrix = _actCSHelper.GetTransform().ToMatrix3();
                _axisReversal = new Vector3(matrix[0, 0], matrix[1, 1], matrix[2, 2]);
            }
            return GetInput(_masterRenderable, _axisReversal * _orientation, _displacementWithRespectToOrigin, GetPositionFromMouse(e), _axisReversal);
        }


        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            // After Dispose, moves are refused so the highlight filter is not set again once the
            // settings have been popped.
            if (_disposed)
            {
                return EventResult.NOT_HANDLED;
            }

            // The highlight filter is reset on every move. It is restored through PopSettings on
            // detach, or in Dispose if still attached.
            View.HighLightSet.FilterType = SelectionFilterType.Custom;
            // Only these helper types can be highlighted while this operator handles moves.
            View.HighLightSet.FilterTypeList = new List<Type>
            {
                typeof(R3DCoordinateSystem),
                typeof(R3DHandle),
                typeof(R3DMainHandle),
                typeof(R3DMountingPoint),
            };
            // The hit test runs first so SelectHelper sees the helper now under the cursor before
            // the base handler builds the input.
            View.HighLightByMouse(e.WindowLoc, false, false);
            DeselectHelper();
            SelectHelper(e);
            base.On_MouseMove(sender, e);
            return EventResult.OK;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            // Clicks on nothing, or on a highlight that is not a coordinate-system helper, return
            // NOT_HANDLED and confirm nothing.
            var hl = View.HighLightSet.SelectedItem;
            if (hl == null)
            {
                return EventResult.NOT_HANDLED;
            }
            DeselectHelper();
            SelectHelper(e);

            if (!_helperSelected)
                return EventResult.NOT_HANDLED;
            // Same climb to the scene-level ancestor as the tree path.
            while (hl.Parent != View.Scene)
                hl = hl.Parent;
            _masterRenderable = hl;
            return base.OnLMouseDown(sender, e);
        }

        protected override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            // Needs an earlier mouse event to replay. When the action helper consumes the key, the
            // last mouse input is raised again so the preview picks up the refreshed axis
            // reversal; otherwise the key goes to the base handler.
            if (_exposeActions && _lastMouseArguments != null)
            {
                var check = _actCSHelper.KeyHandler(E);
                if (check)
                {
                    RaiseContinuousValue(GetMouseInput(_lastMouseArguments));
                    return EventResult.OK;
                }
            }
            return base.OnKeyUp(sender, E);
        }

        #endregion

        #region Overrides
        protected override void OnAttach()
        {
            // Paired with the PopSettings calls in OnDetach, or in Dispose if still attached.
            View.HighLightSet.PushSettings();
            View.SelectSet.PushSettings();
            // The flag makes sure OnDetach or Dispose pops these settings at most once.
            _settingsPushed = true;
            _org.SelectSet.SelectionChanged += TreeViewSelectionChanged;
            _org.HighlightSet.SelectionChanged += TreeViewHighlightChanged;
            if (_exposeActions)
            {
                // Actions are built and loaded into the LRS only on the first attach; later
                // attaches restore the set that OnDetach stashed. The exposed controls are rebuilt
                // on every attach.
                if (!_actionsSetup)
                {
                    // Setup coordinate system actions.
                    CreatedActions.AddRange(SetUpActions());
                    // Inform LRS.
                    Singleton<LRS>.Instance.LoadActions(GetLRSableActions());
                    _actionsSetup = true;
                }
                else
                {
                    CreatedActions.AddRange(_detachedActions);
                    _detachedActions.Clear();
                }
                ExposedActionControls.AddRange(CreateExposedActionList());
            }
            base.OnAttach();
        }

        private bool _actionsSetup = false;
        private bool _settingsPushed;

        protected override void OnDetach()
        {
            if (_exposeActions)
            {
                // Actions are moved aside, not discarded, so a later attach restores them without
                // rebuilding or reloading them.
                _detachedActions.AddRange(CreatedActions);
                CreatedActions.Clear();
                ExposedActionControls.Clear();
            }
            _org.SelectSet.SelectionChanged -= TreeViewSelectionChanged;
            _org.HighlightSet.SelectionChanged -= TreeViewHighlightChanged;
            if (_settingsPushed)
            {
                View.HighLightSet.PopSettings();
                View.SelectSet.PopSettings();
                _settingsPushed = false;
            }
            base.OnDetach();
        }

        public override void Dispose()
        {
            // Setting _disposed first makes On_MouseMove return NOT_HANDLED from now on. Settings
            // are popped here only if OnDetach has not already done so.
            _disposed = true;
            _detachedActions?.Clear();
            if (View != null && _settingsPushed)
            {
                View.HighLightSet.PopSettings();
                View.SelectSet.PopSettings();
                _settingsPushed = false;
            }
            base.Dispose();
        }
        #endregion
        #region IUserInputOperatorActionBar

        public ObservableClearableCollection<Core.Common.ActionControlBase> ExposedActionControls { get; private set; }

        public ObservableClearableCollection<Common.Actions.Action> CreatedActions { get; private set; }

        private List<Common.Actions.Action> _detachedActions;

        /// <summary>
        /// Creates a list of the un-added actions that the user can choose from.
        /// </summary>
        /// <returns>A list of all the possible actions to be added.</returns>
        protected IEnumerable<Common.Actions.Action> GetLRSableActions()
        {
            return CreatedActions.Where(a => a.LRSable == true);
        }

        protected IEnumerable<Common.Actions.Action> SetUpActions()
        {
            // Replaces the helper used by key handling, the reversal refresh and the exposed
            // controls; OnAttach calls this only on the first attach.
            _actCSHelper = new CmdActionCSHelper("Coordinate_system");
            return _actCSHelper.SetUpActions();
        }

        /// <summary>
        /// Built fresh from the helper on each attach; OnDetach clears the resulting controls.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> actionList = new List<ActionControlBase>();

            // Coordinate System actions.
            actionList.AddRange(_actCSHelper.CreateExposedActionList());

            return actionList;
        }

        #endregion
    }
}
