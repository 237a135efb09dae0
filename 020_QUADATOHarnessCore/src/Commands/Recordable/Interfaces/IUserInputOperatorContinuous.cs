/*
 * An input operator that, besides ValueConfirmed, raises a second ContinuousValue event with the
 * same UserInput signature.
 */
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;




namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IUserInputOperatorContinuous : IUserInputOperator
    {
        event UserInput ContinuousValue;

    }
}
