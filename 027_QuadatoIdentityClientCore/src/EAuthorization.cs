// The one authorization context of a process, i.e. the start-up options
// (JalteviaAuthOptions), the UI dispatcher the sign-in dialogs run on, and the log. The files name it
// from Quadato.IdentityClient.Core without a using of .Common.
using System.Windows.Threading;
using log4net;
namespace Quadato.IdentityClient.Core
{
    public class EAuthorization
    {
        private static readonly EAuthorization _instance = new EAuthorization();

        private EAuthorization()
        {
        }

        public static EAuthorization GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The dispatcher of the application's UI thread; null when the calling program has none, and
        /// then no sign-in dialog is created.
        /// </summary>
        public Dispatcher AppDispatcher { get; set; }

        public ILog Logger { get; set; } = LogManager.GetLogger(typeof(EAuthorization));

        /// <summary>The options the calling program started the sign-in with.</summary>
        public JalteviaAuthOptions AuthOptions { get; set; } = new JalteviaAuthOptions();
    }
}
