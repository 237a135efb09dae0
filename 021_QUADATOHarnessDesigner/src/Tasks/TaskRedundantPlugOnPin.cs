using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Represents a task that obtains and stores information regarding single <see cref="OccPlug"/> (within Designer doc) due to
    /// the plug being attached to same pin as at least one other plug.
    /// </summary>
    internal class TaskRedundantPlugOnPin : TaskRedundantObjectOnPinBase
    {
        /// <summary>
        /// Resolved once per type when first used, so a later change of the LRS language is not
        /// picked up by this text.
        /// </summary>
        private static string _lrs = Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_excessplug", "task_excessplug"];
        
        /// <summary>
        /// Construct task on given occurrence.
        /// </summary>
        /// <param name="occurrence">The plug occurrence.</param>
        /// <param name="occPin">The parent pin to check plug redundancy on.</param>
        public TaskRedundantPlugOnPin(BaseOccurrence occurrence, IOccPin occPin) : base(occurrence, occPin, _lrs)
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
            return new TaskRedundantPlugOnPin(Occurrence, GetPin());            
        }
    }
}
