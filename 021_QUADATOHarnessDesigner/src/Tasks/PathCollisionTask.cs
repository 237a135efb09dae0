/*
 * Reports a collision found on a path occurrence as a task that cannot be resolved. The task's
 * identity comes from the path and the collision points. Double-clicking it passes the stored
 * intersection and highlight color to a CmdCollisionTask run in the task's organizer.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class PathCollisionTask : OccTaskInfo
    {
        /// <summary>
        /// Read once, when the type is first used, and shared by every instance as the base task
        /// text.
        /// </summary>
        private static string _lrs = Singleton<LRS>.Instance["Project", "task_collision", "task_collision"];
        private Point3ListList _intersection;
        private FlexColor _col;
        [Serialized("id", true)]
        protected string _id;

        #region CTORS

        public PathCollisionTask()
        {
        }

        public PathCollisionTask(BaseOccurrence path, FlexColor hlColor, Point3ListList intersection)
            : base(path, _lrs)
        {
            Type = TASK_TYPE.PATH_COLLISION;

            _col = hlColor;
            _intersection = intersection;
            // Joins the occurrence ID with the hash of the flattened points, so one path can hold
            // several collision tasks that differ by their points.
            _id = Occurrence.ID + intersection.Flatten().GetHashCode();
            IsResolvable = false;
            Resolved = false;
        }

        #endregion CTORS

        /// <summary>
        /// Refreshes Entity with the current name but returns false in every case, so a recheck
        /// never keeps this task actual.
        /// </summary>
        public override bool IsActual()
        {
            if (Occurrence != null)
            {
                Entity = Occurrence.Name;
            }
            return false;
        }

        public override void OnDoubleClick(CommandInvoker ci)
        {
            ci.ExecuteCommand(new CmdCollisionTask(GetOrganizer() as FlexDesigner, _intersection, _col));
        }

        public override string GetHashString()
        {
            return _id;
        }
    }
}
