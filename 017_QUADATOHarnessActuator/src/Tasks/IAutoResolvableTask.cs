using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Tasks
{
    /// <summary>
    /// Interface to be implemented by API tasks that can be AutoResolved.
    /// </summary>
    public interface IAutoResolvableTask
    {
        /// <summary>
        /// Performs the Auto Resolve Operation on the task.
        /// </summary>
        /// <param name="invoker">The current command invoker.</param>
        /// <returns>True if the task was resolved; false if there was an error or AutoResolving was canceled.</returns>
        bool AutoResolve(CommandInvoker invoker);
    }
}
