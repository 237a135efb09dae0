using CefSharp;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Request handler that allows navigation, blocks certificate errors and client-certificate
    /// prompts, and answers proxy logins from the configured proxy settings.
    /// </summary>
    public class WebControlRequestHandler : IRequestHandler
    {
        public WebControlRequestHandler()
        {

        }

        /// <summary>
        /// Called before browser navigation.
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <returns>true if navigation should be canceled.</returns>
        public virtual bool OnBeforeBrowse(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture,
            bool IsRequestRedirected)
        {
            // False lets every navigation proceed.
            return false;
        }

        public void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
            // nothing to do
        }

        /// <summary>
        /// Called before a url is opened in another tab or window. Returning true cancels the navigation.
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="frame">The Frame</param>
        /// <param name="TargetUrl">The target url.</param>
        /// <param name="TargetDisposition">WindowOpenDisposition: CurrentTab, NewBackgroundTab, NewForegroundTab, NewPopup, NewWindow, OffTheRecord, SaveToDisk, SingletonTab, SuppressOpen</param>
        /// <param name="ByUserGesture">true if the open was caused by a user gesture (e.g. a click)</param>
        /// <returns>true to cancel the navigation, false otherwise.</returns>
        public virtual bool OnOpenUrlFromTab(IWebBrowser webbrowser, IBrowser browser, IFrame frame, string TargetUrl, WindowOpenDisposition TargetDisposition, bool ByUserGesture)
        {
            // True cancels every open-in-new-tab request; popups are handled by the life-span
            // handler.
            return true;
        }

        public IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request,
            bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            // We need to create our own request handler when the user clicks a "mailto:" link on a web site.
            // This is a fix for "The operation completed successfully" error message.
            if (request.Url.StartsWith("mailto:") || request.Url.StartsWith("tel:"))
            {
                return new CustomResourceRequestHandler();
            }

            return null;
        }

        /// <summary>
        /// Occurs when website cannot validate SSL certificate
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="ErrorCode">The error code, this is an enum you can see all the possible values in it</param>
        /// <param name="RequestedUrl">The Requested URL.</param> 
        /// <param name="sslinfo">The instance of ISslInfo</param> 
        /// <param name="requestcallback">Instance of IRequestCallback, after performing an action, call either Continue() or Cancel()</param>
        /// <returns>return false to cancel the request, true to continue</returns>
        public virtual bool OnCertificateError(IWebBrowser webbrowser, IBrowser browser, CefErrorCode ErrorCode, string RequestedUrl, ISslInfo sslinfo, IRequestCallback requestcallback)
        {
            // Disposing the callback without calling Continue, together with returning false,
            // cancels any request with an invalid certificate.
            try
            {
                if (!requestcallback.IsDisposed)
                {
                    requestcallback.Dispose();
                }
            }
            catch (Exception ex)
            {
                EAuthorization.GetInstance().Logger.ErrorFormat("OnCertificateError - Exception thrown: {0}", ex);
            }
            return false;
        }

        /// <summary>
        /// Occurs when a PlugIn crashed
        /// </summary>
        /// <param name="webbrowser">The handling browser control</param>
        /// <param name="browser">The browser.</param>
        /// <param name="PlugInPlath">The path of PlugIn</param>
        public virtual void OnPluginCrashed(IWebBrowser webbrowser, IBrowser browser, String PlugInPlath)
        {

        }

        /// <summary>
        /// Occurs before a resource is loaded
        /// </summary>
        /// <param name="webbrowser">The handling browser control</param>
        /// <param name="browser">The browser.</param>
        /// <param name="frame">The Frame</param>
        /// <param name="request">The request object</param>
        /// <param name="requestcallback">The request callback</param>
        /// <returns>CefReturnValue.Cancel for "mailto:" links, CefReturnValue.Continue otherwise.</returns>
        public virtual CefReturnValue OnBeforeResourceLoad(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback requestcallback)
        {
            // Cancelling mailto loads here leaves the mail link to OnProtocolExecution and the
            // default mail client.
            if (!String.IsNullOrEmpty(request.Url) && request.Url.StartsWith("mailto:"))
            {
                return CefReturnValue.Cancel;
            }

            return CefReturnValue.Continue;
        }

        /// <summary>
        /// Occurs when the browser needs credentials, e.g. for a proxy server
        /// </summary>
        /// <param name="webbrowser">The handling browser control</param>
        /// <param name="browser">The browser.</param>
        /// <param name="originUrl">The origin url</param>
        /// <param name="IsProxy">Indicates, if the request is a Proxy</param>
        /// <param name="Hostname">Name of the Host</param> 
        /// <param name="Port">Port-number of the Hosting Server</param>
        /// <param name="Realm">Realm</param>
        /// <param name="Scheme">Scheme</param>
        /// <param name="authcallback">The callback that receives user name and password</param>
        /// <returns>return true, if User name and Password were sent to the callback, else False</returns> 
        public virtual bool GetAuthCredentials(IWebBrowser webbrowser, IBrowser browser, String originUrl, bool IsProxy, String Hostname, int Port, String Realm, String Scheme, IAuthCallback authcallback)
        {
            var result = false;

            try
            {
                // Only proxy challenges are answered; server logins on web pages always return
                // false and are cancelled.
                if (IsProxy)
                {
                    var proxyConfig = EAuthorization.GetInstance().AuthOptions?.ProxyConfiguration;
                    if (proxyConfig != null && proxyConfig.Active)
                    {
                        // A non-blank domain yields a down-level logon name, for example domain
                        // "CORP" and user "jdoe" give "CORP\jdoe".
                        var strUserName = string.IsNullOrWhiteSpace(proxyConfig.Domain) ? proxyConfig.User : $"{proxyConfig.Domain}\\{proxyConfig.User}";
                        // Continue must come before the dispose below, or the credentials would
                        // never be sent.
                        authcallback.Continue(strUserName, proxyConfig.Password);
                        result = true;
                    }
                    else
                    {
                        EAuthorization.GetInstance().Logger.ErrorFormat($"GetAuthCredentials - user auth credentials required!");
                    }
                }
                else
                {
                    EAuthorization.GetInstance().Logger.ErrorFormat($"GetAuthCredentials - user auth credentials required!");
                }

                // Disposing after Continue releases the callback; on the failure paths it also
                // leaves the challenge unanswered.
                if (!authcallback.IsDisposed)
                {
                    authcallback.Dispose();
                }
            }
            catch (Exception ex)
            {
                EAuthorization.GetInstance().Logger.ErrorFormat("GetAuthCredentials - Exception thrown: {0}", ex);
            }
            // If Continue throws, result stays false, so CEF treats the challenge as unanswered.
            return result;
        }

        /// <summary>
        /// Occurs if Renderer Process Crashed
        /// </summary>
        /// <param name="webbrowser">The handling browser control</param>
        /// <param name="browser">The browser.</param>
        /// <param name="TerminationStatus">The TerminationStatus indicates the nature of the termination</param> 
        public virtual void OnRenderProcessTerminated(IWebBrowser webbrowser, IBrowser browser, CefTerminationStatus TerminationStatus)
        {

        }

        /// <summary>
        /// Called before cookies are sent with a request.
        /// </summary>
        /// <param name="chromiumWebBrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="frame">The Frame</param>
        /// <param name="request">The request.</param> 
        /// <returns>true if cookies may be sent.</returns>
        public virtual bool CanGetCookies(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            // All cookies are sent; session persistence depends on this.
            return true;
        }

        /// <summary>
        /// Called before a cookie received with a response is stored.
        /// </summary>
        /// <param name="chromiumWebBrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="frame">The Frame</param>
        /// <param name="request">The request.</param>  
        /// <param name="cookie">The cookie to store.</param> 
        /// <returns>true if the cookie may be stored.</returns>
        public virtual bool CanSetCookie(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, Cookie cookie)
        {
            // All incoming cookies are stored.
            return true;
        }

        /// <summary>
        /// Occurs when a storage quota is requested.
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="OriginUrl">Name of the OriginUrl</param>
        /// <param name="NewSize">Requested size</param>
        /// <param name="requestcallback">Callback, if your action is done and you want to reply, or you have to cancel it</param>
        /// <returns>return true if you want to continue or false if you want to cancel the request.</returns>
        public virtual bool OnQuotaRequest(IWebBrowser webbrowser, IBrowser browser, String OriginUrl, Int64 NewSize, IRequestCallback requestcallback)
        {
            // Every storage quota request is refused by disposing the callback and returning
            // false.
            try
            {
                if (!requestcallback.IsDisposed)
                {
                    requestcallback.Dispose();
                }
            }
            catch (Exception ex)
            {
                EAuthorization.GetInstance().Logger.ErrorFormat("OnQuotaRequest - Exception thrown: {0}", ex);
            }
            return false;
        }

        /// <summary>
        /// Called when a resource load is redirected.
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="frame">The Frame</param>
        /// <param name="request">The request object</param>
        /// <param name="NewUrl">The new URL to redirect to</param> 
        public virtual void OnResourceRedirect(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, ref string NewUrl)
        {
            // cannot be modified in this implementation
        }

        /// <summary>
        /// Occurs before an external protocol request is executed.
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="Url">Url of the Protocol</param>
        /// <returns>true for "mailto:" links, false otherwise.</returns>
        public virtual bool OnProtocolExecution(IWebBrowser webbrowser, IBrowser browser, string Url)
        {
            // We want to use the default mail client when the user clicks on a "mailto:" link on a web site.
            // This is a fix for "The operation completed successfully" error message.
            if (!String.IsNullOrEmpty(Url) && Url.StartsWith("mailto:"))
            {
                // True lets CEF pass mailto links to the operating system's default handler; other
                // external protocols are blocked.
                return true;
            }

            return false;
        }

        /// <summary>
        /// called when the WebView is ready to receive Javascript calls. 
        /// </summary>
        /// <param name="webbrowser">The browser control.</param>
        /// <param name="browser">The browser.</param>
        public virtual void OnRenderViewReady(IWebBrowser webbrowser, IBrowser browser)
        {
        }

        public virtual bool OnResourceResponse(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // not used
            return false;
        }

        public virtual IResponseFilter GetResourceResponseFilter(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // not used
            return null;
        }

        public virtual void OnResourceLoadComplete(IWebBrowser webbrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus LoadCompletitionStatus, long ReceivedContentLength)
        {
            // not used
        }

        public virtual bool OnSelectClientCertificate(IWebBrowser browserControl, IBrowser browser, bool isProxy,
            string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback)
        {
            // Disposing without selecting a certificate and returning false makes CEF continue
            // with no client certificate.
            try
            {
                if (!callback.IsDisposed)
                {
                    callback.Dispose();
                }
            }
            catch (Exception ex)
            {
                EAuthorization.GetInstance().Logger.ErrorFormat("OnSelectClientCertificate - Exception thrown: {0}", ex);
            }

            return false;
        }

        public virtual void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {
            // not used
        }
    }
}
