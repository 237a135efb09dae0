// The data that JalteviaWebAuthWindow (a web site's or proxy's user name and password prompt)
// shows and fills in.
namespace Quadato.IdentityClient.Core
{
    public class JalteviaWebAuthData
    {
        public string HostName { get; set; } = string.Empty;
        public int Port { get; set; } = 80;
        public string Realm { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        /// <summary>True when the window was left with OK.</summary>
        public bool DialogOk { get; set; }
    }
}
