/*
 * Recordable slave command, recorded as fitScene, that calls Fit on its graphics view when its
 * single empty data request runs and then finishes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	[CommandRecord("fitScene")]
	public class CmdFitSceneR : BaseRecordableCommandGraph
	{
		public CmdFitSceneR()
		{
			this._abortable = false;
			this.IsSlaveCommand = true;
		}

		public CmdFitSceneR(IGraphicsControl view) : base(view)
		{
			this._repeatable = false;
			this._abortable = false;
			this.IsSlaveCommand = true;
		}
		
		protected override IEnumerable<DataRequest> CreateDataRequests()
		{
			yield return new EmptyRequest(this, Fit);
		}
		
		/// <summary>
		/// A missing view is tolerated; the command finishes either way.
		/// </summary>
		private void Fit()
		{
			if (this.View != null)
			{
				this.View.Fit();
			}
			this.Finish();
		}
		
		/// <summary>
		/// The clone uses the same view.
		/// </summary>
		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdFitSceneR(this.View);
		}
	}
}
