/*
 * A control that hands out its current input as an untyped object.
 */
namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IInputActionControl
    {
        object GetInputData();
    }
}
