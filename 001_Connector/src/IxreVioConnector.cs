/*
 * Builds both ends of a local WCF link for IQuadatoService: GetServiceHost creates the host for a
 * service instance, and GetChannelFactory creates the matching client factory. Both derive the
 * same address from the port and share the binding from SetupBinding. A client therefore reaches a
 * host only when both use the same port and run on the same kind of runtime. Named pipes are used
 * outside Mono; on Mono a TCP binding is used instead, and each operation's serializer is swapped
 * so known types reach it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using Connector;
using Connector.Properties;

namespace Connector
{
    public class IxreVioConnector
    {
        // Mono has no named-pipe transport: there (on this machine only) the link is TCP on localhost.
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        public static ServiceHost GetServiceHost(Object instance, int port)
        {
            Uri serviceUri = new Uri(OnMono ? "net.tcp://localhost:" + port + "/IxreVio" : "net.pipe://localhost/IxreVio/port" + port.ToString());
            ServiceHost host = new ServiceHost(instance, new Uri[] { serviceUri});

            PassKnownTypesOnMono(host.AddServiceEndpoint(typeof(IQuadatoService), SetupBinding(), serviceUri));

            return host;
        }

        public static ChannelFactory<IQuadatoService> GetChannelFactory(int port)
        {
            // Must build the address exactly as GetServiceHost does, or the client connects to no
            // listener.
            Uri serviceUri = new Uri(OnMono ? "net.tcp://localhost:" + port + "/IxreVio" : "net.pipe://localhost/IxreVio/port" + port.ToString());
            ChannelFactory<IQuadatoService> channeltFactory = new ChannelFactory<IQuadatoService>(SetupBinding(),
                new EndpointAddress(serviceUri));
            PassKnownTypesOnMono(channeltFactory.Endpoint);

            return channeltFactory;
        }

        private static Binding SetupBinding()
        {
            if (OnMono)
            {
                return SetupMonoBinding();
            }
            // Uses no transport security, twelve-hour send and receive timeouts and one connection
            // at a time; the message and buffer limits come from application settings.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            binding.ReceiveTimeout = new TimeSpan(12, 00, 00);
            binding.SendTimeout = new TimeSpan(12, 00, 00);
            binding.MaxConnections = 1;
            binding.MaxReceivedMessageSize = Settings.Default.MaxReceivedMessageSize;
#pragma warning disable CS0618 // Typ oder Element ist veraltet
            binding.MaxBufferPoolSize = Settings.Default.MaxBufferPoolSize;
#pragma warning restore CS0618 // Typ oder Element ist veraltet
            binding.MaxBufferSize = Settings.Default.MaxBufferSize;
            return binding;
        }

        // Mono's serializers do not get the contract's known types: hand them over (on Mono only).
        private static void PassKnownTypesOnMono(ServiceEndpoint endpoint)
        {
            if (!OnMono)
            {
                return;
            }
            foreach (var operation in endpoint.Contract.Operations)
            {
                // The default behavior is removed first so that only one serializer behavior
                // remains on the operation.
                operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new KnownTypesSerializerBehavior(operation));
            }
        }

        private class KnownTypesSerializerBehavior : DataContractSerializerOperationBehavior
        {
            private readonly OperationDescription _operation;

            public KnownTypesSerializerBehavior(OperationDescription operation) : base(operation)
            {
                _operation = operation;
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                // The knownTypes argument is ignored; the operation's own KnownTypes are passed
                // instead.
                return new DataContractSerializer(type, name, ns, _operation.KnownTypes);
            }

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return new DataContractSerializer(type, name, ns, _operation.KnownTypes);
            }
        }

        private static Binding SetupMonoBinding()
        {
            // Mirrors the named-pipe settings over TCP, with no security.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.ReceiveTimeout = new TimeSpan(12, 00, 00);
            binding.SendTimeout = new TimeSpan(12, 00, 00);
            binding.MaxConnections = 1;
            binding.MaxReceivedMessageSize = Settings.Default.MaxReceivedMessageSize;
            binding.MaxBufferPoolSize = Settings.Default.MaxBufferPoolSize;
            binding.MaxBufferSize = Settings.Default.MaxBufferSize;
            return binding;
        }
    }
}
