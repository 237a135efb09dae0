/*
 * One test registers two host actions, one that succeeds and one that fails. It publishes a
 * PreServer over a TCP remoting channel on a free loopback port and calls it through a client
 * proxy. The results of Ping and CallAction are checked, and the channel is always unpublished at
 * the end.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels.Tcp;
using Quadato.DorvaLix.RemoteServer;
using Quadato.DorvaLix.Remoting;
using Quadato.Host;
using Xunit;

namespace Quadato.DorvaLix.RemoteServer.Tests
{
    public class PreServerTests
    {
        /// <summary>
        /// Port 0 makes the system pick a free port. The listener is stopped so that Publish can
        /// bind to the same port number.
        /// </summary>
        private static int FreeLoopbackPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }

        [Fact]
        public void RemoteCallActionRunsTheHostsActionThroughThePublishedServer()
        {
            // The lambda results map to the responses: true gives kResponse_Successfull and false
            // gives kResponse_ActionNotSuccessfull.
            NativeCoreHost.RegisterAction("RemoteTestAction", p => true);
            NativeCoreHost.RegisterAction("RemoteFailingAction", p => false);
            PreServer server = new PreServer(new RemotingSynchronizer());
            int nPort = FreeLoopbackPort();
            TcpChannel channel = PreServerPublisher.Publish(server, "127.0.0.1", nPort);
            try
            {
                IQuadatoRemoting client = (IQuadatoRemoting)Activator.GetObject(typeof(IQuadatoRemoting),
                    "tcp://127.0.0.1:" + nPort + "/" + PreServerPublisher.ObjectUri);

                Assert.True(client.Ping());
                // The action string is the registered name followed by its parameters, here
                // "/X:1".
                Assert.Equal(kResponse.kResponse_Successfull, client.CallAction("RemoteTestAction /X:1"));
                Assert.Equal(kResponse.kResponse_ActionNotSuccessfull, client.CallAction("RemoteFailingAction"));
            }
            finally
            {
                // Unpublishing in finally releases the channel and port even when an assertion
                // fails.
                PreServerPublisher.Unpublish(server, channel);
            }
        }
    }
}
