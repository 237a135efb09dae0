/*
 * Downloads one file asynchronously with WebClient and keeps the outcome in fields that callers
 * read back: a success flag, error text, a finished flag and progress figures. Credentials are
 * stored by setCredentials and take effect only if set before startDownloadFileAsync. That method
 * wires the completion and progress handlers, applies credentials, proxy and a cache bypass, and
 * starts the transfer. WebClient then calls the two handlers to fill in the results, and both
 * signal a static event shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Net.Cache;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;

public class EDownloadSession : IDisposable
{
    private WebClient m_pWebClient;
    /// <summary>
    /// 0 while a download is pending and 1 once it has completed or failed to start; it is always
    /// written through Interlocked.Exchange.
    /// </summary>
    private int m_nFinished;
    private bool m_bSuccess;
    private string m_strError;
    private Dispatcher m_CallingThreadDispatcher;
    private string m_strUser;
    private string m_strPassword;
    private string m_strDomain;
    private string m_strProxyAdress;
    private string m_strProxyScript;
    private int m_nProxyPort;
    private string m_strProxyUser;
    private string m_strProxyPassword;
    private string m_strProxyDomain;
    private int m_nPercentReady;
    private int m_nPercentReadyLast;
    private long m_nTotalBytesToReceive;
    private long m_nBytesReceived;
    private unsafe EProgress* m_pProgress;

    public unsafe EDownloadSession()
    {
        this.m_pWebClient = null;
        this.m_nFinished = 0;
        this.m_bSuccess = false;
        this.m_strError = null;
        this.m_strUser = null;
        this.m_strPassword = null;
        this.m_strDomain = null;
        this.m_strProxyAdress = null;
        this.m_strProxyScript = null;
        this.m_nProxyPort = 0;
        this.m_strProxyUser = null;
        this.m_strProxyPassword = null;
        this.m_strProxyDomain = null;
        this.m_nPercentReady = 0;
        this.m_nPercentReadyLast = 0;
        this.m_nTotalBytesToReceive = 0L;
        this.m_nBytesReceived = 0L;
        this.m_pProgress = (EProgress*) 0L;
        // One WebClient is created per session and reused by each start call.
        this.m_pWebClient = new WebClient();
    }

    public void startDownloadFileAsync(Uri uri, string strFileName)
    {
        List<string> list;
        this.m_CallingThreadDispatcher = Dispatcher.CurrentDispatcher;
        this.m_pWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.webClient_DownloadFileCompleted);
        this.m_pWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.webClient_DownloadProgressCallback);
        // Credentials are applied only for a non-empty user; a domain, when stored, selects the
        // three-argument NetworkCredential.
        if (!string.IsNullOrEmpty(this.m_strUser))
        {
            if (string.IsNullOrEmpty(this.m_strDomain))
            {
                this.m_pWebClient.Credentials = new NetworkCredential(this.m_strUser, this.m_strPassword);
            }
            else
            {
                this.m_pWebClient.Credentials = new NetworkCredential(this.m_strUser, this.m_strPassword, this.m_strDomain);
            }
        }
        string originalString = uri.OriginalString;
        // The proxy is chosen from the URI's original string, not its normalized form.
        this.m_pWebClient.Proxy = EProxyService.GetDefaultProxy(originalString);
        try
        {
            Interlocked.Exchange(ref this.m_nFinished, 0);
            // Bypassing the cache forces a fresh fetch instead of a cached response.
            this.m_pWebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(RequestCacheLevel.BypassCache);
            list = new List<string>();
            // The call returns at once; success, error and finish state arrive later through
            // webClient_DownloadFileCompleted.
            this.m_pWebClient.DownloadFileAsync(uri, strFileName, list);
        }
        catch (Exception exception)
        {
            this.m_bSuccess = false;
            Interlocked.Exchange(ref this.m_nFinished, 1);
            // A failure to start stores the full exception text, including the stack trace, while
            // the completion handler stores only the message.
            this.m_strError = exception.ToString();
        }
    }

    public void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // Error is checked before Cancelled, so a transfer that both failed and was cancelled
        // reports the error message.
        if (e.Error != null)
        {
            this.m_bSuccess = false;
            this.m_strError = e.Error.Message;
        }
        else if (e.Cancelled)
        {
            this.m_bSuccess = false;
            this.m_strError = "Canceled";
        }
        else
        {
            this.m_bSuccess = true;
        }
        // The finished flag is set after success and error are written, so a reader that sees 1
        // finds the result already stored.
        Interlocked.Exchange(ref this.m_nFinished, 1);
        EDownloadSession.m_pResetEvent.Set();
    }

    public void webClient_DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
    {
        this.m_nPercentReady = e.ProgressPercentage;
        this.m_nTotalBytesToReceive = e.TotalBytesToReceive;
        this.m_nBytesReceived = e.BytesReceived;
        // Wakes waiters on the shared progress event, then blocks the progress callback until
        // m_pResetEventDownload is signalled.
        EDownloadSession.m_pResetEvent.Set();
        EDownloadSession.m_pResetEventDownload.WaitOne();
    }

    /// <summary>
    /// Marshals the result as a one-byte bool for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool wasSuccessFull()
    {
        return this.m_bSuccess;
    }

    public void setCredentials(string strDomain, string strUser, string strPassword)
    {
        // Clearing first means an empty user leaves no credentials from an earlier call.
        this.m_strDomain = null;
        this.m_strUser = null;
        this.m_strPassword = null;
        if (!string.IsNullOrEmpty(strUser))
        {
            if (!string.IsNullOrEmpty(strDomain))
            {
                this.m_strDomain = string.Copy(strDomain);
            }
            this.m_strUser = string.Copy(strUser);
            this.m_strPassword = string.Copy(strPassword);
        }
    }

    public void setCredentials(string strUser, string strPassword)
    {
        // This overload always drops any stored domain, so only the two-argument credential can be
        // built.
        this.m_strDomain = null;
        this.m_strUser = null;
        this.m_strPassword = null;
        if (!string.IsNullOrEmpty(strUser))
        {
            this.m_strUser = string.Copy(strUser);
            this.m_strPassword = string.Copy(strPassword);
        }
    }

    public string getErrorMessage()
    {
        return this.m_strError;
    }

    public int getProgressPercentReady()
    {
        // Returns 0 until the first progress event arrives.
        return this.m_nPercentReady;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Both events start unsignalled, and every session shares them because they are static.
    /// </summary>
    private static ManualResetEvent m_pResetEvent = new ManualResetEvent(false);
    private static ManualResetEvent m_pResetEventDownload = new ManualResetEvent(false);
}
