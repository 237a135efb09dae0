/*
 * Position input that converts the mouse's world location into an Input through the base class's
 * conversion. In drag and drop mode it marks mouse moves as handled without passing them to the
 * base move handling.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using Input = QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer.Input;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
	/// <summary>
	/// Point selector that returns 3D world coordinates.
	/// </summary>
	public class OpInputPoint3 : OpInputPositionBase
	{
		#region Construction

		public OpInputPoint3(ICommand requestor,
			IGraphicsControl grControl, bool sendMouseMove, bool cliptoXY = false)
			: base(requestor, grControl, sendMouseMove, cliptoXY)
		{ }

		#endregion

		/// <summary>
		/// While true, mouse moves produce no input from this operator.
		/// </summary>
		public bool DragAndDropMode { get; set; } = false;

		#region Overrides

		protected override Input GetMouseInput(FMouseEventArgs e)
		{
			return ConvertInput(GetMouseWorldLoc(e));
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs e)
		{
			// Returning OK reports the move as handled while skipping the base processing.
			if (DragAndDropMode)
				return EventResult.OK;

			return base.On_MouseMove(sender, e);
		}
		#endregion
	}
}
