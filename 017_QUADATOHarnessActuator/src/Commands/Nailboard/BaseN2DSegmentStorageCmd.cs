/*
 * Base point command for a FlexNailboard that runs an optional CmdOccMultiCmdHandler inside its
 * own Execute and then finishes at once. The handler is supplied through SetMultiCmd.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DSegmentStorageCmd : BasePointCommand
    {
        protected FlexNailboard _nailboard;
        protected CmdOccMultiCmdHandler _multiCmd;
        /// <summary>
        /// Held for subclasses.
        /// </summary>
        protected List<OccNControlPath> _occNearPaths;
        protected List<OccBaseNailWorkBunch> _occNearParts;

        public BaseN2DSegmentStorageCmd(FlexNailboard nailboard)
        {
            _nailboard = nailboard;
        }

        public override void Execute()
        {
            base.Execute();

            // With no multi-command set, Execute only runs the base steps and finishes.
            if (_multiCmd != null)
            {
                _multiCmd.Execute();
            }

            // Finish is called right after the multi-command, so the command does not stay active.
            base.Finish();
        }

        public override object Clone()
        {
            return null;
        }

        public void SetMultiCmd(CmdOccMultiCmdHandler multiCmd)
        {
            _multiCmd = multiCmd;
        }
    }
}
