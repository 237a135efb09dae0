using System.ServiceModel;

namespace Quadato.MiveVio.EMultiuserMonitor
{
    /// <summary>
    /// The multi-user monitor's service contract: the operations that
    /// WCFMultiUserMonitorService implements. Each client holds a session, through which the
    /// service calls it back on IWCFMultiUserMonitorCallback.
    /// Only the connects wait for an answer (nothing is sent to a client before it is connected);
    /// the rest are one-way, because under Mono a callback that arrives while a client waits for a
    /// reply is taken for that reply.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IWCFMultiUserMonitorCallback))]
    public interface IWCFMultiUserMonitor
    {
        [OperationContract]
        void connectPassiveClient();

        [OperationContract(IsOneWay = true)]
        void disconnectPassiveClient();

        [OperationContract]
        void connectClient();

        [OperationContract(IsOneWay = true)]
        void disconnectClient();

        [OperationContract(IsOneWay = true)]
        void startReceive();

        [OperationContract(IsOneWay = true)]
        void stopReceive();

        [OperationContract(IsOneWay = true)]
        void sendToServer(QuadatoSystemInfo info);

        [OperationContract(IsOneWay = true)]
        void stopServer();

        [OperationContract(IsOneWay = true)]
        void ping();

        [OperationContract(IsOneWay = true)]
        void logMessage(string strMessage);
    }
}
