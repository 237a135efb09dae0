// Stand-in for the sign-in service (see SignInServer.cs): starts it on the address that App.config's
// setting "Address" names (this machine) and runs until Enter is pressed or the input ends.
using System;
using System.Configuration;
using System.Threading;

namespace IdentityServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            using (var server = new SignInServer(settings["Address"], settings["Subject"], settings["Name"], settings["Email"]))
            {
                server.Start();
                Console.WriteLine("Sign-in stand-in listening on " + server.Authority + " (configuration service: " + server.Authority + "/v1.0/services/identityservice)");
                if (Console.In.ReadLine() == null)
                {
                    // No console input (e.g. started in the background): run until killed.
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            return 0;
        }
    }
}
