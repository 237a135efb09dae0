/*
 * Gives each test a live connection to QuadatoServiceStandIn. A fresh temporary folder holds the
 * service's data files, the service is hosted on a free loopback port and reached through a
 * channel, and Dispose tears everything down and deletes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Connector;
using QuadatoService;

namespace IxreVio.BusinnesLogic.Tests
{
    /// <summary>
    /// The platform stand-in hosted by IxreVioConnector and reached through its channel factory,
    /// over data files in a fresh folder.
    /// </summary>
    public sealed class PlatformLink : IDisposable
    {
        private readonly ServiceHost _host;
        private readonly ChannelFactory<IQuadatoService> _factory;

        public PlatformLink()
        {
            Folder = Path.Combine(Path.GetTempPath(), "ixrevio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            var port = FreePort();
            _host = IxreVioConnector.GetServiceHost(new QuadatoServiceStandIn(Folder), port);
            // The host is opened before the factory and channel are made, so a test's first call
            // finds the service already listening on that port.
            _host.Open();
            _factory = IxreVioConnector.GetChannelFactory(port);
            Service = _factory.CreateChannel();
        }

        public string Folder { get; }

        public IQuadatoService Service { get; }

        public string File(string name, params string[] lines)
        {
            var path = Path.Combine(Folder, name);
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        private static int FreePort()
        {
            // Port 0 asks the system for any free loopback port; the listener is stopped again so
            // the host can bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            ((ICommunicationObject)Service).Close();
            _factory.Close();
            _host.Close();
            Directory.Delete(Folder, true);
        }
    }
}
