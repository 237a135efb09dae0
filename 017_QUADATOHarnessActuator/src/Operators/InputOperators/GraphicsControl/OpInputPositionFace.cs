/*
 * Lets the user pick a point on a face in the 3D view and reports it, with the face normal and an
 * offset, as command input. Mouse moves highlight planes only, reset the pick and rebuild it from
 * the highlighted sub-entity's plane. The plane's normal is turned toward the viewer and the
 * cursor is projected onto the plane. A left click keeps that pick, records the top-level owner
 * renderable and passes the click on. When normal flipping is allowed, a mapped key reverses the
 * sent normal and an offset text box is shown; its actions are created on the first attach, parked
 * on detach and restored on later attaches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using Action = QUADATO.Harness.Common.Actions.Action;
using MappableAction = QUADATO.Harness.Core.MappableAction;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputPositionFace : OpInputPositionBase, IUserInputOperatorActionBar
    {
        /// <summary>
        /// Set by Dispose; mouse moves then return CANCEL.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Limits the settings push to the first attach, so repeated attaches push once while
        /// Dispose pops once.
        /// </summary>
        private bool _settingsPushed;
        private Point3 _pointOnFace;
        private Vector3 _faceNormal;
        private bool _helperSelected;
        private IRenderable _masterRenderable;
        /// <summary>
        /// Enables both the flipping key and the offset action controls.
        /// </summary>
        private bool _allowNormalFlippingKey;
        private Keys _keyNormalFlipping;
        /// <summary>
        /// Either 1 or -1; it multiplies the face normal in GetMouseInput and is toggled by the
        /// flipping key.
        /// </summary>
        private int _normalSign;
        /// <summary>
        /// Last mouse event seen by GetMouseInput. It is replayed when the key flips the normal, so
        /// the new direction is raised without waiting for a mouse move.
        /// </summary>
        private FMouseEventArgs _lastMouseArgs;

        public OpInputPositionFace(
            ICommand requestor,
            FlexBaseOrganizer org,
            bool sendMouseMove,
            bool cliptoXY = false,
            bool allowNormalFlippingKey = false)
            : base(requestor, org.CurrentView, sendMouseMove, cliptoXY)
        {
            _pointOnFace = Point3.Invalid;
            _faceNormal = Vector3.Invalid;
            _allowNormalFlippingKey = allowNormalFlippingKey;
            // The key is read from the key map once, at construction.
            _keyNormalFlipping = StudioSettings.Instance.KeyMap[MappableAction.ReverseDirectionWhileAligning_Wsp];
            _normalSign = 1;
            Offset = 0f;            
            _detachedActions = new List<Action>();
            ActHelper = new InputActionHelper();
            CreatedActions = new ObservableClearableCollection<Action>();
            ExposedActionControls = new ObservableClearableCollection<ActionControlBase>();
        }

        /// <summary>
        /// Sent negated by GetMouseInput, so an Offset of 5 becomes -5 in the input. The offset
        /// text box sets it.
        /// </summary>
        public float Offset { get; set; }

        private RenderableAndItsReferencePointAndDirectionInput GetInput(
            IRenderable masterRenderable,
            Vector3 faceNormal,
            double offset,
            Point3 selectedPointWorldCoordinates,
            Point3 mousePositionWorldCoordinates)
        {
            // Unlike the edge operator, the caller's offset is carried in both branches.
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
                    faceNormal,
                    offset);
            }
            else
            {
                return new RenderableAndItsReferencePointAndDirectionInput()
                {
                    MousePosition = InputConvertor.ToInput(mousePositionWorldCoordinates),
                    PointPosition = InputConvertor.ToInput(selectedPointWorldCoordinates),
                    Direction = InputConvertor.ToInput(faceNormal),
                    Offset = offset
                };
            }
        }

        /// <summary>
        /// Needs the highlight to be refreshed first. Only a valid sub-entity plane counts. The
        /// plane is copied, its normal is turned toward the viewer, and the cursor pixel is
        /// projected onto it to get the point.
        /// </summary>
        private void SelectHelper(FMouseEventArgs e)
        {
            if (View.HighLightSet.SelectedItem == null)
            {
                return;
            }
            RenderableSubEntity subEntity = View.HighLightSet.SelectedItem.SubEntity;
            if (e == null || subEntity == null || !subEntity.Plane.IsValid())
            {
                return;
            }
            Plane hlFace = subEntity.Plane;
            FlipPlaneNormalIfNeeded(ref hlFace);
            Point3 positionMouse = View.PixelToWorld(e.PixelLoc, hlFace);

            _helperSelected = true;
            _faceNormal = hlFace.Normal;
            _pointOnFace = positionMouse;
        }

        private void DeselectHelper()
        {
            _helperSelected = false;
            _faceNormal = Vector3.Invalid;
            _pointOnFace = Point3.Invalid;
        }

        private Point3 GetPositionFromMouse(FMouseEventArgs e)
        {
            if (e == null)
            {
                return Point3.Invalid;
            }

            if (_helperSelected)
            {
                return _pointOnFace;
            }
            else
            {
                return GetMouseWorldLoc(e);
            }
        }

        /// <summary>
        /// Flips the plane when its normal has a positive dot product with the normalized camera
        /// vector, leaving a normal that points against the camera vector. With camera vector
        /// (0,0,-1) and normal (0,0,-1), the product is 1 and the plane flips to normal (0,0,1).
        /// Without a view or camera the plane is left unchanged.
        /// </summary>
        private void FlipPlaneNormalIfNeeded(ref Plane p)
        {
            if (View == null || View.Camera == null)
            {
                return;
            }

            var vectorCamera = View.Camera.AsVector();
            vectorCamera.Normalize();
            if (vectorCamera.DotProduct(p.Normal) > 0.0f)
            {
                p.Flip();
            }
        }

        #region Input

        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            _lastMouseArgs = e;
            // The sign is applied here rather than in SelectHelper, so a key flip survives the
            // reselect on every mouse move.
            return GetInput(_masterRenderable, _normalSign * _faceNormal, -Offset, _pointOnFace, GetPositionFromMouse(e));
        }
        #endregion

        #region Callback

        public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
        {
            if (_disposed)
            {
                return EventResult.CANCEL;
            }

            // Restricts highlighting to planes, since SelectHelper uses only sub-entity planes.
            View.HighLightSet.SelectionType = SelectionType.Plane;
            View.HighLightByMouse(e.WindowLoc, true);

            DeselectHelper();
            SelectHelper(e);

            base.On_MouseMove(sender, e);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
        {
            // Uses the highlight left by the last mouse move; a click with nothing highlighted is
            // ignored.
            IRenderable rndrHI = View.HighLightSet.SelectedItem;
            if (rndrHI == null)
            {
                return EventResult.NOT_HANDLED;
            }
            DeselectHelper();
            SelectHelper(e);
            if(_helperSelected)
            {
                // Climbs to the ancestor directly under the scene so that the recorded owner is
                // the top-level renderable.
                while (rndrHI.Parent != _view.Scene)
                {
                    rndrHI = rndrHI.Parent;
                }
                _masterRenderable = rndrHI;
                return base.OnLMouseDown(sender, e);
            }
            return EventResult.NOT_HANDLED;
        }

        protected override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            // Acting on key release toggles the sign once per press. After a flip the key is
            // reported as NOT_HANDLED instead of being passed to the base operator.
            if (E.KeyCode == _keyNormalFlipping && _allowNormalFlippingKey)
            {
                _normalSign = -_normalSign;
                // Null until GetMouseInput has run at least once.
                if (_lastMouseArgs != null)
                    RaiseContinuousValue(GetMouseInput(_lastMouseArgs));
                return EventResult.NOT_HANDLED;
            }
            return base.OnKeyUp(sender, E);
        }

        #endregion

        protected override void OnAttach()
        {
            if (!_settingsPushed)
            {
                View.HighLightSet.PushSettings();
                View.SelectSet.PushSettings();
                _settingsPushed = true;
            }
            if (_allowNormalFlippingKey)
            {
                // The first attach builds the actions and loads them into LRS. Later attaches
                // reuse the actions saved at detach, so the Execute handler is subscribed only
                // once.
                if (!_actionsSetup)
                {
                    // Enumerating SetUpActions here assigns the two action fields that
                    // CreateExposedActionList reads.
                    CreatedActions.AddRange(SetUpActions());
                    // Called after CreatedActions is filled, because GetLRSableActions filters
                    // that collection.
                    Singleton<LRS>.Instance.LoadActions(GetLRSableActions(), "Commands");
                    _actionsSetup = true;
                }
                else
                {
                    CreatedActions.AddRange(_detachedActions);
                    _detachedActions.Clear();
                }
                // The controls are rebuilt on each attach because OnDetach clears them.
                ExposedActionControls.AddRange(CreateExposedActionList());
                // some text field content can change outside of the ActOffsetValExecute
                ActHelper.UpdateText(_actOffsetVal, Offset, UNIT_CLASS.LENGTH);
            }
            base.OnAttach();
        }

        protected override void OnDetach()
        {
            // Moves the actions aside rather than dropping them, so that OnAttach can restore
            // them.
            if (_allowNormalFlippingKey)
            {
                _detachedActions.AddRange(CreatedActions);
                CreatedActions.Clear();
                ExposedActionControls.Clear();
            }
            base.OnDetach();
        }

        public override void Dispose()
        {
            _disposed = true;

            if(_detachedActions != null)
                _detachedActions.Clear();

            // Pops the settings pushed in OnAttach.
            if (View != null)
            {
                View.HighLightSet.PopSettings();
                View.SelectSet.PopSettings();
            }
            base.Dispose();
        }

        #region Actions

        protected InputActionHelper ActHelper { get; private set; }
        public ObservableClearableCollection<ActionControlBase> ExposedActionControls { get; private set; }
        public ObservableClearableCollection<Action> CreatedActions { get; private set; }

        private Action _actOffsetLbl;
        private Action _actOffsetVal;
        private const string _category = Category.SYSTEM_TERM;
        private readonly List<Action> _detachedActions;
        private bool _actionsSetup;

        /// <summary>
        /// Of the two actions only the label is marked LRSable, so only the label is passed to the
        /// LRS load.
        /// </summary>
        protected IEnumerable<Action> GetLRSableActions()
        {
            return from a in CreatedActions where a.LRSable select a;
        }

        /// <summary>
        /// An iterator: nothing is assigned until it is enumerated, and the Execute subscription
        /// runs only when enumeration passes the second item.
        /// </summary>
        protected IEnumerable<Action> SetUpActions()
        {
            yield return _actOffsetLbl = new Action
            {
                Name = "OffsetLbl",
                Text = "Offset:",
                LRSable = true,
            };

            yield return _actOffsetVal = new Action
            {
                Name = "OffsetVal",
                Text = "",
                LRSable = false,
            };

            _actOffsetVal.Execute += ActOffsetValExecute;
        }

        /// <summary>
        /// Depends on SetUpActions having been enumerated, since it reads both action fields. Both
        /// controls share one LRS entry as their info text.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActionList()
        {
            var labelOffset = new ActionControlLabel(_actOffsetLbl, Singleton<LRS>.Instance[_category, "offset_Info"], "lblOffset");
            var valOffset = ActHelper.CreateTBox(_actOffsetVal, Singleton<LRS>.Instance[_category, "offset_Info"], "valOffset", TextBoxEvents.Enter | TextBoxEvents.Leave, 64);
            return new List<ActionControlBase>
            { 
                labelOffset,
                valOffset,
            };
        }

        /// <summary>
        /// Runs when the offset text box, created with Enter and Leave events, executes its action;
        /// it stores the parsed length as Offset.
        /// </summary>
        private void ActOffsetValExecute(object sender, EventArgs e)
        {
            Offset = (float)ActHelper.ParseUpdateLength(_actOffsetVal, false);
        }

        #endregion
    }
}
