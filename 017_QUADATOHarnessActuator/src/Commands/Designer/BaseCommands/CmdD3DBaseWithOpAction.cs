/*
 * An abstract base for 3D designer commands that builds the extra action controls: face/free
 * helper radios, point/distance mode radios, coordinate and rotation boxes, length, width and
 * angle boxes, and axis lock buttons. Each SetUpActions_* method creates Action objects and
 * registers them with _actionListProvider, and the matching CreateExposedActions_* method wraps
 * those same fields into controls, so the setup must run first. Box handlers parse the text
 * through ActHelper and pass the result to virtual Handle*Input hooks, which do nothing here and
 * are meant to be overridden. The helper type and input mode are kept in fields that drive which
 * radio is shown checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using Action = QUADATO.Harness.Common.Actions.Action;
using HelperTypes = QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    /// <summary>
    /// Base Command for Construction and Modifying in 3D with
    /// a more complex Action Interface
    /// </summary>
    public abstract class CmdD3DBaseWithOpAction : CmdD3DBaseWithOp
	{

        #region First level actions

		protected Action actFace;
		protected Action actNothing;

        #endregion
        #region Mode Switch

        /// <summary>
        /// Chooses which input group a derived command shows; the mode radios are checked from the
        /// current value.
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// Input by first point/second point
            /// </summary>
            ByPoint = 1,

            /// <summary>
            /// Input by distance
            /// </summary>
            ByDistance = 2
        }

        /// <summary>
        /// Starts in point mode; only actLen_Execute and actPoint_Execute change it, and each then
        /// calls ReloadActions so the controls are rebuilt.
        /// </summary>
        protected InputMode _actMod = InputMode.ByPoint;

        protected Action actPoint;
        protected Action actLen;
		/// <summary>
		/// Local copy of the helper type. The setter of HelperType always writes it, even when an
		/// operator takes the value, because CreateExposedActionList reads this field and not the
		/// property to decide which helper radio is checked.
		/// </summary>
		protected QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes _helperType;

        #endregion
        #region Point/Length/Radius/Width/Distance Input

        protected Action actLabelLen;
        protected Action actLabelHeight;
        protected Action actLabelWidth;
        protected Action actLabelRadius;
        protected Action actLabelAngle;
        protected Action actBoxRealLength;
        protected Action actBoxRealWidth;
        protected Action actBoxRealAngle;

        #endregion
        #region Point Entry Actions

        protected Action actLabelX;
        protected Action actLabelZ;
        protected Action actLabelY;
        //label Rotation
        protected Action actLabelRotX;
        protected Action actLabelRotZ;
        protected Action actLabelRotY;
        //Textboxen
        protected Action actBoxX;
        protected Action actBoxY;
        protected Action actBoxZ;
        protected Action actOK;
        //locks
        protected Action actLockX;
        protected Action actLockY;
        protected Action actLockZ;


        #endregion
        #region Parameters

        /// <summary>
        /// Off by default; unless a derived command sets it, CreateExposedActions_InputPoint leaves
        /// out the lock buttons even if SetUpActions_Locks created them.
        /// </summary>
        protected bool _enableLock;

		/// <summary>
		/// When false, the Face/Free radios are not added to the exposed list, although
		/// SetUpActions still creates and registers both actions.
		/// </summary>
		protected bool _allowFaceHelper = true;

        /// <summary>
        /// Passed to ActHelper.ParseUpdateLength for the length and width boxes; the coordinate
        /// boxes always pass false instead.
        /// </summary>
        protected bool _parseAbsoluteLengthValue = true;

        #endregion

		

		/// <summary>
		/// The helper type starts as Nothing, so the "Free" radio is the checked one until the user
		/// or a derived class picks Face.
		/// </summary>
		protected CmdD3DBaseWithOpAction(FlexDesigner wsp, BaseOccurrence occ = null) : base(wsp, occ)
		{
			_helperType = HelperTypes.Nothing;
		}

		public override void Dispose()
		{
			// The Disposed guard makes a second call skip the releases, while base.Dispose is
			// still reached on every call. Each action is disposed only if it was created, then
			// set to null.
			if (!Disposed)
			{
				if (actPoint != null)
				{
					actPoint.Dispose();
					actPoint = null;
				}
				if (actLen != null)
				{
					actLen.Dispose();
					actLen = null;
				}
                if (actLabelLen != null)
                {
                    actLabelLen.Dispose();
                    actLabelLen = null;
                }

                if (actLabelHeight != null)
                {
                    actLabelHeight.Dispose();
                    actLabelHeight = null;
                }

                if (actLabelRadius != null)
                {
                    actLabelRadius.Dispose();
                    actLabelRadius = null;
                }

                if (actBoxRealLength != null)
                {
                    actBoxRealLength.Dispose();
                    actBoxRealLength = null;
                }
                if (actBoxRealAngle != null)
                {
                    actBoxRealAngle.Dispose();
                    actBoxRealAngle = null;
                }
                

                if (actLabelX != null)
                {
                    actLabelX.Dispose();
                    actLabelX = null;
                }
                if (actLabelZ != null)
                {
                    actLabelZ.Dispose();
                    actLabelZ = null;
                }
                if (actLabelY != null)
                {
                    actLabelY.Dispose();
                    actLabelY = null;
                }
                // rotation
                if (actLabelRotX != null)
                {
                    actLabelRotX.Dispose();
                    actLabelRotX = null;
                }
                if (actLabelRotZ != null)
                {
                    actLabelRotZ.Dispose();
                    actLabelRotZ = null;
                }
                if (actLabelRotY != null)
                {
                    actLabelRotY.Dispose();
                    actLabelRotY = null;
                }
                // Textboxen
                if (actBoxX != null)
                {
                    actBoxX.Dispose();
                    actBoxX = null;
                }
                if (actBoxY != null)
                {
                    actBoxY.Dispose();
                    actBoxY = null;
                }
                if (actBoxZ != null)
                {
                    actBoxZ.Dispose();
                    actBoxZ = null;
                }
                if (actOK != null)
                {
                    actOK.Dispose();
                    actOK = null;
                }

                if (actLockX != null)
                {
                    actLockX.Dispose();
                    actLockX = null;
                }
                if (actLockY != null)
                {
                    actLockY.Dispose();
                    actLockY = null;
                }
                if (actLockZ != null)
                {
                    actLockZ.Dispose();
                    actLockZ = null;
                }

                if (actFace != null)
				{
					actFace.Dispose();
					actFace = null;
				}
				if (actNothing != null)
				{
					actNothing.Dispose();
					actNothing = null;
				}
				
			}

            base.Dispose();
        }


        /// <summary>
        /// Both operator lookups go through GetOperator&lt;T&gt;(); the null checks below treat a
        /// result of null as "no operator of that type is running".
        /// </summary>
        protected virtual OpD3DSimpleWithHelpers OperatorOccHelpers => GetOperator<OpD3DSimpleWithHelpers>();
		protected virtual Base3DConstructWithHelpers OperatorConst => GetOperator<Base3DConstructWithHelpers>();

        /// <summary>
        /// The getter reads from the first source present, in this order: the construct operator,
        /// the occurrence-helper operator, then the local field. The setter pushes the value to
        /// every operator present and always to the field, so the sources stay in step.
        /// </summary>
        public virtual HelperTypes HelperType
        {
            get
            {
                if (OperatorConst != null)
                {
                    return OperatorConst.HelperType;
                }
                if (OperatorOccHelpers != null)
                {
                    return OperatorOccHelpers.HelperType;
                }
                return _helperType;
            }
            set
            {
                if (OperatorConst != null)
                {
                    OperatorConst.HelperType = value;
                }
                if (OperatorOccHelpers != null)
                {
                    OperatorOccHelpers.HelperType = value;
                }
                _helperType = value;
            }
        }

		/// <summary>
		/// Adds the Face/Free radios to the base list. Both share the group "aCat", so checking one
		/// unchecks the other.
		/// </summary>
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			List<ActionControlBase> list = base.CreateExposedActionList();
			// The helper radios are left out when the command runs in the FromRoute environment.
			if (!IsInEnvironment(CmdRunEnv.FromRoute) && _allowFaceHelper)
			{
				list.Add(ActHelper.CreateRadio(actFace, "aCat", "Face", _helperType == HelperTypes.Face));
				list.Add(ActHelper.CreateRadio(actNothing, "aCat", "Free", _helperType == HelperTypes.Nothing));
			}
			return list;
		}

        #region ActionList

        /// <summary>
        /// Adds a radio only for each mode action that SetUpActions_ModePoint or
        /// SetUpActions_ModeLength has created. An unset action just drops its radio.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_ModeSwitch()
        {
            var list = new List<ActionControlBase>();

            if (actPoint != null)
                list.Add(new ActionControlRadio(actPoint, "aMode", "ModePoint", _actMod == InputMode.ByPoint));
            if (actLen != null)
                list.Add(new ActionControlRadio(actLen, "aMode", "ModeLength", _actMod == InputMode.ByDistance));
            return list;
        }


        /// <summary>
        /// Assumes SetUpActions_InputPoint ran first; the labels, boxes and OK button are added
        /// without null checks. Each lock button goes before its axis label only when locks are
        /// enabled and that lock exists.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputPoint()
        {
            var list = new List<ActionControlBase>();


            if (_enableLock && actLockX != null)
            {
                list.Add(new ActionControlButton(actLockX, "aCoord", "LockX"));
            }

            list.Add(new ActionControlLabel(actLabelX, "aCoord", "X"));
            list.Add(ActHelper.CreateTBox(actBoxX, "aCoord", "Xval", TextBoxEvents.All));

            if (_enableLock && actLockY != null)
            {
                list.Add(new ActionControlButton(actLockY, "aCoord", "LockY"));
            }
            list.Add(new ActionControlLabel(actLabelY, "aCoord", "Y"));
            list.Add(ActHelper.CreateTBox(actBoxY, "aCoord", "Yval", TextBoxEvents.All));


            // The Z row is shown only in the 3D designer, which matches SetUpActions_InputPoint
            // and SetUpActions_Input3Box creating the Z label and box only there.
            if (IsInEnvironment(CmdRunEnv.Designer))
            {
                if (_enableLock && actLockZ != null)
                {
                    list.Add(new ActionControlButton(actLockZ, "aCoord", "LockZ"));
                }
                list.Add(new ActionControlLabel(actLabelZ, "aCoord", "Z"));
                list.Add(ActHelper.CreateTBox(actBoxZ, "aCoord", "Zval", TextBoxEvents.All));
            }

            // The OK button ends the group; its handler reads all three boxes together through
            // actOK_Execute.
            list.Add(new ActionControl_OK_Button(actOK, "aCoord", "OK"));

            return list;
        }

        /// <summary>
        /// Reuses the same three boxes and OK button as point input, under rotation labels. A
        /// rotation entry is therefore submitted through actOK_Execute and HandlePointInput as a
        /// Point3, just like a point.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRotation()
        {
            return new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelRotX, "aCoord", "rX"),
                ActHelper.CreateTBox(actBoxX, "aCoord", "Xval", TextBoxEvents.All),
                new ActionControlLabel(actLabelRotY, "aCoord", "rY"),
                ActHelper.CreateTBox(actBoxY, "aCoord", "Yval", TextBoxEvents.All),
                new ActionControlLabel(actLabelRotZ, "aCoord", "rZ"),
                ActHelper.CreateTBox(actBoxZ, "aCoord", "Zval", TextBoxEvents.All),
                new ActionControl_OK_Button(actOK, "aCoord", "OK")
            };
        }

        protected List<ActionControlBase> CreateExposedActions_InputDistance()
        {
            return CreateExposedActions_InputDistance("aLen");
        }

        /// <summary>
        /// The label and the length box are put in the same category, so a caller can group both
        /// under one name other than "aLen".
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputDistance(string category)
        {
            var list = new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelLen, category, "Len")
            };
            list.AddRange(CreateExposedActions_InputRealLenBox(category));
            return list;
        }

        /// <summary>
        /// Height and radius use the same actBoxRealLength box as distance input, so whichever of
        /// them is active, a typed value reaches HandleLengthInput.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputHeight()
        {
            var list = new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelHeight, "aLen", "Hgh")
            };
            list.AddRange(CreateExposedActions_InputRealLenBox());
            return list;
        }

        protected List<ActionControlBase> CreateExposedActions_InputWidth()
        {
            var list = new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelWidth, "aLen", "Width")
            };
            list.AddRange(CreateExposedActions_InputRealWidthBox());
            return list;
        }

        protected List<ActionControlBase> CreateExposedActions_InputRadius()
        {
            var list = new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelRadius, "aLen", "Hgh")
            };
            list.AddRange(CreateExposedActions_InputRealLenBox());
            return list;
        }

        protected List<ActionControlBase> CreateExposedActions_InputAngle()
        {
            return CreateExposedActions_InputAngle("aLen");
        }

        protected List<ActionControlBase> CreateExposedActions_InputAngle(string category)
        {
            var list = new List<ActionControlBase>()
            {
                new ActionControlLabel(actLabelAngle, category, "Ang")
            };
            list.AddRange(CreateExposedActions_InputRealAngBox(category));
            return list;
        }

        protected List<ActionControlBase> CreateExposedActions_InputRealLenBox()
        {
            return CreateExposedActions_InputRealLenBox("aLen");
        }

        /// <summary>
        /// Wraps the one shared length box; its hint text is whatever the most recent
        /// SetUpActions_Input*(text) call set.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActions_InputRealLenBox(string category)
        {
            return new ActionControlBase[]
            {
                ActHelper.CreateTBox(actBoxRealLength, category, "LenHeight", TextBoxEvents.All)
            }.ToList();
        }

        protected List<ActionControlBase> CreateExposedActions_InputRealWidthBox()
        {
            return CreateExposedActions_InputRealWidthBox("aLen");
        }

        protected List<ActionControlBase> CreateExposedActions_InputRealWidthBox(string category)
        {
            return new ActionControlBase[]
            {
                ActHelper.CreateTBox(actBoxRealWidth, category, "LenWidth", TextBoxEvents.All)
            }.ToList();
        }

        protected List<ActionControlBase> CreateExposedActions_InputRealAngBox()
        {
            return CreateExposedActions_InputRealAngBox("aLen");
        }

        protected List<ActionControlBase> CreateExposedActions_InputRealAngBox(string category)
        {
            return new ActionControlBase[]
            {
                ActHelper.CreateTBox(actBoxRealAngle, category, "Angle", TextBoxEvents.All)
            }.ToList();
        }
        #endregion
        #region Action Setup

        /// <summary>
        /// Creates the two helper actions with shortcut mappings and registers them before calling
        /// the base setup.
        /// </summary>
        protected override void SetUpActions()
		{
			actFace = new Action
			{
				Name = "Face",
				Text = "Face",
				ShowShortcut = true,
				MappedAction = MappableAction.SelectHelperFace_Wsp.ToString(),
				Image = Resources._16_Face.ToBitmap()
			};
			actFace.Execute += actFace_Execute;
			_actionListProvider.AddAction(actFace);


			actNothing = new Action
			{
				Name = "Free",
				Text = "Free",
				ShowShortcut = true,
				MappedAction = MappableAction.SelectHelperFreepoint_Wsp.ToString(),
				Image = Resources._16_Free1.ToBitmap()
			};
			actNothing.Execute += actNothing_Execute;
			_actionListProvider.AddAction(actNothing);
			// The base setup runs after the helper actions are registered.
			base.SetUpActions();
		}

        /// <summary>
        /// Created only once; the enabled flag is applied only on that first call, and later calls
        /// leave the existing action as it is.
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
                actLen.Image = Resources._16_Next_DistanceAngle.ToBitmap();
                _actionListProvider.AddAction(actLen);
            }
        }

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

        #region InputPoint

        /// <summary>
        /// The Z label is created only in the 3D designer. The boxes and OK button come from shared
        /// helpers, so calling this after SetUpActions_InputRotation reuses them rather than
        /// creating duplicates.
        /// </summary>
        protected void SetUpActions_InputPoint()
        {
            //labels
            actLabelX = new Action();
            actLabelX.Name = "Xcoord";
            actLabelX.Text = " X:";
            _actionListProvider.AddAction(actLabelX);

            actLabelY = new Action();
            actLabelY.Name = "Ycoord";
            actLabelY.Text = " Y:";
            _actionListProvider.AddAction(actLabelY);

            if (IsInEnvironment(CmdRunEnv.Designer))
            {
                actLabelZ = new Action();
                actLabelZ.Name = "Zcoord";
                actLabelZ.Text = " Z:";
                _actionListProvider.AddAction(actLabelZ);
            }

            //Textboxen
            SetUpActions_Input3Box();

            //OK Button
            SetUpActions_InputOKbtn();
        }

        /// <summary>
        /// The rotation labels are always created, including Z, unlike the point setup.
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

            //Textboxen
            SetUpActions_Input3Box();

            //OK Button
            SetUpActions_InputOKbtn();
        }

        /// <summary>
        /// Each box is created once and its handler only parses and updates its own text with
        /// ParseUpdateLength(..., false); nothing is submitted until OK is pressed.
        /// </summary>
        private void SetUpActions_Input3Box()
        {
            if (actBoxX == null)
            {
                actBoxX = new Action();
                actBoxX.Name = "XcoordVal";
                actBoxX.LRSable = false;
                actBoxX.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxX, false);
                _actionListProvider.AddAction(actBoxX);
            }
            if (actBoxY == null)
            {
                actBoxY = new Action();
                actBoxY.Name = "YcoordVal";
                actBoxY.LRSable = false;
                actBoxY.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxY, false);
                _actionListProvider.AddAction(actBoxY);
            }
            // actBoxZ stays null outside the 3D designer. Code that touches it, such as the Z lock
            // handler, assumes the 3D environment.
            if (actBoxZ == null && IsInEnvironment(CmdRunEnv.Designer))
            {
                actBoxZ = new Action();
                actBoxZ.Name = "ZcoordVal";
                actBoxZ.LRSable = false;
                actBoxZ.Execute += (s, e) => ActHelper.ParseUpdateLength(actBoxZ, false);
                _actionListProvider.AddAction(actBoxZ);
            }
        }

        /// <summary>
        /// Created once and shared by point and rotation input.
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
        #endregion
        #region Input Distance

        protected void SetUpActions_InputDistance()
        {
            SetUpActions_InputDistance("");
        }

        /// <summary>
        /// The label is created only once, but the length box text is set again on every call.
        /// </summary>
        protected void SetUpActions_InputDistance(string text)
        {
            if (actLabelLen == null) {
                actLabelLen = new Action();
                actLabelLen.Name = "Distance";
                actLabelLen.Text = "#Distance";
                _actionListProvider.AddAction(actLabelLen);
            }

            SetUpActions_InputLenTbox(text);
        }

        #endregion
        #region Input Height

        protected void SetUpActions_InputHeight()
        {
            SetUpActions_InputHeight("");
        }

        /// <summary>
        /// Height, width and radius each create their label without first checking whether it
        /// already exists.
        /// </summary>
        protected void SetUpActions_InputHeight(string text)
        {
            actLabelHeight = new Action();
            actLabelHeight.Name = "Height";
            actLabelHeight.Text = "Height";
            _actionListProvider.AddAction(actLabelHeight);

            SetUpActions_InputLenTbox(text);
        }

        #endregion
        #region Input Widht

        protected void SetUpActions_InputWidth()
        {
            SetUpActions_InputWidth("");
        }

        protected void SetUpActions_InputWidth(string text)
        {
            actLabelWidth = new Action();
            actLabelWidth.Name = "Width";
            actLabelWidth.Text = "Width";
            _actionListProvider.AddAction(actLabelWidth);

            SetUpActions_InputWidthTbox(text);
        }

        #endregion
        #region Input Radius

        protected void SetUpActions_InputRadius()
        {
            SetUpActions_InputRadius("");
        }

        protected void SetUpActions_InputRadius(string text)
        {
            actLabelRadius = new Action();
            actLabelRadius.Name = "Radius";
            actLabelRadius.Text = "Radius";
            _actionListProvider.AddAction(actLabelRadius);

            SetUpActions_InputLenTbox(text);
        }

        #endregion
        #region Input Angle

        protected void SetUpActions_InputAngle()
        {
            SetUpActions_InputAngle("");
        }

        protected void SetUpActions_InputAngle(string text)
        {
            if (actLabelAngle == null) {

                actLabelAngle = new Action();
                actLabelAngle.Name = "Angle";
                actLabelAngle.Text = "#Angle";
                _actionListProvider.AddAction(actLabelAngle);
            }

            SetUpActions_InputAngleTbox(text);
        }
        #endregion
        #region Textboxes
        /// <summary>
        /// One length box is shared by distance, height and radius. The last call sets its text:
        /// for example, SetUpActions_InputDistance("a") followed by SetUpActions_InputHeight("b")
        /// leaves the box showing "b".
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

            // The text is written on every call, also when the box already exists.
            actBoxRealLength.Text = text;
        }

        private void SetUpActions_InputWidthTbox(string text)
        {
            if (actBoxRealWidth == null)
            {
                actBoxRealWidth = new Action();
                actBoxRealWidth.Name = "WidthVal";
                actBoxRealWidth.LRSable = false;
                actBoxRealWidth.Execute += actBoxWidth_Execute;
                _actionListProvider.AddAction(actBoxRealWidth);
            }

            actBoxRealWidth.Text = text;
        }

        /// <summary>
        /// Same create-once pattern as the length box, but public, so code outside the command
        /// hierarchy can set the angle box hint text.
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
        #endregion
        #endregion
        #region Lock Abilities

        /// <summary>
        /// All three locks share one icon; each lock button gets its own bitmap from it. The lock
        /// handlers assume this setup and the point setup have both run, because they switch these
        /// buttons and boxes without checking for null.
        /// </summary>
        protected void SetUpActions_Locks()
        {


            System.Drawing.Icon actLck = Resources._16_Lock;


            actLockX = new Action();
            actLockX.Name = "LockX";
            actLockX.Image = actLck.ToBitmap();
            actLockX.Execute += actLockX_Execute;
            actLockX.LRSable = false;
            _actionListProvider.AddAction(actLockX);


            actLockY = new Action();
            actLockY.Name = "LockY";
            actLockY.Image = actLck.ToBitmap();
            actLockY.Execute += actLockY_Execute;
            actLockY.LRSable = false;

            _actionListProvider.AddAction(actLockY);


            actLockZ = new Action();
            actLockZ.Name = "LockZ";
            actLockZ.Image = actLck.ToBitmap();
            actLockZ.Execute += actLockZ_Execute;
            actLockZ.LRSable = false;

            _actionListProvider.AddAction(actLockZ);


        }


        #endregion
        #region Handle Mouse Input
        /// <summary>
        /// Setting through the HelperType property passes the choice on to a running operator as
        /// well as storing it in the field; NotifyChecked then reports the radio state.
        /// </summary>
        protected virtual void actFace_Execute(object sender, EventArgs e)
        {
            HelperType = HelperTypes.Face;
            ActHelper.NotifyChecked(actFace);
        }

        protected virtual void actNothing_Execute(object sender, EventArgs e)
        {
            HelperType = HelperTypes.Nothing;
            ActHelper.NotifyChecked(actNothing);
        }
        #endregion
        #region Mode Swicht

        /// <summary>
        /// Switching mode only records it and reloads the actions; the derived command decides
        /// which input group to show for each mode.
        /// </summary>
        protected void actLen_Execute(object sender, EventArgs e)
        {
            _actMod = InputMode.ByDistance;
            ReloadActions();
        }

        protected void actPoint_Execute(object sender, EventArgs e)
        {
            _actMod = InputMode.ByPoint;
            ReloadActions();
        }
        #endregion
        #region Point Input
        /// <summary>
        /// Parses all three coordinate boxes into one point; actBoxZ may be null outside the 3D
        /// designer and is passed as it is.
        /// </summary>
        protected virtual void actOK_Execute(object sender, EventArgs e)
        {
            HandlePointInput(ActHelper.ParseUpdatePoint(actBoxX, actBoxY, actBoxZ));
        }

        /// <summary>
        /// Receives both submitted points and, because the boxes are shared, rotation entries.
        /// </summary>
        protected virtual void HandlePointInput(Point3 point)
        {
            // do nothing. derivers must implement an action here if they want to handle button click
        }
        #endregion

        #region Length Input
        /// <summary>
        /// Handles the length field
        /// </summary>
        private void actBoxLen_Execute(object sender, EventArgs e)
        {
            OnActBoxLenExec();
        }

        /// <summary>
        /// just bounce thru for convenience of deriving class
        /// if it overrides actBoxLen
        /// </summary>
        protected void OnActBoxLenExec()
        {
            // The absolute flag decides how ParseUpdateLength reads the text; the result goes to
            // HandleLengthInput whether it came from the distance, height or radius label.
            HandleLengthInput(ActHelper.ParseUpdateLength(actBoxRealLength, _parseAbsoluteLengthValue));
        }

        /// <summary>
        /// Handles interpreted length inputs.
        /// Overridden by executing operator.
        /// </summary>
        protected virtual void HandleLengthInput(float len)
        {
            // out of the box, this method does nothing.
        }
        #endregion
        #region Width Input
        /// <summary>
        /// Handles the width field
        /// </summary>
        private void actBoxWidth_Execute(object sender, EventArgs e)
        {
            // Width parsing mirrors length parsing, including the same absolute flag, but feeds
            // HandleWidthInput.
            HandleWidthInput(ActHelper.ParseUpdateLength(actBoxRealWidth, _parseAbsoluteLengthValue));
        }

        /// <summary>
        /// Handles interpreted width inputs.
        /// Overridden by executing operator.
        /// </summary>
        protected virtual void HandleWidthInput(float len)
        {
            // out of the box, this method does nothing.
        }
        #endregion
        #region Angle Input

        private void actBoxRealAngle_Execute(object sender, EventArgs e)
        {
            OnActBoxAngleExec();
        }

        /// <summary>
        /// just bounce thru for convenience of deriving class
        /// if it overrides actBoxRealAngle
        /// </summary>
        protected void OnActBoxAngleExec()
        {
            // The angle is passed on without rounding.
            HandleAngleInput(ActHelper.ParseUpdateAngle(actBoxRealAngle, InputActionHelper.AngleRounding.None));
        }

        /// <summary>
        /// Handles interpreted angle inputs.
        /// Overridden by executing operator.
        /// </summary>
        protected virtual void HandleAngleInput(float ang)
        {
            // out of the box, this method does nothing.
        }
        #endregion
        #region Lock Input

        /// <summary>
        /// Handles the lockbutton X
        /// </summary>
        private void actLockX_Execute(object sender, EventArgs e)
        {
            // Locking one axis disables its button and box and re-enables the other two, so
            // exactly one axis is locked at a time. For example, pressing X and then Y leaves X
            // editable again and only Y disabled.
            actLockX.Enabled = false;
            actLockY.Enabled = true;
            actLockZ.Enabled = true;

            actBoxX.Enabled = false;
            actBoxY.Enabled = true;
            if (actBoxZ != null)
                actBoxZ.Enabled = true;
        }

        /// <summary>
        /// Handles the lockbutton Y
        /// </summary>
        private void actLockY_Execute(object sender, EventArgs e)
        {
            actLockX.Enabled = true;
            actLockY.Enabled = false;
            actLockZ.Enabled = true;

            actBoxX.Enabled = true;
            actBoxY.Enabled = false;
            if (actBoxZ != null)
                actBoxZ.Enabled = true;
        }
        /// <summary>
        /// Handles the lockbutton Z
        /// </summary>
        private void actLockZ_Execute(object sender, EventArgs e)
        {
            actLockX.Enabled = true;
            actLockY.Enabled = true;
            actLockZ.Enabled = false;

            actBoxX.Enabled = true;
            actBoxY.Enabled = true;
            // Unlike the X and Y handlers, this sets actBoxZ without a null check.
            actBoxZ.Enabled = false;
        }
        #endregion
        #region Utility

        /// <summary>
        /// Ignoriert sendemit das SelectSet keine Aenderungseinfluesse auf das SelectChanged Event hat
        /// </summary>
        protected bool SelChangeEvent(bool canRaise)
        {
            // Returns the previous flag so a caller can restore it afterwards; ClearSSWithoutEvent
            // uses this save-and-restore pattern.
            bool ret = Designer.SelectSet.RaiseSelChanged;
            Designer.SelectSet.RaiseSelChanged = canRaise;
            return ret;
        }

        protected void ClearSSWithoutEvent()
        {
            // noEvent holds the previous flag, not a "no event" state. If raising was on before,
            // it is turned on again after the clear, so the clear itself raises no SelChanged.
            bool noEvent = SelChangeEvent(false);
            Designer.SelectSet.Clear();
            SelChangeEvent(noEvent);
        }
        #endregion
    }
}
