/*
 * Handler an input operator raises with itself and the Input it produced; IUserInputOperator's
 * ValueConfirmed uses it.
 */
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable.Events
{
    public delegate void UserInput(IUserInputOperator opInput, Input userInput);
}
