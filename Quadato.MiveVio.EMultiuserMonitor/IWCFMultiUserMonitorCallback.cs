using System.ServiceModel;

namespace Quadato.MiveVio.EMultiuserMonitor
{
    /// <summary>
    /// What the service calls on its clients. All calls are one-way (see IWCFMultiUserMonitor);
    /// a client whose channel is gone makes the call throw, which is how the service drops it.
    /// </summary>
    public interface IWCFMultiUserMonitorCallback
    {
        /// <summary>The service's periodic check that the client is still there.</summary>
        [OperationContract(IsOneWay = true)]
        void checkClientStatus();

        /// <summary>Another client's system info (or a status answer this client asked for).</summary>
        [OperationContract(IsOneWay = true)]
        void sendToClient(QuadatoSystemInfo info);

        /// <summary>Asks the client to send its status back through sendToServer.</summary>
        [OperationContract(IsOneWay = true)]
        void getClientStatus();

        /// <summary>Another client has gone; info is its last known system info.</summary>
        [OperationContract(IsOneWay = true)]
        void disconnectClient(QuadatoSystemInfo info);

        /// <summary>The server is stopping.</summary>
        [OperationContract(IsOneWay = true)]
        void disconnectServer();
    }
}
