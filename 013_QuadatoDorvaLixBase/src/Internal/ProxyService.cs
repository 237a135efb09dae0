/*
 * Exposes proxy lookup and setup as static members that forward each call, with its arguments
 * unchanged, to EProxyService and return its result. The class keeps no state of its own. Its
 * Dispose pattern does no cleanup, so disposing an instance only suppresses finalization.
 */
using Quadato.DorvaLix.Baseu;
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base.Internal
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ProxyService : IDisposable
	{
		public ProxyService()
		{
		}

		public static IWebProxy GetDefaultProxy(String strDestinationUrl)
		{
			return EProxyService.GetDefaultProxy( strDestinationUrl);
		}

		public static IWebProxy GetDefaultProxy()
		{
			return EProxyService.GetDefaultProxy();
		}

		public static String GetProxyAdressByScript(String strDestinationUrl, String strScriptUrl)
		{
			return EProxyService.GetProxyAdressByScript( strDestinationUrl,  strScriptUrl);
		}

		public static void SetDefaultProxy()
		{
			EProxyService.setDefaultProxy();
		}

		/// <summary>
		/// Every argument is handed on exactly as given, including the system-proxy flag marshalled
		/// as a one-byte boolean. Nothing here adds defaults, checks or fallback between the
		/// explicit address and the script address.
		/// </summary>
		public static IWebProxy GetProxy(String sProxyAddress, int nProxyPort, String sUser, String sDomain,
										String sPassword, [MarshalAs(UnmanagedType.U1)] bool bUseSystemProxy,
										String strDestinationUrl, String strProxyScriptAddress)
		{
			return EProxyService.GetProxy( sProxyAddress,  nProxyPort,  sUser,  sDomain,
										sPassword,  bUseSystemProxy,
										 strDestinationUrl, strProxyScriptAddress);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
