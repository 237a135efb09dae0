using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Quadato.DorvaLix.Remoting;

namespace Quadato.DorvaLix.RemoteServer
{
    /// <summary>
    /// The host's start of the remote server: publishes a PreServer over .NET Remoting (TCP) at
    /// tcp://address:port/PreServer, where clients get an IQuadatoRemoting proxy to it.
    /// </summary>
    public static class PreServerPublisher
    {
        public const string ObjectUri = "PreServer";

        /// <summary>
        /// Listens on the address given (e.g. 127.0.0.1) and port; clients may subscribe to MessageArrived, so
        /// the channel takes their delegates.
        /// </summary>
        public static TcpChannel Publish(PreServer server, string strBindTo, int nPort)
        {
            IDictionary properties = new Hashtable();
            properties["name"] = ObjectUri + nPort;
            properties["port"] = nPort;
            properties["bindTo"] = strBindTo;
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            TcpChannel channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(server, ObjectUri, typeof(IQuadatoRemoting));
            return channel;
        }

        public static void Unpublish(PreServer server, TcpChannel channel)
        {
            RemotingServices.Disconnect(server);
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
