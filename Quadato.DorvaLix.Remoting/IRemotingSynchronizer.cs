using Quadato.DorvaLix.BaseRemoting;

namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// The host's side of the remote server: carries out a request, in step with the host's own work as the
    /// synchronization mode says, and fills the answer.
    /// </summary>
    public interface IRemotingSynchronizer
    {
        kResponse Execute(RemotingCallingContext pDataIn, ref RemotingCallingContext pDataOut);

        void SetSynchronizationMode(SynchronizationMode nMode);

        /// <summary>
        /// Mode for the next request only.
        /// </summary>
        void SetTemporarySynchronizationMode(SynchronizationMode nMode);

        void GetSynchronizationMode(ref _SynchronizationMode nMode);
    }
}
