/*
 * Rotates cable-drawing occurrences. It supplies the rotation operator and command bar through
 * base-class hooks, and adds a label, an angle text box and a Go button to the exposed actions.
 * Execute gives the operator the 2D control's rotation manipulator and shows the actions. Editing
 * the text box reformats the angle, and Go parses it, applies the rotation and finishes the
 * transformation.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
	public class CmdC2DRotate : CmdC2DBaseTransform
	{
		protected override RelationAction RelAction
		{
			get
			{
				return RelationAction.Rotation;
			}
		}

		Action actLblRotate;
		Action actRotate;

		protected Action actOK;

		public CmdC2DRotate(FlexCableDrawing cableDrawing, IPropertyReflectionEditor propertyEditor) : base(cableDrawing, propertyEditor)
		{
			_Name = "Rotation_Manipulator";
		}

		/// <summary>
		/// Running the text handler here means the box starts with a formatted value instead of the
		/// empty text set in SetUpActions.
		/// </summary>
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			List<ActionControlBase> list = base.CreateExposedActionList();
			list.Add(new ActionControlLabel(actLblRotate, "cgRotation", "LblRot"));
			list.Add(new ActionControlTextBox(actRotate, "cgRotation", "Rot"));
			list.Add(new ActionControl_OK_Button(actOK, "cgRotation", "OK"));
			actRotate_Execute(null, EventArgs.Empty);
			return list;
		}

		/// <summary>
		/// Base actions are registered first, then this command's own.
		/// </summary>
		protected override void SetUpActions()
		{
			base.SetUpActions();

			actLblRotate = new Action();
			actLblRotate.Name = "TransRotate";
			actLblRotate.Text = LRS.Instance["Studio", "Rotation", "#Rotation"];
			_ActionListProvider.AddAction(actLblRotate);

			actRotate = new Action();
			actRotate.Name = "Rotation";
			actRotate.Text = "";
			actRotate.Execute += new EventHandler(actRotate_Execute);
			_ActionListProvider.AddAction(actRotate);

			actOK = new Action();
			actOK.Name = "EnterVals";
			actOK.Text = "Go";
			actOK.Execute += new EventHandler(actOK_Execute);
			_ActionListProvider.AddAction(actOK);
		}

		public override void Execute()
		{
			// The casts need _OpWorker to be the OpC2DRotate from GetTransformOperator and the
			// control to implement IGraphicsControl2D. Otherwise they throw InvalidCastException.
			base.Execute();
			((OpC2DRotate)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Rotation2DManipulator;
			DoShowActions();
		}

		protected override Op2DBaseTransform GetTransformOperator()
		{
			return new OpC2DRotate(_cableDrawing, ValidateOcc, _propEditor);
		}

		protected override ManTransformCmdBar GetManCmdBarControl()
		{
			return new ManRotateCmdBar();
		}

		/// <summary>
		/// Passed to the operator as its filter, so occurrences with Rotate disabled are not
		/// rotated.
		/// </summary>
		protected override bool ValidateOcc(BaseOccurrence occ)
		{
			return !occ.DisabledActions.HasFlag(OccurrenceActionType.Rotate);
		}

		/// <summary>
		/// Produces a fresh command over the same drawing and editor, without the current angle
		/// text.
		/// </summary>
		public override object Clone()
		{
			return new CmdC2DRotate(_cableDrawing, _propEditor);
		}

		void actRotate_Execute(object sender, EventArgs e)
		{
			ConvertVal(actRotate);
		}

		/// <summary>
		/// The text is parsed again on each click, so a typed value that was never confirmed is
		/// still applied.
		/// </summary>
		void actOK_Execute(object sender, EventArgs e)
		{
			var angle = ConvertVal(actRotate);
			((OpC2DRotate)_OpWorker).PerformRotationTransformation(angle);
			((OpC2DRotate)_OpWorker).FinishTransformation();
		}

		/// <summary>
		/// The box is rewritten with the parsed angle in angle-unit format, so it shows exactly the
		/// value Go will apply. The parse result is not checked.
		/// </summary>
		protected float ConvertVal(Action ac)
		{
			float angle = 0;
			ConvertProp.ParseAngle(ac.Text, out angle);
			ac.Text = ConvertProp.ValueToString(angle, Harness.Common.UNIT_CLASS.ANGLE);
			return angle;
		}
	}
}
