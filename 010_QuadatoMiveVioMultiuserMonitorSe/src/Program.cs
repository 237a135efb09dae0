using System;
using System.ServiceModel;
using System.Threading;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// Host program (new): serves the one WCFMultiUserMonitorService on the endpoint named in the
    /// config file until Ctrl+C (SIGINT), then stops it.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            WCFMultiUserMonitorService service = new WCFMultiUserMonitorService();
            ServiceHost host = new ServiceHost(service);
            host.Open();
            Console.WriteLine("Multiuser Monitor Server listening on " + host.Description.Endpoints[0].Address + " (Ctrl+C stops).");

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();

            service.stopServer();
            host.Close();
        }
    }
}
