using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Represents a task that obtains and stores information regarding single <see cref="OccTerminal"/> (within designer doc) due to
    /// the terminal being attached to same pin as at least one other terminal. Normally, such a terminal shall be invisible.
    /// </summary>
    internal class TaskRedundantTerminalOnPin : TaskRedundantObjectOnPinBase
    {
        /// <summary>
        /// Static message shared by all terminal tasks, resolved once when the type is first used.
        /// </summary>
        private static string _lrs = Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_redundantTerminalOnPin", "task_redundantTerminalOnPin"];
        
        /// <summary>
        /// Construct task on given occurrence.
        /// </summary>
        /// <param name="occurrence">The terminal.</param>
        /// <param name="occPin">The parent pin to check terminal redundancy on.</param>
        public TaskRedundantTerminalOnPin(BaseOccurrence occurrence, IOccPin occPin) : base(occurrence, occPin, _lrs)
        {

        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>New instance filled with same values.</returns>
        protected override TaskInfo Clone_CreateInstance()
        {
            // Cloning looks up the pin again by ID, and fails in the base constructor if the pin
            // no longer exists.
            return new TaskRedundantTerminalOnPin(Occurrence, GetPin());
        }
    }
}
