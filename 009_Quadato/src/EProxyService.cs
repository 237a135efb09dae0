using System;
using System.Net;

/// <summary>
/// Managed proxy service of the native core's net module: the proxy a web request of the platform goes through.
/// Used by EDownloadSession and Quadato.DorvaLix.Base.Internal.ProxyService; the native module's
/// WinHTTP script evaluation has no counterpart under Mono.
/// </summary>
public class EProxyService
{
    public static IWebProxy GetDefaultProxy()
    {
        return WebRequest.GetSystemWebProxy();
    }

    public static IWebProxy GetDefaultProxy(string strDestinationUrl)
    {
        IWebProxy proxy = EProxyService.GetDefaultProxy();
        // A destination that the system bypasses goes direct.
        if (!string.IsNullOrEmpty(strDestinationUrl) && proxy.IsBypassed(new Uri(strDestinationUrl)))
        {
            return null;
        }
        return proxy;
    }

    /// <summary>
    /// Proxy address that a proxy script names for the destination; null (direct) where no script engine answers.
    /// </summary>
    public static string GetProxyAdressByScript(string strDestinationUrl, string strScriptUrl)
    {
        return null;
    }

    public static void setDefaultProxy()
    {
        WebRequest.DefaultWebProxy = EProxyService.GetDefaultProxy();
    }

    public static IWebProxy GetProxy(string sProxyAddress, int nProxyPort, string sUser, string sDomain, string sPassword,
        bool bUseSystemProxy, string strDestinationUrl, string strProxyScriptAddress)
    {
        if (bUseSystemProxy)
        {
            return EProxyService.GetDefaultProxy(strDestinationUrl);
        }
        string address = sProxyAddress;
        if (!string.IsNullOrEmpty(strProxyScriptAddress))
        {
            address = EProxyService.GetProxyAdressByScript(strDestinationUrl, strProxyScriptAddress);
        }
        if (string.IsNullOrEmpty(address))
        {
            return null;
        }
        WebProxy proxy = nProxyPort > 0 ? new WebProxy(address, nProxyPort) : new WebProxy(address);
        if (!string.IsNullOrEmpty(sUser))
        {
            proxy.Credentials = string.IsNullOrEmpty(sDomain) ? new NetworkCredential(sUser, sPassword) : new NetworkCredential(sUser, sPassword, sDomain);
        }
        return proxy;
    }
}
