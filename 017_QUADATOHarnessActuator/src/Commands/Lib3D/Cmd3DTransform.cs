/*
 * Runs an interactive move, rotate or scale of the selected 3D renderables through a transform
 * operator that Execute creates according to the transform type. The operator raises begin,
 * transform and end events that carry property changes. HandleTransformation turns these into
 * ChangedItems, lets scene relations snapshot or update related objects, and passes the result to
 * HandleUndo: while dragging, the commands run at once, and at the end one combined command goes
 * through the invoker. The X/Y/Z buttons in the options panel apply a typed offset or angle
 * through the same Begin/End path. _OpWorker is shared state cast to Op3DBaseTransform, and the
 * select and highlight settings pushed in Execute are popped in Break.
 */
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Lib3D.Transform;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using static QUADATO.Harness.Graphics.Renderables.Lib3D.R3DCoordinateSystem;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
	using System;
	using System.Collections.Generic;
	using Harness.MathLib;
	using Harness.Actuator.Commands.BaseCommands;
	using Harness.Graphics.GraphicsControls;
	using Operators;
	using Operators.Lib3D.Transform;
	using Properties;
	using Harness.Graphics.Renderables.Lib3D;
	using Harness.Core.Commands.Events;
	using Action = Harness.Common.Actions.Action;
	using Harness.Core;
	using Harness.Core.Common;
	using Harness.Graphics.Renderables.Common;
	using Harness.Graphics.Selection;
	using Harness.Common.LrsSystem;
	using Harness.Primitives.ActionControls;
	using Harness.Common.Extensions;
	using Harness.Core.Relations;
	using Harness.Actuator.Commands.Common;
	using Harness.Core.Interfaces;
	using Harness.Core.Commands.Interfaces;
	using Harness.Core.Props;
	using Harness.Common;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class Cmd3DTransform : BaseActionCmdSimplePlus
	{	
		Action actAbort;
		Action actGCS;
		Action actLCS;
		/// <summary>
		/// Handed to each operator Execute creates, and to clones.
		/// </summary>
		private QUADATO.Harness.Core.Interfaces.IPropertyReflectionEditor _propertyGrid = null;
		/// <summary>
		/// Chooses the operator in Execute and the option controls. Its name also becomes the undo
		/// description, e.g. "Rotation".
		/// </summary>
		private TransformType _transformType;
		
		/// <summary>
		/// Option-panel actions. actMoveTxt holds the typed offset that all three Move buttons
		/// read, and actRotate plays the same part for the Rotate buttons.
		/// </summary>
		Action actLblMove;
		Action actMoveTxt;
		Action actBtnMoveX;
		Action actBtnMoveY;
		Action actBtnMoveZ;
		Action actLblRotate;
		Action actRotate;
		Action actBtnRotateX;
		Action actBtnRotateY;
		Action actBtnRotateZ;
		/// <summary>
		/// True only for Translation and Rotation. When it is false, GetTopRenderable always climbs
		/// from a nested child to an ancestor, so a child cannot be scaled on its own.
		/// </summary>
		private bool _allowLocalTransform;

		public enum TransformType
		{
			Translation,
			Rotation,
			Scale,
			Transformation
		}

		/// <summary>
		/// Phase passed to HandleTransformation. Begin only snapshots related objects, Transforming
		/// applies changes without recording undo, and End records one undoable command.
		/// </summary>
		private enum TransformStatus
		{
			Begin,
			Transforming,
			End
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Cmd3DTransform"/> class.
		/// </summary>
		/// <param name="graphicsControl"> The graphics control. </param>
		/// <param name="transformType"> Type of transform. </param>
		/// <param name="propertyGrid"> The property grid. </param>
		public Cmd3DTransform(
				QUADATO.Harness.Graphics.GraphicsControls.IGraphicsControl graphicsControl,
				TransformType transformType, QUADATO.Harness.Core.Interfaces.IPropertyReflectionEditor propertyGrid)
				: base(graphicsControl)
		{
			_repeatable = false;
			_transformType = transformType;
			_propertyGrid = propertyGrid;
			// Subscribed here, before Execute creates the operator, which is why the handler
			// checks _OpWorker for null. Suspend, Awake and Break remove and re-add it.
			_graphicsControl.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
			_allowLocalTransform = transformType == TransformType.Translation || transformType == TransformType.Rotation;
		}

		/// <summary>
		/// Reads and writes the LCS flag on the operator, so it only works once Execute has created
		/// _OpWorker. Setting it re-renders so the manipulator is drawn in the new frame.
		/// </summary>
		private bool LocalCoordinates
		{
			get { return ((Op3DBaseTransform)_OpWorker).LCS; }
			set
			{
				((Op3DBaseTransform)_OpWorker).LCS = value;
				if (_graphicsControl != null)
					_graphicsControl.Render();
			}
		}

		/// <summary>
		/// Método que inicializa el worker (OpWorker)
		/// destino de todos los cálculos que realice neste commando interactivo.
		/// Este es llamado o execute del comando.
		/// puede ser sobreescrito para crear otro tipo de opwoker
		/// </summary>
		public override void Execute()
		{
			base.Execute();

			// Ends other running and suspended commands so that this command alone drives the
			// selection sets.
			if (_invoker != null)
				_invoker.KillAllRunningAndSuspendedCommands(this);
			// The current settings are pushed so that Break can restore them with PopSettings.
			// Selection is then limited to whole renderables.
			_graphicsControl.SelectSet.PushSettings(true);
			_graphicsControl.HighLightSet.PushSettings(true);
			_graphicsControl.SelectSet.FilterType = SelectionFilterType.Renderable;
			_graphicsControl.HighLightSet.FilterType = SelectionFilterType.Renderable;
			// Creates the operator and sets the matching action type on both sets. Translation and
			// Scale enable all three manipulator axes. After the switch, the operator's three
			// events are routed to HandleTransformation and the operator gets the filtered
			// selection.
			switch (_transformType)
			{
				case TransformType.Translation:
					_OpWorker = new Op3DTranslate(_graphicsControl, this._propertyGrid);
					_graphicsControl.HighLightSet.Actiontype = RenderableActionType.Translate;
					_graphicsControl.SelectSet.Actiontype = RenderableActionType.Translate;
					((Op3DBaseTransform)_OpWorker).Manipulator.SetAxisUsability(true, true, true);
					break;
				case TransformType.Rotation:
					_OpWorker = new Op3DRotate(_graphicsControl, this._propertyGrid);
					_graphicsControl.HighLightSet.Actiontype = RenderableActionType.Rotate;
					_graphicsControl.SelectSet.Actiontype = RenderableActionType.Rotate;
					break;
				case TransformType.Scale:
					_OpWorker = new Op3DScale(_graphicsControl, this._propertyGrid);
					_graphicsControl.HighLightSet.Actiontype = RenderableActionType.Scale;
					_graphicsControl.SelectSet.Actiontype = RenderableActionType.Scale;
					((Op3DBaseTransform)_OpWorker).Manipulator.SetAxisUsability(true, true, true);
					break;
			}
			((Op3DBaseTransform)_OpWorker).ObjectBeginTransform += Cmd3DTransform_ObjectBeginTransform;
			((Op3DBaseTransform)_OpWorker).ObjectTransform += Cmd3DTransform_ObjectTransform;
			((Op3DBaseTransform)_OpWorker).ObjectTransformed += _opTransform_ObjectTransformed;
			((Op3DBaseTransform)_OpWorker).SelectedObjects = GetSelectedItems().ToList();
			// After undo or redo, the manipulator is moved back to the objects' restored
			// placement.
			_invoker.AfterCmdUndo += _invoker_AfterCmdUndo;
			_invoker.AfterCmdRedo += _invoker_AfterCmdRedo;
			AttachEvents(true);
			DoShowActions();
		}

		/// <summary>
		/// Re-adds only the handlers that Suspend removed. The operator's event subscriptions stay
		/// in place while the command is suspended.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			_graphicsControl.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
			_invoker.AfterCmdUndo += _invoker_AfterCmdUndo;
			_invoker.AfterCmdRedo += _invoker_AfterCmdRedo;
		}

		public override void Suspend()
		{
			base.Suspend();
			_graphicsControl.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
			_invoker.AfterCmdUndo -= _invoker_AfterCmdUndo;
			_invoker.AfterCmdRedo -= _invoker_AfterCmdRedo;
		}

		/// <summary>
		/// cuando es llamado este metodo del commando, deben ser desuscriptos los eventos. 
		/// </summary>
		public override void Break()
		{
			// Teardown mirrors Execute in reverse: operator events, invoker events, popped
			// settings, cancelled operations, then the selection handler.
			if (_OpWorker != null)
			{
				((Op3DBaseTransform)_OpWorker).ObjectBeginTransform -= Cmd3DTransform_ObjectBeginTransform;
				((Op3DBaseTransform)_OpWorker).ObjectTransform -= Cmd3DTransform_ObjectTransform;
				((Op3DBaseTransform)_OpWorker).ObjectTransformed -= _opTransform_ObjectTransformed;
			}
			if (_invoker != null)
			{
				_invoker.AfterCmdUndo -= _invoker_AfterCmdUndo;
				_invoker.AfterCmdRedo -= _invoker_AfterCmdRedo;
			}
			if (_graphicsControl != null)
			{
				_graphicsControl.SelectSet.PopSettings();
				_graphicsControl.HighLightSet.PopSettings();
			}
			if (_OpWorker != null)
				CancelOps();
			if (this._graphicsControl != null)
				_graphicsControl.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
			base.Break();
			// Runs after base.Break so that commands suspended while this one ran can resume.
			if (_invoker != null)
			{
				//InvokerAwake
				_invoker.AwakeSuspendCommands(this);
			}
		}

		/// <summary>
		/// The clone starts with no operator and default global coordinates until its own Execute
		/// runs.
		/// </summary>
		public override object Clone()
		{
			return new Cmd3DTransform(_graphicsControl, _transformType, this._propertyGrid);
		}

		protected override void SetUpActions()
		{
			// The abort action calls Break through actAbort_Execute.
			this.actAbort = BaseActionCmd.CreateAbortAction();
			actAbort.Execute += actAbort_Execute;
			_ActionListProvider.AddAction(actAbort);

			actGCS = new Action();
			actGCS.Name = "GCS";
			actGCS.Text = "Global";
			actGCS.Execute += actGCS_Execute;
			actGCS.Image= Resources._16_GCS.ToBitmap();
			_ActionListProvider.AddAction(actGCS);

			actLCS = new Action();
			actLCS.Name = "LCS";
			actLCS.Text = "Local (object)";
			actLCS.Execute += actLCS_Execute;
			actLCS.Image = Resources._16_LCS.ToBitmap();
			_ActionListProvider.AddAction(actLCS);

			actLblMove = new Action();
			actLblMove.Name = "Move";
			actLblMove.LRSable = false;
			// The label text comes from a localized resource lookup, and LRSable is turned off so
			// the lookup is not applied again.
			actLblMove.Text = LRS.Instance["Studio", "Transform", "#Transform"];
			_ActionListProvider.AddAction(actLblMove);

			actMoveTxt = new Action();
			actMoveTxt.Name = "MoveTxt";
			// Starts at zero. ConvertLengthVal rewrites this text in unit format each time a Move
			// button reads it.
			actMoveTxt.Text = "0";
			actMoveTxt.LRSable = false;
			_ActionListProvider.AddAction(actMoveTxt);

			actBtnMoveX = new Action();
			actBtnMoveX.Name = "MoveX";
			actBtnMoveX.Text = "MoveX";
			// With the text "10", Move X applies the offset (10, 0, 0) to every selected item,
			// turned into the first item's frame when local coordinates are on.
			actBtnMoveX.Execute += (s, e) => { 
				DoTransformSelectedOccurrences(new Vector3(ConvertLengthVal(actMoveTxt), 0, 0));
			};
			_ActionListProvider.AddAction(actBtnMoveX);

			actBtnMoveY = new Action();
			actBtnMoveY.Name = "MoveY";
			actBtnMoveY.Text = "MoveY";
			actBtnMoveY.Execute += (s, e) => {
				DoTransformSelectedOccurrences(new Vector3(0, ConvertLengthVal(actMoveTxt), 0));
			};
			_ActionListProvider.AddAction(actBtnMoveY);

			actBtnMoveZ = new Action();
			actBtnMoveZ.Name = "MoveZ";
			actBtnMoveZ.Text = "MoveZ";
			actBtnMoveZ.Execute += (s, e) => {
				DoTransformSelectedOccurrences(new Vector3(0, 0, ConvertLengthVal(actMoveTxt)));
			};
			_ActionListProvider.AddAction(actBtnMoveZ);

			actLblRotate = new Action();
			actLblRotate.Name = "TransRotate";
			actLblRotate.Text = "Rotation";
			_ActionListProvider.AddAction(actLblRotate);

			actRotate = new Action();
			actRotate.Name = "Rotation";
			actRotate.Text = "";
			actMoveTxt.LRSable = false;
			// Executing the text box action only re-parses and re-formats the angle text.
			actRotate.Execute += actRotate_Execute;
			_ActionListProvider.AddAction(actRotate);

			actBtnRotateX = new Action();
			actBtnRotateX.Name = "actBtnRotateX";
			actBtnRotateX.Text = "RotateX";
			actBtnRotateX.Execute += (s, e) =>
			{
				// Builds a rotation about the selection origin around one axis, applies it, then
				// moves the manipulator to the new placement.
				DoRotateSelectedOccuerrences(GetWorkspaceRotateMatrix(ConvertAngleVal(actRotate), 0, 0));
				UpdateManipulator();
			};
			_ActionListProvider.AddAction(actBtnRotateX);
			actBtnRotateY = new Action();
			actBtnRotateY.Name = "actBtnRotateY";
			actBtnRotateY.Text = "Rotate Y";
			actBtnRotateY.Execute += (s, e) =>
			{
				DoRotateSelectedOccuerrences(GetWorkspaceRotateMatrix(0, ConvertAngleVal(actRotate), 0));
				UpdateManipulator();
			};
			_ActionListProvider.AddAction(actBtnRotateY);
			actBtnRotateZ = new Action();
			actBtnRotateZ.Name = "actBtnRotateZ";
			actBtnRotateZ.Text = "Rotate Z";
			actBtnRotateZ.Execute += (s, e) =>
			{
				DoRotateSelectedOccuerrences(GetWorkspaceRotateMatrix(0, 0, ConvertAngleVal(actRotate)));
				UpdateManipulator();
			};
			_ActionListProvider.AddAction(actBtnRotateZ);
			// Base setup runs after all of this command's actions exist.
			base.SetUpActions();
		}


		/// <summary>
		/// Method that creates the list of actions
		/// to be displayed in the options panel.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			// The translate and rotate controls share one group name, so both appear under the
			// same heading.
			const string gbTranslate = "Translation";
			const string gbTransRot = gbTranslate;
			List<ActionControlBase> actionControlList = base.CreateExposedActionList();
			// Scale gets no coordinate-system choice. For the other types the GCS radio starts
			// checked, matching the operator's default of global coordinates.
			if (_transformType != TransformType.Scale)
			{
				actionControlList.Add(new ActionControlRadio(actGCS, "Coordinate_system", "GCS", true));
				actionControlList.Add(new ActionControlRadio(actLCS, "Coordinate_system", "LCS"));
			}
			if (_transformType == TransformType.Translation)
			{
				actionControlList.Add(new ActionControlLabel(actLblMove, gbTranslate, "lblMove"));
				actionControlList.Add(new ActionControlTextBox(actMoveTxt, gbTranslate, "txtMove"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnMoveZ, gbTranslate, "Move Z"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnMoveY, gbTranslate, "Move Y"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnMoveX, gbTranslate, "Move X"));
				// Called only to normalize the initial text into unit format. The returned value
				// is ignored.
				ConvertLengthVal(actMoveTxt);
			}
			if (_transformType == TransformType.Rotation)
			{				
				actionControlList.Add(new ActionControlLabel(actLblRotate, gbTransRot, "LblRot"));
				actionControlList.Add(new ActionControlTextBox(actRotate, gbTransRot, "RelRotate"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnRotateZ, gbTransRot, "actBtnRotateZ"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnRotateY, gbTransRot, "actBtnRotateY"));
				actionControlList.Add(new ActionControl_OK_Button(actBtnRotateX, gbTransRot, "actBtnRotateX"));
				// Normalizes the initial angle text the same way.
				actRotate_Execute(null, EventArgs.Empty);
			}
			return actionControlList;
		}

		protected override void AfterExposedMainActionsCreated()
		{
			base.AfterExposedMainActionsCreated();
			// Adds the abort button after the base main actions, in the "aFin" group.
			_ExposedMainActions.Add(new ActionControl_OK_Button(actAbort, "aFin", "abort"));
		}
		
		#region Eventos
		#region Actions

		/// <summary>
		/// Parses the angle text and writes it back in unit format. The value is not applied here.
		/// </summary>
		private void actRotate_Execute(object sender, EventArgs e)
		{
			ConvertAngleVal(actRotate);
		}

		/// <summary>
		/// These three operator handlers map the operator's events onto the Begin, Transforming and
		/// End phases.
		/// </summary>
		private void Cmd3DTransform_ObjectBeginTransform(object sender, OpPropChangeEventArgs<Vector3> e)
		{
			HandleTransformation(sender, e, TransformStatus.Begin);
		}

		private void Cmd3DTransform_ObjectTransform(object sender, OpPropChangeEventArgs<Vector3> e)
		{
			HandleTransformation(sender, e, TransformStatus.Transforming);
		}

		private void _opTransform_ObjectTransformed(object sender, OpPropChangeEventArgs<Vector3> e)
		{
			HandleTransformation(sender, e, TransformStatus.End);
		}

		private void _invoker_AfterCmdUndo(object sender, CommandStatusChanges e)
		{
			UpdateManipulator();
		}

		private void _invoker_AfterCmdRedo(object sender, CommandStatusChanges e)
		{
			UpdateManipulator();
		}

		private void actAbort_Execute(object sender, EventArgs e)
		{
			Break();
		}

		private void actGCS_Execute(object sender, EventArgs e)
		{
			// Switches the operator to global axes and redraws.
			LocalCoordinates = false;
		}

		private void actLCS_Execute(object sender, EventArgs e)
		{
			LocalCoordinates = true;
		}

		private void SelectSet_SelectionChanged(object sender, EventArgs e)
		{
			// Keeps the operator's target list in step with the filtered selection.
			if (_OpWorker != null)
				((Op3DBaseTransform)_OpWorker).SelectedObjects = GetSelectedItems().ToList();
		}

		private void Cmd3DTransform_SettingsChanged(object sender, EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Applies the same offset to every selected item. In local mode, the offset is turned by
		/// the first item's rotation only. Example: items at (0,0,0) and (5,0,0) with the global
		/// offset (10,0,0) end at (10,0,0) and (15,0,0). Calling Begin then End snapshots relations
		/// and records one undoable command, with no Transforming phase.
		/// </summary>
		private void DoTransformSelectedOccurrences(Vector3 vT)
		{
			var r = GetSelectedItems().EmptyIfNull().WhereNotNull().ToList();
			// With nothing selected, no command is created.
			if (r.Count < 1) return;
			var vF = vT;
			if (LocalCoordinates)
				vF = Matrix4.FromRotation(r[0].Rotation) * vF;
			List<PropChange<ITransformRenderable, Vector3>> cl = new List<PropChange<ITransformRenderable, Vector3>>();
			foreach (ITransformRenderable br in r)
			{
				cl.Add(new PropChange<ITransformRenderable, Vector3>(br, "Translation", br.Translation,
					br.Translation + vF));
			}
			OpPropChangeEventArgs<Vector3> ea = new OpPropChangeEventArgs<Vector3>(cl);
			HandleTransformation(null, ea, TransformStatus.Begin);
			HandleTransformation(null, ea, TransformStatus.End);
			((Op3DBaseTransform)_OpWorker).UpdateManipulator();
		}

		/// <summary>
		/// Composes each selected item's Transform with the given matrix, then runs Begin and End
		/// as a single undoable step.
		/// </summary>
		private void DoRotateSelectedOccuerrences(Matrix4 transform)
		{
			var cl = new List<PropChange<ITransformRenderable, Matrix4Transform>>();
			foreach (var br in GetSelectedItems())
				cl.Add(new PropChange<ITransformRenderable, Matrix4Transform>(br, "Transform", br.Transform,
					br.Transform.TransformBy(transform)));
			OpPropChangeEventArgs<Matrix4Transform> ea = new OpPropChangeEventArgs<Matrix4Transform>(cl);
			HandleTransformation(null, ea, TransformStatus.Begin);
			HandleTransformation(null, ea, TransformStatus.End);
			UpdateManipulator();
		}

		private Matrix4 GetWorkspaceRotateMatrix(float rX, float rY, float rZ)
		{
			// This starting value is always replaced by one of the two branches.
			Matrix4 res = Matrix4.Zero;
			if (LocalCoordinates)
				res = GetWorkspaceRotateMatrixLocal(rX, rY, rZ);
			else
				res = GetWorkspaceRotateMatrixGlobal(rX, rY, rZ);
			return res;
		}

		/// <summary>
		/// Rotates about the point the operator computes as origin. Since matrices multiply column
		/// vectors, as at the offset transform in DoTransformSelectedOccurrences, mZero applies
		/// first. Example: for origin (1,2,3) the origin is moved to zero, rotated, then moved back
		/// to (1,2,3).
		/// </summary>
		private Matrix4 GetWorkspaceRotateMatrixGlobal(float rX, float rY, float rZ)
		{
			var origin = ((Op3DBaseTransform)_OpWorker).ComputeOrigin();
			Matrix4 mZero = Matrix4.FromTranslation(-origin.ToVector3());
			return mZero.Inverse() * Matrix4.FromRotation(new Vector3(rX, rY, rZ)) * mZero;
		}

		/// <summary>
		/// Like the global version, but the rotation is also conjugated by the first item's
		/// rotation, so the angles turn about that item's own axes. It returns Matrix4.Invalid when
		/// nothing is selected.
		/// </summary>
		private Matrix4 GetWorkspaceRotateMatrixLocal(float rX, float rY, float rZ)
		{
			ITransformRenderable br;
			IEnumerable<ITransformRenderable> r = GetSelectedItems();
			var r2 = r.EmptyIfNull().WhereNotNull().ToList();
			if (r2.Count < 1) return Matrix4.Invalid;

			br = r2.First();
			var origin = ((Op3DBaseTransform)_OpWorker).ComputeOrigin();
			var mOrigin = Matrix4.FromTranslation(-origin.ToVector3());
			var mLocalRot = Matrix4.FromRotation(br.Rotation);

			var mWorkAxisInv = mLocalRot.Inverse();
			var mRot = Matrix4.FromRotation(new Vector3(rX, rY, rZ));
			// The product simplifies to T(origin) · R_local · R · R_local⁻¹ · T(-origin), because
			// mWorkAxisInv.Inverse() equals mLocalRot.
			return mOrigin.Inverse() * mWorkAxisInv.Inverse() * mRot * mWorkAxisInv * mOrigin;
		}

		/// <summary>
		/// Parses a length like ConvertLengthVal, but leaves the action text untouched and ignores
		/// the decimal count.
		/// </summary>
		protected float Val2Mt(Action ac)
		{
			float val = 0;
			int nbdec = 0;
			ConvertProp.ParseLength(ac.Text, out val, out nbdec);
			return val;
		}

		/// <summary>
		/// Parses the length text and returns it. The text is rewritten in unit format with the
		/// parsed number of decimals, so the panel shows the value that was used.
		/// </summary>
		protected float ConvertLengthVal(Action ac)
		{
			float val = 0;
			int nbdec = 0;
			ConvertProp.ParseLength(ac.Text, out val, out nbdec);
			ac.Text = ConvertProp.ValueToString(val, UNIT_CLASS.LENGTH, nbdec, Int32.MaxValue, true);
			return val;
		}

		/// <summary>
		/// Same as ConvertLengthVal for angles, except that no decimal count is passed to the
		/// formatter.
		/// </summary>
		protected float ConvertAngleVal(Action ac)
		{
			float val = 0;
			ConvertProp.ParseAngle(ac.Text, out val);
			ac.Text = ConvertProp.ValueToString(val, UNIT_CLASS.ANGLE, null, Int32.MaxValue, true);
			return val;
		}

		/// <summary>
		/// Deferred LINQ: each enumeration re-reads the current selection, drops children whose
		/// ancestor is selected, and keeps only transformable items.
		/// </summary>
		IEnumerable<ITransformRenderable> GetSelectedItems()
		{
#pragma warning disable CA1062 // Null comprobado en FilterParents
			return FilterParents(_graphicsControl.SelectSet).OfType<ITransformRenderable>();
#pragma warning restore CA1062 // Null comprobado en FilterParents
		}

		/// <summary>
		/// Matrix overload used by the Rotate buttons. Each change becomes a ChangedItem whose
		/// final flag is true only at End. Items are grouped per renderable, so relations get each
		/// object's changes together. Relations run before HandleUndo so that their items join the
		/// same multi-command.
		/// </summary>
		private void HandleTransformation(object sender, OpPropChangeEventArgs<Matrix4Transform> e, TransformStatus ts)
		{
			Dictionary<IRenderable, List<ChangedItem>> uniqueRend = new Dictionary<IRenderable, List<ChangedItem>>();
			CmdPropertyChange cmdPCh = new CmdPropertyChange(_graphicsControl, false, false);
			CmdMultiCmdHandler cmdMulti = new CmdMultiCmdHandler(_graphicsControl);
			foreach (PropChange<ITransformRenderable, Matrix4Transform> pch in e.ChangedObjects)
			{
				ChangedItem ci;
				if (ts == TransformStatus.End)
					ci = new ChangedItem(pch.ModifiedObject, pch.PropertyName, pch.OldValue, pch.NewValue, true);
				else
					ci = new ChangedItem(pch.ModifiedObject, pch.PropertyName, pch.OldValue, pch.NewValue, false);
				cmdPCh.AddChangedItem(ci);

				if (uniqueRend.TryGetValue(pch.ModifiedObject, out List<ChangedItem> items) == false)
				{
					items = new List<ChangedItem>();
					uniqueRend.Add(pch.ModifiedObject, items);
				}
				items.Add(ci);
			}
			List<DynamicCommandItem> relActionItems = HandleRelations(ts, uniqueRend);
			HandleUndo(ts, cmdPCh, cmdMulti, relActionItems);
		}

		/// <summary>
		/// Vector3 overload used by the operator events and the Move buttons, with the same steps
		/// as the matrix overload.
		/// </summary>
		private void HandleTransformation(object sender, OpPropChangeEventArgs<Vector3> e, TransformStatus ts)
		{
			Dictionary<IRenderable, List<ChangedItem>> uniqueRend = new Dictionary<IRenderable, List<ChangedItem>>();
			CmdPropertyChange cmdPCh = new CmdPropertyChange(_graphicsControl, false, false);
			CmdMultiCmdHandler cmdMulti = new CmdMultiCmdHandler(_graphicsControl);
			foreach (PropChange<ITransformRenderable, Vector3> pch in e.ChangedObjects)
			{
				ChangedItem ci;
				if (ts == TransformStatus.End)
					ci = new ChangedItem(pch.ModifiedObject, pch.PropertyName, pch.OldValue, pch.NewValue, true);
				else
					ci = new ChangedItem(pch.ModifiedObject, pch.PropertyName, pch.OldValue, pch.NewValue, false);
				cmdPCh.AddChangedItem(ci);

				if (uniqueRend.TryGetValue(pch.ModifiedObject, out List<ChangedItem> items) == false)
				{
					items = new List<ChangedItem>();
					uniqueRend.Add(pch.ModifiedObject, items);
				}
				items.Add(ci);
			}
			List<DynamicCommandItem> relActionItems = HandleRelations(ts, uniqueRend);
			HandleUndo(ts, cmdPCh, cmdMulti, relActionItems);
		}

		/// <summary>
		/// At Begin, the two prepared commands are neither executed nor registered. While
		/// transforming, they execute and are disposed, so no undo entry is left. At End, the
		/// invoker executes them, which makes the whole change undoable under a description such as
		/// "Translation".
		/// </summary>
		private void HandleUndo(TransformStatus ts, CmdPropertyChange cmdPCh, CmdMultiCmdHandler cmdMulti, List<DynamicCommandItem> relActionItems)
		{
			if (ts != TransformStatus.Begin)
			{
				cmdPCh.UndoDescription = _transformType.ToString();
				cmdMulti.AddCommand(cmdPCh);
				cmdMulti.CreateCommandsFromRelActionItem(relActionItems);
				if (ts == TransformStatus.End)
					_invoker.ExecuteCommand(cmdMulti);
				else if (ts == TransformStatus.Transforming)
				{
					cmdMulti.Execute();
					cmdMulti.Dispose();
				}
			}
		}

		/// <summary>
		/// At Begin, it only snapshots related objects and returns an empty list. At Transforming
		/// and End, it collects the dynamic items for related objects, passing true as the final
		/// flag only at End.
		/// </summary>
		private List<DynamicCommandItem> HandleRelations(TransformStatus ts, Dictionary<IRenderable, List<ChangedItem>> uniqueRend)
		{
			List<DynamicCommandItem> relActionItems = new List<DynamicCommandItem>();
			foreach (IRenderable br in uniqueRend.Keys)
			{
				if (ts == TransformStatus.End)
					relActionItems.AddRange(_graphicsControl.SceneManager.Relations.InvokeRelatedObjects(br, br.ID,
						RelationAction.Transform, uniqueRend[br], true));
				else if (ts == TransformStatus.Transforming)
					relActionItems.AddRange(_graphicsControl.SceneManager.Relations.InvokeRelatedObjects(br, br.ID,
						RelationAction.Transform, uniqueRend[br], false));
				else if (ts == TransformStatus.Begin)
					_graphicsControl.SceneManager.Relations.CreateInternalSnaphotInObjects(br, br.ID, RelationAction.Transform, uniqueRend[br]);
			}
			return relActionItems;
		}

		#endregion Eventos

		/// <summary>
		/// Clears references held by this command before base disposal.
		/// </summary>
		public override void Dispose()
		{
			_propertyGrid = null;
			actAbort = null;
			actLCS = null;
			base.Dispose();
		}

		#region Renderables filtering
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validar argumentos de métodos públicos")]
		private IEnumerable<IRenderable> FilterParents(SelectionSet renderables)
		{
			// Drops items whose ancestor is also selected, then maps each item to its top
			// renderable. Distinct removes repeats when two children map to the same parent.
			// Example: if group A and its child B are selected, only A is kept.
			return renderables
				.Where(br => !HasParentInList(br, renderables))
				.Select(r => GetTopRenderable(r, _graphicsControl))
				.Distinct();
		}

		/// <summary>
		/// Annotations, CSArrow and CSWedge are returned unchanged. Items directly under the scene,
		/// under the environment objects or with no parent are also kept. Otherwise the method
		/// climbs to the parent when local transforms are off or the item transfers its selection.
		/// Example: when scaling, a child of group G under the scene resolves to G.
		/// </summary>
		protected IRenderable GetTopRenderable(IRenderable br, IGraphicsControl ctr)
		{
			if (br is R3DAnnotation || br is CSArrow || br is CSWedge)
				return br;
			if (br.Parent == ctr.Scene || br.Parent == ctr.EnvironmentObjects
				|| br.Parent == null)
				return br;
			else if (!_allowLocalTransform || br.TransferSelection)
				return GetTopRenderable(br.Parent, ctr);
			else
				return br;
		}
		
		/// <summary>
		/// Compares selected items by ID against a lookup of all of rend's ancestor IDs.
		/// </summary>
		private bool HasParentInList(IRenderable rend, SelectionSet renderables)
		{
			var parents = GetParents(rend).ToLookup(rID => rID);
			return
				renderables.Any(
					r =>
						parents.Contains(r.ID));
		}

		/// <summary>
		/// Lazily yields ancestor IDs, from the direct parent up to the root.
		/// </summary>
		private IEnumerable<string> GetParents(IRenderable br)
		{
#pragma warning disable CA1062 // Corregir nulos de argumentos validados en Filtro de Parent
			while (br.Parent != null)
			{
				yield return br.Parent.ID;
				br = br.Parent;
			}
#pragma warning restore CA1062 // Corregir nulos de argumentos validados en Filtro de Parent
		}
		private void UpdateManipulator()
		{
			// Calls the operator only when ObjectIs reports an Op3DBaseTransform.
			if (Harness.Core.Utils.Utils.ObjectIs<Op3DBaseTransform>(_OpWorker))
			{
				((Op3DBaseTransform)_OpWorker).UpdateManipulator();
			}
		}

		#endregion
	}
}
