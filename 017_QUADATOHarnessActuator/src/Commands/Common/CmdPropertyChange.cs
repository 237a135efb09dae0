/*
 * Property-change command that applies its recorded new values when executed; forced rendering and
 * relation handling are turned on only when a graphics control is given.
 */
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	/// Command - Property Change
	/// </summary>
	public class CmdPropertyChange : CmdPropertyStorage
	{
		#region Public Constructors
		public CmdPropertyChange(IGraphicsControl GraphicsControl = null, bool forceRender = false, bool handleRels = false)
			: base(GraphicsControl, GraphicsControl != null && forceRender)
		{
			_handleRelations = (GraphicsControl != null) && handleRels;
		}
		#endregion

		#region Protected Methods

		protected override void DoExecute()
		{
			Redo();
		}

		#endregion
	}
}
