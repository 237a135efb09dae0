/*
 * Scales cable-drawing occurrences as the counterpart of the rotation command, without extra
 * actions. It reports Scale as its relation action and supplies an OpC2DScale operator and a
 * ManScaleCmdBar. On Execute it gives the operator the 2D control's scale manipulator and shows
 * the actions. The same casts apply, so the control must implement IGraphicsControl2D.
 */
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
	public class CmdC2DScale : CmdC2DBaseTransform
	{
		protected override RelationAction RelAction
		{
			get
			{
				return RelationAction.Scale;
			}
		}

		public CmdC2DScale(FlexCableDrawing drawing, IPropertyReflectionEditor propertyEditor)
								: base(drawing, propertyEditor)
		{
			_Name = "Scale_Manipulator";
		}

		public override void Execute()
		{
			base.Execute();
			((OpC2DScale)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Scale2DManipulator;
			DoShowActions();
		}

		protected override Op2DBaseTransform GetTransformOperator()
		{
			return new OpC2DScale(_cableDrawing, ValidateOcc, _propEditor);
		}

		protected override ManTransformCmdBar GetManCmdBarControl()
		{
			return new ManScaleCmdBar();
		}

		/// <summary>
		/// Passed to the operator as its filter, so occurrences with Scale disabled are not scaled.
		/// </summary>
		protected override bool ValidateOcc(BaseOccurrence occ)
		{
			return !occ.DisabledActions.HasFlag(OccurrenceActionType.Scale);
		}

		/// <summary>
		/// Produces a fresh command over the same drawing and property editor.
		/// </summary>
		public override object Clone()
		{
			return new CmdC2DScale(_cableDrawing, _propEditor);
		}
	}
}
