using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Signals that a part is in use where a less general part froma a subgroup may be used instead.
    /// For instance,when a general part from Parts_Globals is used but a more spefic part is available in Globals_[46xx] or PartSpec_(whatever)
    /// </summary>
    class TaskRPPartExists : OccTaskInfo
    {
        public TaskRPPartExists(BaseOccurrence occ, FlexBaseOrganizer org)
            : base(occ, LRS.Instance["Project", "task_rppartinuse", "task_rppartinuse"])
        {
            //Is resolvable only if there is a valid replace command we can use
            IsResolvable = StudioCMDFactory.GetRePlaceCommand(occ, org, null, GUIDVer.Empty) != null;
            Type = TASK_TYPE.RP_PART_INUSE;
        }
        
        /// <summary>
        /// Returns the hash code in string format.
        /// </summary>
        public override string GetHashString()
        {
            // Uses only the type and the occurrence id, so an occurrence has at most one task of
            // this kind.
            return Type.ToString() + _occurrenceID;
        }
        
        /// <summary>
        /// Executes the task.
        /// </summary>
        /// <param name="ci">A command invoker to execute the task command.</param>
        /// <returns>true if task execution sucessful, otherwise false.</returns>
        public override bool Execute(CommandInvoker ci)
        {
			//Now has already been corrected
			if (!IsActual())
			{
                return true;
			}

            var rc = StudioCMDFactory.GetRePlaceCommand(Occurrence, GetOrganizer(), null, GUIDVer.Empty);
            if (rc == null)
            {
                return false;
            }

            // Checks that the part can be replaced and lets the user pick the new part.
            rc.ForceCheckIsPartReplacable = true;
            rc.BrowseForPart = true;

            bool commandfinished = false;

            // The handler is added before the command runs so the finished event cannot be missed.
            ci.CommandFinished += (a, b) =>
                {
                    commandfinished = true;
                };
            ci.ExecuteCommand(rc);

            // Blocks until the command finishes while pumping Windows messages, so the part
            // browser stays responsive. The wait has no timeout.
            while (!commandfinished)
            {
                Thread.Sleep(50);
                Application.DoEvents();   
            }

            if (rc.Status == CommandStatus.FINISHED_SUCCESSFUL)
            {
                return true;
            }
            else if (rc.FailMessage != null && rc.FailMessage != string.Empty)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, rc.FailMessage);
            }

            return false;
        }
        
        /// <summary>
        /// Generates an IsActual command and checks if the Task is still valid.
        /// </summary>
        /// <returns>true if valid, false if not.</returns>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }

            // Entity follows the current name. The check stays true for as long as the occurrence
            // is registered.
            Entity = Occurrence.Name;

            return true;
        }
    }
}
