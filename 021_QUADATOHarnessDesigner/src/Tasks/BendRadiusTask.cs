/*
 * Flags a control path occurrence as a bend task while its HasBendOver flag is set. IsActual
 * re-checks the registered occurrence on every call and refreshes the shown entity name as a side
 * effect. Double-clicking the task fits the current view to the path's highlight cylinders.
 */
using System.Linq;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Tasks
{
    class BendRadiusTask : OccTaskInfo
    {
        public BendRadiusTask()
        {
        }

        /// <summary>
        /// The message text comes from the static _lrs lookup, which C# initializes before this
        /// constructor runs.
        /// </summary>
        public BendRadiusTask(OccControlPath wire) : base(wire, _lrs)
        {
            Type = Core.Tasks.TASK_TYPE.BEND;
        }

        /// <summary>
        /// Returns false for an unregistered or non-path occurrence; otherwise it mirrors
        /// HasBendOver and updates Entity.
        /// </summary>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }

            if (Occurrence is OccControlPath instance)
            {
                Entity = instance.Name;
                return instance.HasBendOver;
            }

            return false;

        }

        public override void OnDoubleClick(CommandInvoker ci)
        {
            // With nothing highlighted there is nothing to fit, so the view is left unchanged.
            if (!(Occurrence is OccControlPath wire) || wire.HighlightCylinders.IsEmpty())
            {
                return;
            }

            GetOrganizer().CurrentView.Fit(wire.HighlightCylinders.Cast<IRenderable>().ToList());
        }

          /// <summary>
          /// Localized task text, read once for the type and shared by every instance.
          /// </summary>
          private static string _lrs = Singleton<LRS>.Instance["Project", "task_bendradius", "task_bendradius"]; 
    }
}
