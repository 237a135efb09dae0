/*
 * Reports an occurrence of type OccLatentWire as a resolvable latent-wire task. The check is only
 * a type test, so the task stays actual for as long as that occurrence is registered. Execute
 * resolves the task by running the latent-wire activation command through the command invoker. It
 * then blocks, while still pumping window messages, until the invoker signals that a command has
 * finished.
 */
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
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
    class CableLatentWiresTask : OccTaskInfo
    {
           public CableLatentWiresTask(BaseOccurrence bo) : base(bo, Singleton<LRS>.Instance["Project", "task_latentwires", "Not connected wire found int the cable"])
           {
               Type = Core.Tasks.TASK_TYPE.LATENT_WIRE;
               IsResolvable = true;
           }

           public override bool IsActual()
           {
               if (!IsOccRegistered())
               {
                   return false;
               }
               Entity = Occurrence.Name;
               return TestLatentWire(Occurrence, GetOrganizer());
           }

           /// <summary>
           /// The organizer argument is not consulted; the result depends only on the occurrence's
           /// runtime type.
           /// </summary>
           internal static bool TestLatentWire(BaseOccurrence bo, FlexBaseOrganizer org)
           {
               return bo is OccLatentWire;
           }

           public override bool Execute(CommandInvoker ci)
           {
               // Re-checks IsActual so that a task which has gone stale since it was listed does
               // not run the command.
               if (!(Occurrence is null) && IsActual())
               {
                   bool finished = false;
                   CmdD3DLatentWireActivate cmd;
                   cmd = new CmdD3DLatentWireActivate(GetOrganizer() as QUADATO.Harness.ProjectCore.FlexDesigner, Occurrence as OccLatentWire);
                   // The flag is set from the CommandFinished event. The loop below polls it every
                   // 50 ms and calls DoEvents so the UI keeps processing messages while the
                   // command runs.
                   ci.CommandFinished += (a, b) => { finished = true; };
                   ci.ExecuteCommand(cmd);
                   while (!finished)
                   {
                       Thread.Sleep(50);
                       Application.DoEvents();
                   }
               }

               // Returns true even when no command was run.
               return true;
           }
    }
}
