using System;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command to close a project
    /// </summary>
    public class CmdCloseProject : BaseProjectCmd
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
                    // Closing is left to the OnCloseProject handlers, which may refuse; success is
                    // judged only by whether CurrentProject became null.
                    EventProvider.Instance.Invoke(NamedEvents.Project_Close, this);

                    // Terminate command execution if the project could not be closed
                    if (FlexProject.CurrentProject != null)
                    {
                        Log.WriteVerbose("{0} failed: {1}", this, "Project could not be closed.");
                        Break();
                        return;
                    }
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
            return new CmdCloseProject();
        }
    }
}
