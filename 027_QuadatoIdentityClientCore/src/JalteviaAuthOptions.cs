using System;

namespace Quadato.IdentityClient.Core
{
	/// <summary>
	/// Start-up options for the sign-in process and its embedded browser.
	/// </summary>
	public class JalteviaAuthOptions
	{
		public string Command { get; set; } = string.Empty;
		public ApplicationMode Mode { get; set; }
		public string ClientId { get; set; } = string.Empty;
		public string CachePath { get; set; } = string.Empty;
		public string Locale { get; set; } = string.Empty;
		public string SharedMemoryId { get; set; } = string.Empty;

		/// <summary>
		/// https://cefsharp.github.io/api/89.0.x/html/T_CefSharp_ProxyOptions.htm
		/// </summary>
		public EProxyConfiguration ProxyConfiguration { get; set; } = new EProxyConfiguration();

		public string LocalesDirPath { get; set; } = string.Empty;//Empty to skip locale(.pak) file validation

		public bool PersistUserPreferences { get; set; } = true;

		public bool PersistSessionCookies { get; set; } = true;

		public string BrowserSubprocessPath { get; set; } = string.Empty;

		public bool SubprocessExitIfParentProcessClosed { get; set; } = true;

		public string LogFile { get; set; } = string.Empty;  //String.Empty means, no log file, logging is used for CEF logging, location can be changed

		public bool WcfEnabled { get; set; }

		public bool LegacyJavascriptBindingEnabled { get; set; }
	}
}
