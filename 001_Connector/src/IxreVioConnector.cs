using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Connector;
using Connector.Properties;

namespace Connector
{
    /// <summary>
    /// Both ends build the pipe address and binding here, so host and client stay in step; changing
    /// one side alone breaks the connection.
    /// </summary>
    public class IxreVioConnector
    {
        public static ServiceHost GetServiceHost(Object instance, int port)
        {
            Uri serviceUri = new Uri("net.pipe://localhost/IxreVio/port" + port.ToString());
            ServiceHost host = new ServiceHost(instance, new Uri[] { serviceUri});

            host.AddServiceEndpoint(typeof(IQuadatoService), SetupBinding(), serviceUri);

            return host;
        }

        public static ChannelFactory<IQuadatoService> GetChannelFactory(int port)
        {
            Uri serviceUri = new Uri("net.pipe://localhost/IxreVio/port" + port.ToString());
            ChannelFactory<IQuadatoService> channeltFactory = new ChannelFactory<IQuadatoService>(SetupBinding(),
                new EndpointAddress(serviceUri));

            return channeltFactory;
        }

        private static Binding SetupBinding()
        {
            // No transport security; the pipe is reachable only on the local machine.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            // Twelve-hour timeouts allow long generation runs without the channel dropping.
            binding.ReceiveTimeout = new TimeSpan(12, 00, 00);
            binding.SendTimeout = new TimeSpan(12, 00, 00);
            // Only one concurrent connection per binding.
            binding.MaxConnections = 1;
            // Size limits come from settings; a reply larger than MaxReceivedMessageSize fails on
            // receipt.
            binding.MaxReceivedMessageSize = Settings.Default.MaxReceivedMessageSize;
#pragma warning disable CS0618 // Typ oder Element ist veraltet
            binding.MaxBufferPoolSize = Settings.Default.MaxBufferPoolSize;
#pragma warning restore CS0618 // Typ oder Element ist veraltet
            binding.MaxBufferSize = Settings.Default.MaxBufferSize;
            return binding;
        }
    }
}
