/*
 * Runs a one-off bend radius check over a nailboard. Execute calls the static
 * CheckBendRadiusHilight and then Break, and Undo, Redo and Clone do nothing. The check walks the
 * nailboard's control path occurrences. For each one that is an OccNChannel, it sets
 * ForceBendRCheck, marks the channel for update, refreshes its 2D renderable and clears the flag
 * again. The view is rendered once at the end.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DBendRadiusCheck : BasePointCommand
    {
        private FlexNailboard _nailboard;

        public CmdN2DBendRadiusCheck(FlexNailboard nailboard) : base(nailboard.CurrentView,null)
        {
            _repeatable = false;
            _nailboard = nailboard;
        }

        public override void Execute()
        {
            base.Execute();
            CheckBendRadiusHilight(_nailboard);
            Break();
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }

        public override object Clone()
        {
            return null;
        }

        public static void CheckBendRadiusHilight(FlexNailboard _nailboard)
        {
            _nailboard.CurrentView.Cursor = Cursors.WaitCursor;
            foreach (var channel in _nailboard.GetOrganizerOccurrencesIs<OccNControlPath, OccNControlPath>())
            {
                if (channel is OccNChannel)
                {
                    channel.ForceBendRCheck = true;
                    channel.SetUpdate();
                    // Update Renderable and Bounds
                    channel.Update2DRenderable();
                    // The flag is cleared right after the refresh, so the forced check applies
                    // only to this renderable update and not to later ones.
                    channel.ForceBendRCheck = false;
                }
            }
            _nailboard.CurrentView.Render();
            _nailboard.CurrentView.Cursor = Cursors.Default;
        }
    }
}
