/*
 * Static helpers shared by the client: a free local port, the license program folder, opening
 * links in the default browser and an HTML error page. The folder path is looked up lazily and
 * cached; the remaining static fields hold shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using Microsoft.Win32;
using Quadato.IdentityClient.Core.Localization;

namespace Quadato.IdentityClient.Core
{
	public class Mgmt
	{
		/// <summary>
		/// Each read binds a loopback listener to port 0 so the system assigns a free port, then
		/// stops it; two reads can return different ports, and a port is only known to be free at
		/// that moment.
		/// </summary>
		public static int Port { get { return GetRandomUnusedPort(); } }
		public static bool IsOperationCanceled { get; set; } = false;
		static public Dictionary<string, string> ServiceUrlDic = new Dictionary<string, string>();
		static public string Host = String.Empty;
		static public ErrorConectionType ConnectionError = ErrorConectionType.None; 

		private static string _licenseProgramRoot = String.Empty;
		public static string LicenseProgramRoot
		{
			get {
				// Cached after the first non-blank result. A missing registry key makes GetValue
				// return null, so the lookup repeats on each read; a missing value alone gives the
				// Program Files default.
				if (String.IsNullOrWhiteSpace(_licenseProgramRoot)) {
					try {
						var commonRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "QUADATO\\Common\\");
						_licenseProgramRoot = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\QUADATO\License\InstallInfo\Directories", @"ProgramRoot", commonRoot) as string;
					}
					catch (Exception) {}
				}
				return _licenseProgramRoot; 
			}
		}


		internal static void OpenPageInDefaultBrowser(string strUrl)
		{
			try
			{
				// The shell opens the URL with its default handler; failures are logged, not
				// thrown.
				Process.Start(strUrl);
			}
			catch (Exception e)
			{
				EAuthorization.GetInstance().Logger.ErrorFormat("SetProxy - cannot open page in default browser. Error= {0}", e);
			}
		}

		/// <summary>
		/// generate an error page in html
		/// </summary>
		/// <param name="errType"></param>
		/// <param name="errMessage"></param>
		/// <param name="serviceUrl"></param>
		/// <returns></returns>
		internal static string WebErrHtml(string errType, string errMessage, string serviceUrl)
		{
			// Throws UriFormatException unless serviceUrl is an absolute URI; only its host
			// replaces %1 in the service text.
			Uri serviceUri = new Uri(serviceUrl);
			string strSevice = Resources.IDS_EPULSE_SERVICE_NAME;
			strSevice = strSevice.Replace("%1", serviceUri.Host);

			string strCause1 = Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE1;
			// Takes HelpUrl from AppConfiguration, which loads the settings file on first use;
			// errType and errMessage go into the HTML as given.
			strCause1 = strCause1.Replace("%1", $"<a href='{AppConfiguration.GetConfiguration().HelpUrl}' target='_blank'>Support</a>");
			string strCause2 = Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE2;

			return $@"
                        <html>
                            <head>
                            </head>
                            <body style='background-color: #f5f5f5;'>
                                <div style='margin:auto; padding: 10px;'>
                                    <h2 style='text-align: center;'>{errType}</h2>
                                    <p style='text-align: center;'>{strSevice}</p>
                                    <br>
                                    <p style='text-align: center;'>{errMessage}</p>
                                    <br>
                                    <br>
                                    <h3 style='text-align: center;'>{Resources.IDS_POSSIBLE_CAUSES}</h3>
                                    <ul>
                                        <li>
											{strCause1}                                            
                                        </li>
                                        <li>
											{strCause2}
										</li>
                                    </ul>
                                </div>
                            </body>
                        </html>
                    ";
			
		}

		private static int GetRandomUnusedPort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
