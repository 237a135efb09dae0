/*
 * Recreates the active dimensions of one IActiveDimensionable as a single step. Execute asks the
 * path for its updated or newly created dimension occurrences and keeps them. Undo detaches them
 * and removes them from the designer, and Redo adds them back and reattaches their graphics.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Workdesk
{
	public class CmdD3DRenegerateActDimensions : CmdD3DBaseDynamic
	{
		private IActiveDimensionable _path;

		public CmdD3DRenegerateActDimensions(FlexDesigner designer, IActiveDimensionable path) : base(designer)
		{
			_path = path;
			AllowRender = true;
		}

		public override BaseOccurrence Occurrence
		{
			get => _path as BaseOccurrence;
			set => _path = value as IActiveDimensionable;
		}

		public override void Execute()
		{
			base.Execute();
			if (_path == null)
			{
				Break();
				return;
			}
			_occurrences = _path.UpdateCreateActiveDimensions().Cast<BaseOccurrence>().ToList();
			Finish();
		}

		public override void Redo()
		{
			foreach (var occ in _occurrences)
			{
				Designer.AddOccurrence(occ);
				occ.AttachGraphics();
			}
			RenderControl();
			base.Redo();
		}

		public override void Undo()
		{
			foreach (var occ in _occurrences)
			{
				occ.DetachGraphics();
				Designer.RemoveOccurrence(occ);
			}
			RenderControl();
			base.Undo();
		}

		public override void Dispose()
		{
			// Only a command that ends undone has its occurrences outside the designer, so only
			// then does the command dispose of them.
			if (_unDone)
			{
				foreach (var occ in _occurrences)
				{
					occ.Dispose();
				}
			}
			base.Dispose();
		}
	}
}
