/*
 * Handler carrying the requesting command and the Input it received; IUserInputProvider's
 * InputAcquired event uses it.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable.Events
{
    public delegate void UserInputAcquired(ICommand requestor, Input userInput);
}
