/*
 * Serves input to commands, with each call keyed by a Guid request token. A command requests input
 * for a DataRequest, can suspend, awake or cancel its requests, and receives results through the
 * InputAcquired event with itself as requestor. Recorded Inputs can be loaded, appended, prepended
 * or cleared for each token, and IsInputPrepared asks whether input for a request is ready.
 */
using System;
using System.Collections.Generic;




using QUADATO.Harness.Core.Commands.Recordable.Events;

namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface IUserInputProvider
    {
        event UserInputAcquired InputAcquired;

        void RequestInput(DataRequest req, Guid requestToken);

        void SuspedRequests(Guid requestToken);

        void AwakeRequests(Guid requestToken);

        void CancelRequests(Guid token);

        void LoadInputs(Guid requestToken, IEnumerable<Recorder.Serializer.Input> inputs);
        
        void AppendInputs(Guid requestToken, IEnumerable<Recorder.Serializer.Input> inputs);
        
        void PrependInputs(Guid requestToken, IEnumerable<Recorder.Serializer.Input> inputs);

        void ClearInputs(Guid requestToken);

        bool IsInputPrepared(DataRequest req, Guid requestToken);


    }
}
