/*
 * Exposes whether the application form has finished initializing and which CommandInvoker it
 * holds.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
namespace QUADATO.Harness.Core.Controls
{
    public interface IAppForm
    {
        bool IsFullyInitialized { get; }

        CommandInvoker AppCommandInvoker { get; }

    }
}
