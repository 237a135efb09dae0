/*
 * Runs the shared part of interactive 3D construction commands: it creates and registers input
 * actions (mode radios, point and rotation coordinate boxes, one length box, an angle box, axis
 * locks and an OK button) with _actionListProvider, and builds the control lists that subclasses
 * show. A subclass calls the SetUpActions_* methods first, because the CreateExposedActions_*,
 * lock and ToClipPlane methods read the fields those calls fill. Typed values are parsed through
 * ActHelper and passed to the virtual HandlePointInput, HandleLengthInput and HandleAngleInput
 * hooks. When CmdConstruct_ObjectCreated runs, the new entity is stored and the command finishes;
 * Undo and Redo then remove it from and add it back to the parent node. Which lock action is
 * disabled marks the locked axis, and ToClipPlane reads that state to move a point onto the
 * operator's clip plane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public abstract class Base3DConstructCommand : BaseActionCmd3D
    {

        /// <summary>
        /// Backing field of Operator. Suspend and Awake call into it without a null check, so it
        /// must be set before either runs.
        /// </summary>
        protected Base3DConstructWithHelpers _opConstruct;
        /// <summary>
        /// Stays null until CmdConstruct_ObjectCreated runs. UndoName, UndoDescription, Undo, Redo
        /// and Dispose all read it.
        /// </summary>
        protected IRenderable _CreatedEntity;

        //Action controls
        //switch to Relative/absolute or lenght/direction
        protected Action actPoint;
        /// <summary>
        /// The two mode radios are created at most once, by the null checks in
        /// SetUpActions_ModeLength and SetUpActions_ModePoint. CreateExposedActions_ModeSwitch
        /// leaves out whichever one is still null.
        /// </summary>
        protected Action actLen;

        //Labels for the Textboxes e.g. Length, Height...
        protected Action actLabelLen;
        /// <summary>
        /// Each SetUpActions_Input* call creates a new label action for these fields, even though
        /// all of them share the single actBoxRealLength text box.
        /// </summary>
        protected Action actLabelHeight;
        protected Action actLabelRadius;
        protected Action actLabelSize;

        //TBoxes for the length and angle
        protected Action actBoxRealLength;
        /// <summary>
        /// actBoxRealLength is one box reused by the length, height, size and radius inputs.
        /// actBoxRealAngle is created only by SetUpActions_InputAngleTbox.
        /// </summary>
        protected Action actBoxRealAngle;

        //TBBoxes for the Point
        protected Action actLabelX;
        /// <summary>
        /// Coordinate labels; SetUpActions_InputPoint recreates and registers them on every call.
        /// </summary>
        protected Action actLabelZ;
        protected Action actLabelY;

        protected Action actLabelRotX;
        protected Action actLabelRotZ;
        protected Action actLabelRotY;

        /// <summary>
        /// The point boxes are created once and then reused. The lock handlers toggle their Enabled
        /// state, and actOK_Execute reads their text.
        /// </summary>
        protected Action actBoxX;
        protected Action actBoxY;
        protected Action actBoxZ;
        
        /// <summary>
        /// Rotation boxes; they are laid out like the point boxes but parsed as angles.
        /// </summary>
        protected Action actBoxRX;
        protected Action actBoxRY;
        protected Action actBoxRZ;

        //COnfirm IPV
        protected Action actOK;

        //axis lock
        protected Action actLockX;
        /// <summary>
        /// A lock action that is disabled marks its axis as locked; each lock handler disables
        /// exactly one of the three. SetUpActions_Locks creates these without a null guard, so
        /// calling it twice registers a second set.
        /// </summary>
        protected Action actLockY;
        protected Action actLockZ;

        /// <summary>
        /// Lock buttons go into the point group only when this is true and the matching lock action
        /// exists.
        /// </summary>
        protected bool _enableLock;

        /// <summary>
        /// Chooses between typing a point and typing a distance. The value drives which mode radio
        /// starts checked.
        /// </summary>
        public enum InputMode
        {
            ByPoint = 1,
            ByDistance = 2
        }

        /// <summary>
        /// Starts as ByPoint. Only actLen_Execute and actPoint_Execute change it, and each of them
        /// then calls ReloadActions.
        /// </summary>
        protected InputMode _actMod = InputMode.ByPoint;

        //Initialize with optional parameters
        public Base3DConstructCommand(IGraphicsControl graphicsControl,
                                      IRenderable parent,
                                      Base3DConstructWithHelpers.HelperTypes helperType)
            : this(graphicsControl, parent, helperType, false)
        {
        }

        /// <summary>
        /// Chains to the full constructor with ModallyToControl as the run environment.
        /// </summary>
        public Base3DConstructCommand(IGraphicsControl graphicsControl,
                                      IRenderable parent,
                                      Base3DConstructWithHelpers.HelperTypes helperType,
                                      bool hideHelpers)
            : this(graphicsControl, parent, helperType, hideHelpers, CmdRunEnv.ModallyToControl)
        {
        }

        /// <summary>
        /// Passes the helper type and run environment to the base class and then stores the
        /// hide-helpers flag.
        /// </summary>
        public Base3DConstructCommand(IGraphicsControl graphicsControl,
                                      IRenderable parent,
                                      Base3DConstructWithHelpers.HelperTypes helperType,
                                      bool hideHelpers,
                                      CmdRunEnv env)
            : base(graphicsControl, parent, env, helperType)
        {
            _hideHelpers = hideHelpers;
        }

        //Interface
        public IRenderable CreatedObject
        {
            // Null until the operator has reported a created object.
            get { return _CreatedEntity; }
        }

        public override Base3DConstructWithHelpers Operator
        {
            get { return _opConstruct; }
            set { _opConstruct = value; }
        }

        //Undo/Redo
        public override string UndoName
        {
            get
            {
                // Returns an empty string while nothing has been created. The name comes from the
                // entity, not from the value passed to the setter.
                if (_CreatedEntity == null)
                {
                    return "";
                }
                return _CreatedEntity.Name;
            }
            set
            {
                _UndoName = value;
            }
        }

        public override string UndoDescription
        {
            get
            {
                // Same rule as UndoName: an empty string until creation, and afterwards the
                // entity's ID as text.
                if (_CreatedEntity == null)
                {
                    return "";
                }
                return _CreatedEntity.ID.ToString();
            }
            set
            {
                _UndoDescription = value;
            }
        }

        /// <summary>
        /// The base undo runs first; the created entity is then taken out of the parent node and
        /// the view is redrawn. Without a parent node the entity is not detached.
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            if (_parentNode != null)
            {
                _parentNode.Remove(_CreatedEntity);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Mirror of Undo: the entity goes back under the parent node and the view is redrawn.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            if (_parentNode != null)
            {
                _parentNode.Add(_CreatedEntity);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Hides the actions and detaches the operator, so a suspended command takes no view input
        /// until Awake reverses both steps.
        /// </summary>
        public override void Suspend()
        {
            DoHideActions();
            _opConstruct.Detach();
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        /// <summary>
        /// Shows the actions again and re-attaches the operator before the status is set back to
        /// WORKING.
        /// </summary>
        public override void Awake()
        {
            DoShowActions();
            _opConstruct.Attach();
            _cmdStatus = CommandStatus.WORKING;
        }

        /// <summary>
        /// The entity is disposed only when the command was undone, because Undo has already
        /// removed it from the parent node. Otherwise Redo has left it in the scene, so it is not
        /// disposed here.
        /// </summary>
        public override void Dispose()
        {
            if (_CreatedEntity != null)
            {
                if (_unDone)
                {
                    _CreatedEntity.Dispose();
                }
            }
            base.Dispose();
        }

        /// <summary>
        /// Stores the entity first, because Finish and the undo properties read _CreatedEntity. The
        /// view is then redrawn to show the result.
        /// </summary>
        protected virtual void CmdConstruct_ObjectCreated(object sender,
                                                          OpCreateEventArgs<IRenderable> e)
        {
            _CreatedEntity = e.CreatedObject;
            Finish();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Locks the axis of the normal's largest absolute component as its lock button does (the
        /// other axis locks and boxes on again), so negative or tilted normals pick their axis.
        /// </summary>
        protected void DisableLockAlongNormal(Vector3 normal)
        {
            var ax = Math.Abs(normal.X);
            var ay = Math.Abs(normal.Y);
            var az = Math.Abs(normal.Z);
            // Ties favour X over Y over Z. For example, normal (0.2, -0.9, 0.3) gives magnitudes
            // .2, .9 and .3, so Y is locked; normal (1, 1, 0) locks X.
            if (ax >= ay && ax >= az)
                actLockX_Execute(this, EventArgs.Empty);
            else if (ay >= az)
                actLockY_Execute(this, EventArgs.Empty);
            else
                actLockZ_Execute(this, EventArgs.Empty);
        }

        /// <summary>
        /// When the operator reports a selected clip plane, actNothing is marked as checked. The
        /// action list is rebuilt in every case.
        /// </summary>
        protected virtual void _opConstruct_EnableLock(object sender, Vector3 Normal)
        {
            if (Operator.ClipPlaneSelected)
            {
                ActHelper.NotifyChecked(actNothing);
            }
            ReloadActions();
        }

        /// <summary>
        /// Both radios share the "aMode" group, so checking one clears the other. The initially
        /// checked radio follows _actMod. The list is empty if neither mode action was set up.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_ModeSwitch()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>();
            if (actPoint != null)
            {
               controls.Add(new ActionControlRadio(actPoint, "aMode", "ModePoint", _actMod == InputMode.ByPoint));
            }

            if (actLen != null)
            {
                controls.Add(new ActionControlRadio(actLen, "aMode", "ModeLength", _actMod == InputMode.ByDistance));
            }
            return controls;
        }

        /// <summary>
        /// Lays out each axis as an optional lock button, then its label, then its box, and closes
        /// with OK. SetUpActions_InputPoint must run first, or the label, box and OK actions are
        /// null.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputPoint()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>();

                if (_enableLock && actLockX != null) controls.Add(new ActionControlButton(actLockX, "aCoord", "LockX"));
                controls.Add(new ActionControlLabel(actLabelX, "aCoord", "X"));
                controls.Add(ActHelper.CreateTBox(actBoxX, "aCoord", "Xval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64));
                if (_enableLock && actLockY != null) controls.Add(new ActionControlButton(actLockY, "aCoord", "LockY"));
                controls.Add(new ActionControlLabel(actLabelY, "aCoord", "Y"));
                controls.Add(ActHelper.CreateTBox(actBoxY, "aCoord", "Yval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64));
                if (_enableLock && actLockZ != null) controls.Add(new ActionControlButton(actLockZ, "aCoord", "LockZ"));
                controls.Add(new ActionControlLabel(actLabelZ, "aCoord", "Z"));
                controls.Add(ActHelper.CreateTBox(actBoxZ, "aCoord", "Zval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64));
                controls.Add(new ActionControl_OK_Button(actOK, "aCoord", "OK"));

         
            return controls;
        }

        /// <summary>
        /// Uses the same layout as the point group but without lock buttons. It shares actOK, so
        /// submitting goes through actOK_Execute.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRotation()
        {
            return new List<ActionControlBase>
                       {
                           new ActionControlLabel(actLabelRotX, "aCoord", "rX"),
                           ActHelper.CreateTBox(actBoxRX, "aCoord", "Xval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64),
                           new ActionControlLabel(actLabelRotY, "aCoord", "rY"),
                           ActHelper.CreateTBox(actBoxRY, "aCoord", "Yval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64),
                           new ActionControlLabel(actLabelRotZ, "aCoord", "rZ"),
                           ActHelper.CreateTBox(actBoxRZ, "aCoord", "Zval", TextBoxEvents.Leave | TextBoxEvents.Enter | TextBoxEvents.TextChanged, 64),
                           new ActionControl_OK_Button(actOK, "aCoord", "OK")
                       };
        }


        /// <summary>
        /// A group label followed by the shared length box; the height, size and radius variants
        /// below differ only in which label action they use.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputLength()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>
                                                   {
                                                       new ActionControlLabel(actLabelLen,"aLen","Len")
                                                   };
            controls.AddRange(CreateExposedActions_InputRealLenBox());
            return controls;
        }

        /// <summary>
        /// Height label plus the shared length box.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputHeight()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>
                                                   {
                                                       new ActionControlLabel(actLabelHeight,"aLen","Hgh")
                                                   };
            controls.AddRange(CreateExposedActions_InputRealLenBox());
            return controls;
        }

        /// <summary>
        /// Size label plus the shared length box.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputSize()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>
                                                   {
                                                       new ActionControlLabel(actLabelSize,"aLen","siz")
                                                   };
            controls.AddRange(CreateExposedActions_InputRealLenBox());
            return controls;
        }

        /// <summary>
        /// Radius label plus the shared length box.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRadius()
        {
            List<ActionControlBase> controls = new List<ActionControlBase>
                                                   {
                                                       new ActionControlLabel(actLabelRadius,"aLen","Hgh")
                                                   };
            controls.AddRange(CreateExposedActions_InputRealLenBox());
            return controls;
        }

        /// <summary>
        /// This box listens only to TextChanged, so every edit triggers actBoxLen_Execute right
        /// away, with no Enter or Leave step.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRealLenBox()
        {
            return new[]
                {
                    ActHelper.CreateTBox(actBoxRealLength, "aLen", "LenHeight", TextBoxEvents.TextChanged, 64)
                    
                }.ToList<ActionControlBase>();
        }


      
        /// <summary>
        /// Single angle box; like the length box, every text change triggers
        /// actBoxRealAngle_Execute.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRealAngBox()
        {
            return new[]
                {
                    ActHelper.CreateTBox(actBoxRealAngle, "aLen", "Angle", TextBoxEvents.TextChanged, 64)
                }.ToList<ActionControlBase>();
        }

        /// <summary>
        /// Safe to call more than once. The enabled flag is applied only when the action is first
        /// created, so a later call with a different value has no effect.
        /// </summary>
        protected void SetUpActions_ModeLength(bool enabled)
        {
            if (actLen == null)
            {
                actLen = new Action();
                actLen.Name = "setLength";
                actLen.Text = "Distance";
                actLen.Enabled = enabled;
                actLen.Execute += actLen_Execute;
                actLen.Image =
                    Resources._16_Next_DistanceAngle.ToBitmap();
                _actionListProvider.AddAction(actLen);
            }
        }

        /// <summary>
        /// Same once-only creation as SetUpActions_ModeLength; enabled is used only the first time.
        /// </summary>
        protected void SetUpActions_ModePoint(bool enabled)
        {
            if (actPoint == null)
            {
                actPoint = new Action();
                actPoint.Name = "setPoint";
                actPoint.Text = "Point";
                actPoint.Enabled = enabled;
                actPoint.Image = Resources._16_Next_Point.ToBitmap();
                actPoint.Execute += actPoint_Execute;
                _actionListProvider.AddAction(actPoint);
            }
        }

        /// <summary>
        /// The labels are recreated on every call, while the three boxes and OK are created only
        /// once through their null checks.
        /// </summary>
        protected void SetUpActions_InputPoint()
        {
            actLabelX = new Action();
            actLabelX.Name = "Xcoord";
            actLabelX.Text = " X:";
            _actionListProvider.AddAction(actLabelX);
            actLabelY = new Action();
            actLabelY.Name = "Ycoord";
            actLabelY.Text = " Y:";
            _actionListProvider.AddAction(actLabelY);
            actLabelZ = new Action();
            actLabelZ.Name = "Zcoord";
            actLabelZ.Text = " Z:";
            _actionListProvider.AddAction(actLabelZ);
            SetUpActions_Input3Box();
            SetUpActions_InputOKbtn();
        }

        /// <summary>
        /// Rotation labels are recreated on every call. The boxes and the shared OK button are
        /// created once.
        /// </summary>
        protected void SetUpActions_InputRotation()
        {
            actLabelRotX = new Action();
            actLabelRotX.Name = "Xrot";
            actLabelRotX.Text = " Rotation X:";
            _actionListProvider.AddAction(actLabelRotX);
            actLabelRotY = new Action();
            actLabelRotY.Name = "Yrot";
            actLabelRotY.Text = " Rotation Y:";
            _actionListProvider.AddAction(actLabelRotY);
            actLabelRotZ = new Action();
            actLabelRotZ.Name = "Zrot";
            actLabelRotZ.Text = " Rotation Z:";
            _actionListProvider.AddAction(actLabelRotZ);
            SetUpActions_Input3BoxRotation();
            SetUpActions_InputOKbtn();
        }


        /// <summary>
        /// On each box event the box re-parses its own text through ParseUpdateLength. The parsed
        /// value is discarded here; actOK_Execute reads the boxes later.
        /// </summary>
        private void SetUpActions_Input3Box()
        {
            if (actBoxX == null)
            {
                actBoxX = new Action();
                actBoxX.Name = "XcoordVal";
                actBoxX.LRSable = false;
                actBoxX.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxX,false);
                _actionListProvider.AddAction(actBoxX);
            }
            if (actBoxY == null)
            {
                actBoxY = new Action();
                actBoxY.Name = "YcoordVal";
                actBoxY.LRSable = false;
                actBoxY.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxY,false);
                _actionListProvider.AddAction(actBoxY);
            }
            if (actBoxZ == null)
            {
                actBoxZ = new Action();
                actBoxZ.Name = "ZcoordVal";
                actBoxZ.LRSable = false;
                actBoxZ.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxZ,false);
                _actionListProvider.AddAction(actBoxZ);
            }
        }

        /// <summary>
        /// Same pattern as the point boxes, but each event re-parses the text as an angle, without
        /// rounding.
        /// </summary>
        private void SetUpActions_Input3BoxRotation()
        {
            if (actBoxRX == null)
            {
                actBoxRX = new Action();
                actBoxRX.Name = "XcoordVal";
                actBoxRX.LRSable = false;
                actBoxRX.Execute += (s, e) => ActHelper.ParseUpdateAngle(actBoxRX, InputActionHelper.AngleRounding.None);
                _actionListProvider.AddAction(actBoxRX);
            }
            if (actBoxRY == null)
            {
                actBoxRY = new Action();
                actBoxRY.Name = "YcoordVal";
                actBoxRY.LRSable = false;
                actBoxRY.Execute += (s, e) => ActHelper.ParseUpdateAngle(actBoxRY,  InputActionHelper.AngleRounding.None);
                _actionListProvider.AddAction(actBoxRY);
            }
            if (actBoxRZ == null)
            {
                actBoxRZ = new Action();
                actBoxRZ.Name = "ZcoordVal";
                actBoxRZ.LRSable = false;
                actBoxRZ.Execute += (s, e) => ActHelper.ParseUpdateAngle(actBoxRZ,  InputActionHelper.AngleRounding.None);
                _actionListProvider.AddAction(actBoxRZ);
            }
        }

        /// <summary>
        /// Created once and shared by the point and rotation groups.
        /// </summary>
        private void SetUpActions_InputOKbtn()
        {
            if (actOK == null)
            {
                actOK = new Action();
                actOK.Name = "EnterVals";
                actOK.Text = "Submit Point";
                actOK.Execute += actOK_Execute;
                _actionListProvider.AddAction(actOK);
            }
        }

        /// <summary>
        /// Starts the length box empty.
        /// </summary>
        protected void SetUpActions_InputLength()
        {
            SetUpActions_InputLength("");
        }

        /// <summary>
        /// A new label on every call. The text given becomes the prefill of the shared length box.
        /// </summary>
        protected void SetUpActions_InputLength(string text)
        {
            actLabelLen = new Action();
            actLabelLen.Name = "Length";
            actLabelLen.Text = "Length";
            _actionListProvider.AddAction(actLabelLen);
            SetUpActions_InputLenTbox(text);
        }

        /// <summary>
        /// Starts the height box empty.
        /// </summary>
        protected void SetUpActions_InputHeight()
        {
            SetUpActions_InputHeight("");
        }

        /// <summary>
        /// Same flow as SetUpActions_InputLength, but with a Height label.
        /// </summary>
        protected void SetUpActions_InputHeight(string text)
        {
            actLabelHeight = new Action();
            actLabelHeight.Name = "Height";
            actLabelHeight.Text = "Height";
            _actionListProvider.AddAction(actLabelHeight);
            SetUpActions_InputLenTbox(text);
        }
        /// <summary>
        /// Same flow as SetUpActions_InputLength, but with a Size label.
        /// </summary>
        protected void SetUpActions_InputSize(string text)
        {
            actLabelSize = new Action();
            actLabelSize.Name = "Size";
            actLabelSize.Text = "Size";
            _actionListProvider.AddAction(actLabelSize);
            SetUpActions_InputLenTbox(text);
        }

        /// <summary>
        /// Starts the radius box empty.
        /// </summary>
        protected void SetUpActions_InputRadius()
        {
            SetUpActions_InputRadius("");
        }

        /// <summary>
        /// Same flow as SetUpActions_InputLength, but with a Radius label.
        /// </summary>
        protected void SetUpActions_InputRadius(string text)
        {
            actLabelRadius = new Action();
            actLabelRadius.Name = "Radius";
            actLabelRadius.Text = "Radius";
            _actionListProvider.AddAction(actLabelRadius);
            SetUpActions_InputLenTbox(text);
        }

        /// <summary>
        /// The box is created once, but its text is overwritten on every call, so the last
        /// SetUpActions_Input* call decides what the box shows.
        /// </summary>
        private void SetUpActions_InputLenTbox(string text)
        {
            if (actBoxRealLength == null)
            {
                actBoxRealLength = new Action();
                actBoxRealLength.Name = "LenVal";
                actBoxRealLength.LRSable = false;
                actBoxRealLength.Execute += actBoxLen_Execute;
                _actionListProvider.AddAction(actBoxRealLength);
            }
            actBoxRealLength.Text = text;
        }

        /// <summary>
        /// Creates the angle box once. Every call resets its text to the value given.
        /// </summary>
        public void SetUpActions_InputAngleTbox(string text)
        {
            if (actBoxRealAngle == null)
            {
                actBoxRealAngle = new Action();
                actBoxRealAngle.Name = "AngleVal";
                actBoxRealAngle.LRSable = false;
                actBoxRealAngle.Execute += actBoxRealAngle_Execute;
                _actionListProvider.AddAction(actBoxRealAngle);
            }
            actBoxRealAngle.Text = text;
        }


        /// <summary>
        /// All three lock actions start enabled, so no axis is locked and ToClipPlane changes
        /// nothing until a lock handler runs.
        /// </summary>
        protected void SetUpActions_Locks()
        {
            Icon i = Resources._16_Lock;
            actLockX = new Action();
            actLockX.Name = "LockX";
            actLockX.Image = i.ToBitmap();
            actLockX.Execute += actLockX_Execute;
            actLockX.LRSable = false;
            _actionListProvider.AddAction(actLockX);
            actLockY = new Action();
            actLockY.Name = "LockY";
            actLockY.Image = i.ToBitmap();
            actLockY.Execute += actLockY_Execute;
            actLockY.LRSable = false;
            _actionListProvider.AddAction(actLockY);
            actLockZ = new Action();
            actLockZ.Name = "LockZ";
            actLockZ.Image = i.ToBitmap();
            actLockZ.Execute += actLockZ_Execute;
            actLockZ.LRSable = false;
            _actionListProvider.AddAction(actLockZ);
        }

        /// <summary>
        /// Switches to distance input and rebuilds the action list so the visible controls follow
        /// the new mode.
        /// </summary>
        protected void actLen_Execute(object sender, EventArgs e)
        {
            _actMod = InputMode.ByDistance;
            ReloadActions();
        }

        /// <summary>
        /// Switches back to point input and rebuilds the action list.
        /// </summary>
        protected void actPoint_Execute(object sender, EventArgs e)
        {
            _actMod = InputMode.ByPoint;
            ReloadActions();
        }

        //Delegates of the Events coming from Left side of the Form
        protected virtual void actOK_Execute(object sender, EventArgs e)
        {
            // Parses all three boxes into one point and hands it to the subclass hook.
            HandlePointInput(ActHelper.ParseUpdatePoint(actBoxX, actBoxY, actBoxZ, true));
        }

        /// <summary>
        /// Does nothing here; subclasses override it to use a submitted point.
        /// </summary>
        protected virtual void HandlePointInput(Point3 point)
        {
        }

        private void actBoxLen_Execute(object sender, EventArgs e)
        {
            // Adapts the event signature to the parameterless OnActBoxLenExec.
            OnActBoxLenExec();
        }

        protected void OnActBoxLenExec()
        {
            // Any value under 0.00001, including zero and negatives, is dropped. For example,
            // typing "0" calls nothing, while "2.5" calls HandleLengthInput(2.5f).
            float i = ActHelper.ParseUpdateLength(actBoxRealLength, true);
            if (i < 0.00001f)
            {
                return;
            }

            HandleLengthInput(i);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to use a valid length.
        /// </summary>
        protected virtual void HandleLengthInput(float len)
        {
        }

        private void actBoxRealAngle_Execute(object sender, EventArgs e)
        {
            // Adapts the event signature to the parameterless OnActBoxAngleExec.
            OnActBoxAngleExec();
        }

        protected void OnActBoxAngleExec()
        {
            // Unlike lengths, angles pass through with no lower bound and no rounding.
            HandleAngleInput(ActHelper.ParseUpdateAngle(actBoxRealAngle, InputActionHelper.AngleRounding.None));
        }

        /// <summary>
        /// Does nothing here; subclasses override it to use a typed angle.
        /// </summary>
        protected virtual void HandleAngleInput(float ang)
        {
        }

        //Executing the lock Actions
        private void actLockX_Execute(object sender, EventArgs e)
        {
            // Locks X: its lock button and box are disabled and the other two are re-enabled.
            // SetUpActions_Locks and SetUpActions_InputPoint must have run, or these fields are
            // null.
            actLockX.Enabled = false;
            actLockY.Enabled = true;
            actLockZ.Enabled = true;
            actBoxX.Enabled = false;
            actBoxY.Enabled = true;
            actBoxZ.Enabled = true;
        }
        private void actLockY_Execute(object sender, EventArgs e)
        {
            // Locks Y in the same way: its button and box are disabled and X and Z are re-enabled.
            actLockX.Enabled = true;
            actLockY.Enabled = false;
            actLockZ.Enabled = true;
            actBoxX.Enabled = true;
            actBoxY.Enabled = false;
            actBoxZ.Enabled = true;
        }
        private void actLockZ_Execute(object sender, EventArgs e)
        {
            // Locks Z in the same way: its button and box are disabled and X and Y are re-enabled.
            actLockX.Enabled = true;
            actLockY.Enabled = true;
            actLockZ.Enabled = false;
            actBoxX.Enabled = true;
            actBoxY.Enabled = true;
            actBoxZ.Enabled = false;
        }

        protected void ShowHeightBalloon()
        {
            // The balloon text is looked up once and then kept in _hBalloon.
            _hBalloon = _hBalloon ?? ExtrusionHeightBalloonText;
            ActHelper.ShowTboxBallon(actBoxRealLength, _hBalloon);
        }

        protected void ShowDirectionBalloon(Action act)
        {
            // The direction text is cached in _dirBalloon the same way; act picks which box shows
            // the balloon.
            _dirBalloon = _dirBalloon ?? DirectionBalloonText;
            ActHelper.ShowTboxBallon(act, _dirBalloon);
        }

        /// <summary>
        /// Cache for the height balloon text; it stays null until the first ShowHeightBalloon call.
        /// </summary>
        private string _hBalloon;

        private string ExtrusionHeightBalloonText
        {
            // Each access performs a fresh LRS lookup, which is why callers cache the result.
            get { return Singleton<LRS>.Instance["Commands", "Lib3DspecifyHeightDirection", "Lib3DspecifyHeightDirection"]; }
        }

        /// <summary>
        /// Cache for the direction balloon text; it stays null until the first ShowDirectionBalloon
        /// call.
        /// </summary>
        private string _dirBalloon;

        private string DirectionBalloonText
        {
            get
            {
                // Each access performs a fresh LRS lookup; ShowDirectionBalloon caches the result.
                return
                    Singleton<LRS>.Instance["Commands", "Lib3DspecifyDirection", "Lib3DspecifyDirection"];
            }
        }

        protected Point3 ToClipPlane(Point3 pt)
        {
            // The point is returned unchanged when there is no operator or no valid clip plane.
            if (Operator == null || !Operator.ClipPlane.IsValid())
            {
                return pt;
            }

            Plane plane = Operator.ClipPlane;
            
            // Solves the plane equation N·p + Constant = 0 for the locked coordinate. A zero
            // normal component is skipped, which avoids dividing by zero and leaves that
            // coordinate as it was.
            if (!actLockX.Enabled && plane.Normal.X != 0)
            {
                pt.X = -(plane.Normal.Y * pt.Y + plane.Normal.Z * pt.Z + plane.Constant) /
                        plane.Normal.X;
            }
            if (!actLockY.Enabled && plane.Normal.Y != 0)
            {
                pt.Y = -(plane.Normal.X * pt.X + plane.Normal.Z * pt.Z + plane.Constant) /
                        plane.Normal.Y;
            }
            if (!actLockZ.Enabled && plane.Normal.Z != 0)
            {
                // Example: normal (0,0,1), Constant -5, Z locked, point (1,2,9). The formula gives
                // Z = -(0·2 + 0·1 - 5)/1 = 5, so the result is (1,2,5).
                pt.Z = -(plane.Normal.Y * pt.Y + plane.Normal.X * pt.X + plane.Constant) /
                        plane.Normal.Z;
            }
            return pt;
        }
        
    }
}
