/*
 * Hosts the multi-user monitor service in-process over NetTcp and drives it with real duplex
 * clients. MonitorServer is one shared fixture for the whole test class, so the service keeps
 * state across tests and every test disconnects its clients itself. MonitorClient turns service
 * callbacks into blocking collections and a semaphore, which tests wait on with a ten-second limit
 * through Next and WaitStatusRequest. Each test follows the same order: connect in the
 * constructor, startReceive, wait for the resulting status request, sendToServer, read what
 * arrived, then disconnectClient before Dispose closes the channel.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Quadato.MiveVio.EMultiuserMonitor;
using Xunit;

namespace Quadato.MiveVio.MultiuserMonitorService.Tests
{
    /// <summary>
    /// One service for all tests (its state is static), hosted over NetTcp on a free loopback port.
    /// </summary>
    public sealed class MonitorServer : IDisposable
    {
        public readonly WCFMultiUserMonitorService Service;
        public readonly string Address;
        private readonly ServiceHost m_Host;

        public MonitorServer()
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped right away so
            // the service host can bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Address = "net.tcp://127.0.0.1:" + port + "/MultiuserMonitor";
            Service = new WCFMultiUserMonitorService();
            // The host wraps the existing Service object, so Dispose can stop that same instance
            // before closing the host.
            m_Host = new ServiceHost(Service);
            // SecurityMode.None here must match the client binding in MonitorClient, or the
            // channel cannot open.
            m_Host.AddServiceEndpoint(typeof(IWCFMultiUserMonitor), new NetTcpBinding(SecurityMode.None), Address);
            m_Host.Open();
        }

        public void Dispose()
        {
            // The service is stopped before the host closes, while its connections still exist.
            Service.stopServer();
            m_Host.Close();
        }
    }

    /// <summary>
    /// A client: its proxy and what the service called back on it.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public sealed class MonitorClient : IWCFMultiUserMonitorCallback, IDisposable
    {
        /// <summary>
        /// Upper bound for every blocking wait, so a missing callback fails the test after ten
        /// seconds instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        public readonly IWCFMultiUserMonitor Server;
        /// <summary>
        /// Callbacks arrive on WCF threads (no synchronization context), so they go into
        /// thread-safe queues that tests drain in arrival order.
        /// </summary>
        public readonly BlockingCollection<QuadatoSystemInfo> Received = new BlockingCollection<QuadatoSystemInfo>();
        public readonly BlockingCollection<QuadatoSystemInfo> Disconnected = new BlockingCollection<QuadatoSystemInfo>();
        /// <summary>
        /// Starts at zero and counts status requests: each getClientStatus releases once and each
        /// WaitStatusRequest consumes once, so a request that arrives before the wait is not lost.
        /// </summary>
        private readonly SemaphoreSlim m_StatusRequested = new SemaphoreSlim(0);

        public MonitorClient(string address)
        {
            // InstanceContext(this) makes this object the target of the service's callbacks on
            // this channel.
            DuplexChannelFactory<IWCFMultiUserMonitor> factory = new DuplexChannelFactory<IWCFMultiUserMonitor>(
                new InstanceContext(this), new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
            Server = factory.CreateChannel();
            // Registers with the service at construction, so every client is known to the service
            // before the test uses it.
            Server.connectClient();
        }

        /// <summary>
        /// Takes the oldest queued message, failing if none arrives within Wait, and converts it to
        /// the access type so tests can read its properties.
        /// </summary>
        public static QuadatoSystemInfoAccess Next(BlockingCollection<QuadatoSystemInfo> from)
        {
            QuadatoSystemInfo info;
            Assert.True(from.TryTake(out info, Wait), "nothing arrived");
            QuadatoSystemInfoAccess access = new QuadatoSystemInfoAccess();
            access.ConvertFrom(info);
            return access;
        }

        public void WaitStatusRequest()
        {
            Assert.True(m_StatusRequested.Wait(Wait), "no status request arrived");
        }

        /// <summary>
        /// Callbacks the tests never observe are no-ops.
        /// </summary>
        public void checkClientStatus() { }
        public void sendToClient(QuadatoSystemInfo info) { Received.Add(info); }
        public void getClientStatus() { m_StatusRequested.Release(); }
        public void disconnectClient(QuadatoSystemInfo info) { Disconnected.Add(info); }
        public void disconnectServer() { }

        public void Dispose()
        {
            // Under Mono the service never confirms the end of the session, so Close times out;
            // by then it has sent the end, which lets the service drop its side of the connection.
            try { ((ICommunicationObject)Server).Close(TimeSpan.FromMilliseconds(200)); }
            catch (Exception) { ((ICommunicationObject)Server).Abort(); }
        }
    }

    /// <summary>
    /// xUnit builds one MonitorServer before the first test here and disposes it after the last, so
    /// all tests share the same service and port.
    /// </summary>
    public class MonitorServiceTests : IClassFixture<MonitorServer>
    {
        private readonly MonitorServer m_Server;

        public MonitorServiceTests(MonitorServer server)
        {
            m_Server = server;
        }

        /// <summary>
        /// Builds a message with a fixed product text; the default type marks an ordinary broadcast
        /// rather than a status exchange.
        /// </summary>
        private static QuadatoSystemInfo Info(string host, int pid, string user, InfoType type = InfoType.fInfoDataUndefined)
        {
            QuadatoSystemInfoAccess access = new QuadatoSystemInfoAccess();
            access.HostName = host;
            access.ProcessId = pid;
            access.User = user;
            access.ProductInfo = "Monitor test";
            access.OperationType = type;
            return access.ConvertTo();
        }

        [Fact]
        public void InfoSentByOneClientReachesTheOtherOnly()
        {
            using (MonitorClient a = new MonitorClient(m_Server.Address))
            using (MonitorClient b = new MonitorClient(m_Server.Address))
            {
                a.Server.startReceive();
                b.Server.startReceive();
                // Each startReceive asks the other client for its status: both are receiving now.
                a.WaitStatusRequest();
                b.WaitStatusRequest();

                // Sent only after both status requests arrived, so both clients are receiving by
                // now.
                a.Server.sendToServer(Info("hostA", 11, "alice"));

                QuadatoSystemInfoAccess got = MonitorClient.Next(b.Received);
                Assert.Equal("hostA", got.HostName);
                Assert.Equal(11, got.ProcessId);
                Assert.Equal("alice", got.User);
                // a must get no copy of its own message.
                Assert.Equal(0, a.Received.Count);

                a.Server.disconnectClient();
                b.Server.disconnectClient();
            }
        }

        [Fact]
        public void DisconnectReachesTheOtherClient()
        {
            using (MonitorClient a = new MonitorClient(m_Server.Address))
            using (MonitorClient b = new MonitorClient(m_Server.Address))
            {
                // Only b receives; a's status request shows that b's startReceive reached the
                // service before a sends.
                b.Server.startReceive();
                a.WaitStatusRequest();
                a.Server.sendToServer(Info("hostA", 21, "alice"));
                MonitorClient.Next(b.Received);

                a.Server.disconnectClient();

                // The disconnect notice carries the leaving client's host and process id, tagged
                // with the disconnect type.
                QuadatoSystemInfoAccess gone = MonitorClient.Next(b.Disconnected);
                Assert.Equal(InfoType.fInfoDataClientDisconnect, gone.OperationType);
                Assert.Equal("hostA", gone.HostName);
                Assert.Equal(21, gone.ProcessId);

                b.Server.disconnectClient();
            }
        }

        [Fact]
        public void StatusAnswerGoesOnlyToTheClientThatAsked()
        {
            using (MonitorClient a = new MonitorClient(m_Server.Address))
            using (MonitorClient c = new MonitorClient(m_Server.Address))
            {
                // c's startReceive asks a for its status; a answers and c gets it.
                c.Server.startReceive();
                a.WaitStatusRequest();
                // a sends its answer tagged RequestClientStatus; the receiver sees it as
                // ClientStatus, so the test checks the type after delivery.
                a.Server.sendToServer(Info("hostA", 31, "alice", InfoType.fInfoDataRequestClientStatus));
                Assert.Equal(InfoType.fInfoDataClientStatus, MonitorClient.Next(c.Received).OperationType);

                using (MonitorClient b = new MonitorClient(m_Server.Address))
                {
                    // Now b asks; a's second answer goes to b only, though c is receiving too.
                    b.Server.startReceive();
                    // A second status request reaches a, this one caused by b's startReceive.
                    a.WaitStatusRequest();
                    a.Server.sendToServer(Info("hostA", 31, "alice", InfoType.fInfoDataRequestClientStatus));

                    QuadatoSystemInfoAccess status = MonitorClient.Next(b.Received);
                    Assert.Equal(InfoType.fInfoDataClientStatus, status.OperationType);
                    Assert.Equal("hostA", status.HostName);

                    // c's next message is the following broadcast, not the status.
                    a.Server.sendToServer(Info("hostA", 31, "alice"));
                    // An undefined type here shows c received the broadcast next, so the second
                    // status answer never reached c.
                    Assert.Equal(InfoType.fInfoDataUndefined, MonitorClient.Next(c.Received).OperationType);

                    b.Server.disconnectClient();
                }
                a.Server.disconnectClient();
                c.Server.disconnectClient();
            }
        }

        [Fact]
        public void LogMessageWritesTheLogFile()
        {
            // A fresh GUID makes the line unique among log files that build up over earlier runs.
            string marker = "log test " + Guid.NewGuid();
            using (MonitorClient a = new MonitorClient(m_Server.Address))
            {
                // The "%1" placeholder is expected to be replaced before the line is written, as
                // asserted at the end.
                a.Server.logMessage(marker + " at %1");
                a.Server.disconnectClient();
            }

            // The log line can show up after logMessage returns, so the files are polled every 50
            // ms for up to ten seconds.
            DateTime until = DateTime.UtcNow.AddSeconds(10);
            string line = null;
            while (line == null && DateTime.UtcNow < until)
            {
                Thread.Sleep(50);
                // Searches every monitor log file in the configured LogDir for a line starting
                // with the marker.
                line = Directory.GetFiles(ConfigurationManager.AppSettings["LogDir"], "QuadatoMultiuserMonitorLog_*.txt")
                    .SelectMany(f => ReadShared(f)).FirstOrDefault(l => l.StartsWith(marker));
            }
            Assert.NotNull(line);
            Assert.DoesNotContain("%1", line);
        }

        private static string[] ReadShared(string path)
        {
            // FileShare.ReadWrite allows reading while the service still has the log open for
            // writing.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                // Splitting on '\n' leaves any '\r' at line ends, which the StartsWith match
                // ignores.
                return reader.ReadToEnd().Split('\n');
            }
        }
    }
}
