using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Represents a task that obtains and stores information regarding single <see cref="OccSeal"/> (within designer doc) due to
    /// the seal being attached to same pin as at least one other seal.
    /// </summary>
    internal class TaskRedundantSealOnPin : TaskRedundantObjectOnPinBase
    {
        /// <summary>
        /// Construct task on given occurrence.
        /// </summary>
        /// <param name="occurrence">The seal.</param>
        /// <param name="pin">The parent pin to check seal redundancy on.</param>
        public TaskRedundantSealOnPin(BaseOccurrence occurrence, IOccPin pin) : base(occurrence, pin, _lrs)
        {
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>New instance filled with same values.</returns>
        protected override TaskInfo Clone_CreateInstance()
        {
            // Cloning looks up the pin again by ID. If the pin is gone, GetPin returns null and
            // the base constructor's read of its ID would fail.
            return new TaskRedundantSealOnPin(Occurrence, GetPin());
        }

        /// <summary>
        /// Static text shared by all seal tasks. It is resolved once per type, before the
        /// constructor first passes it to the base.
        /// </summary>
        private static string _lrs = Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_excessseal", "task_excessseal"];
    }
}
