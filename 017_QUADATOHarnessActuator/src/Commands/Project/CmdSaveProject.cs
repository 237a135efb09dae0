/*
 * Saves the open project by raising the save event and then writing the project. The command ends
 * with Finish on success, and with Break when no project is open or when an exception is thrown.
 */
using System;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command to save a project.
    /// </summary>
    public class CmdSaveProject : BaseProjectCmd
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            try
            {
                if (FlexProject.CurrentProject != null)
                {
                    // The save event is raised before Write, so its handlers run before the
                    // project is written; if a handler throws, Write is skipped.
                    EventProvider.Instance.Invoke(NamedEvents.Project_Save, this);
                    FlexProject.CurrentProject.Write();
                }
                else
                {
                    Log.WriteVerbose("{0} failed: {1}", this, "No project open.");
                    Break();
                    return;
                }

                Finish();
            }
            catch (Exception ex)
            {
                // An exception from the event or from the write is logged and ends the command
                // with Break instead of propagating.
                Log.WriteVerbose("{0} failed: {1}", this, ex.ToString());
                Break();
            }
        }

        /// <summary>
        /// Creates a new command with identical data.
        /// </summary>
        /// <returns>A new command.</returns>
        public override object Clone()
        {
            // The command holds no data of its own, so a fresh instance is a full copy.
            return new CmdSaveProject();
        }
    }
}
