/*
 * Flags a twist that groups fewer than two slaved occurrences as an empty twist. IsActual inverts
 * the static TestTwist check and refreshes the entity name. Execute resolves the task by deleting
 * the twist through a delete command.
 */
using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;


namespace QUADATO.Harness.Designer.Tasks
{
    class EmptyTwistTask : OccTaskInfo
    {
        public EmptyTwistTask(BaseOccurrence bo) : base(bo, Singleton<LRS>.Instance["Project", "task_twistempty", "task_twistempty"])
        {
            Type = Core.Tasks.TASK_TYPE.EMPTY_TWIST;
            IsResolvable = true;
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }
            Entity = Occurrence.Name;
            return !TestTwist(Occurrence, GetOrganizer());
        }

        /// <summary>
        /// Returns true when bo is not a twist, so only twists can fail. Example: a twist with one
        /// slaved wire counts 1, fails, and the task becomes actual; with two slaved wires it
        /// passes.
        /// </summary>
        internal static bool TestTwist(BaseOccurrence bo, FlexBaseOrganizer org)
        {
            if (!(bo is OccTwist twist))
            {
                return true;
            }

            return org.GetSlavedOccs(twist).Count() >= 2;
        }

        public override bool Execute(CommandInvoker ci)
        {
            // If the twist is already gone there is nothing to delete, and the task counts as
            // done.
            if (!IsOccRegistered())
            {
                return true;
            }

            CmdDeleteOcc cmd;
            cmd = new CmdDeleteOcc(GetOrganizer(), Occurrence);
            ci.ExecuteCommand(cmd);
            return true;
        }
    }
}
