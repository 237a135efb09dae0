/*
 * A disposable input source that can be attached and detached, and that raises ValueConfirmed with
 * the operator and its Input.
 */
using System;
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IUserInputOperator : IDisposable
    {
        void Attach();

        void Detach();

        event UserInput ValueConfirmed;
    }
}
