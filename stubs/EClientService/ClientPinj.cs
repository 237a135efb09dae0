// Stand-in for the licence service's client interop (EClientService.interop.ClientPinj), a licence
// server that is not rebuilt. It keeps no data and refuses every command: the reply buffer and the
// status are left as they came and a non-zero result is returned, so the second copy of the grace
// period start (GracePeriod in 027) is never read or written.
using System.Text;

namespace EClientService.interop
{
    public class ClientPinj
    {
        /// <summary>The result of every command: the licence service is not there.</summary>
        public const int ServiceNotAvailable = -1;

        /// <summary>Sends a command to the licence service; zero would mean success.</summary>
        public int PinjCommand(int command, int param1, int param2, ref int status, StringBuilder data, ref int size)
        {
            return ServiceNotAvailable;
        }
    }
}
