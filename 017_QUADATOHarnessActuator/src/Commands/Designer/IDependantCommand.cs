// The command side of the dependent import (DependantMultiCmdHandler, DeferredOccGetter): a command that
// takes the occurrences of the commands it depends on and hands on its own once it has finished.
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>A command whose occurrences other import commands depend on.</summary>
    public interface IDependantCommand : IOccDependant
    {
        /// <summary>The command's state; its occurrences count once it is FINISHED_SUCCESSFUL.</summary>
        CommandStatus Status { get; }
    }
}
