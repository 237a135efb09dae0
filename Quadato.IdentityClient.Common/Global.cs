// Part of the sign-in library's own namespace Quadato.IdentityClient.Common: the process-wide settings that the library's files read. Built into
// 027_QuadatoIdentityClientCore/Quadato.IdentityClient.Core.csproj (the two namespaces use each other).
using log4net;
using Quadato.IdentityClient.Core;

namespace Quadato.IdentityClient.Common
{
    public static class Global
    {
        /// <summary>
        /// The library's log; the same one as EAuthorization.GetInstance().Logger. It may be set to
        /// null, which the callers check for.
        /// </summary>
        public static ILog Logger
        {
            get { return EAuthorization.GetInstance().Logger; }
            set { EAuthorization.GetInstance().Logger = value; }
        }

        /// <summary>Sign in through the WebView2 dialog instead of the Chromium (CefSharp) one.</summary>
        public static bool UseWebView2 { get; set; } = false;

        /// <summary>Culture name handed to the sign-in page, e.g. "de-DE"; empty for the system's.</summary>
        public static string Locale { get; set; } = string.Empty;

        public static bool AllowSingleSignOnUsingOSPrimaryAccount { get; set; } = false;

        /// <summary>Folder of the WebView2 browser profile; null for the default one.</summary>
        public static string WebView2UserDataPath { get; set; } = null;

        /// <summary>Keep the sign-in page's session cookies between dialogs.</summary>
        public static bool PersistSessionCookies { get; set; } = true;
    }
}
