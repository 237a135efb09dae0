// Stand-in for CefSharp (Chromium embedded browser), which no registry serves: the browser,
// frame, request and callback shapes that the sign-in library's handlers take and call. The
// handler interfaces list the calls a browser host makes into those handlers.
using System;
using System.Security.Cryptography.X509Certificates;

namespace CefSharp
{
    /// <summary>The browser control as its handlers see it.</summary>
    public interface IWebBrowser : IDisposable
    {
        /// <summary>
        /// Reload and Undo are declared on the interface in this stub, whereas in CefSharp they are
        /// extension methods on IWebBrowser in WebBrowserExtensions.
        /// </summary>
        void Reload();
        void Undo();
    }

    /// <summary>One browser instance (a page with its history).</summary>
    public interface IBrowser
    {
        bool IsDisposed { get; }
        bool IsPopup { get; }
        void Reload();
        void GoBack();
        void GoForward();
        void ShowDevTools();
    }

    public interface IFrame
    {
        string Url { get; }
    }

    public interface IRequest
    {
        string Url { get; }
    }

    public interface IResponse
    {
        int StatusCode { get; }
    }

    /// <summary>
    /// This shape and the four after it declare nothing here, whereas CefSharp's versions have
    /// members (ISslInfo, for one, carries the certificate status and the X509 certificate), so a
    /// handler written against these stubs can read none of them.
    /// </summary>
    public interface IResponseFilter
    {
    }

    public interface ISslInfo
    {
    }

    public interface IPopupFeatures
    {
    }

    public interface IBrowserSettings
    {
    }

    public interface IContextMenuParams
    {
    }

    /// <summary>The entries of a context menu before it is shown.</summary>
    public interface IMenuModel
    {
        bool Remove(CefMenuCommand commandId);
    }

    /// <summary>Placement of a new (popup) browser window; int.MinValue marks an unset value.</summary>
    public interface IWindowInfo
    {
        int X { get; set; }
        int Y { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        void SetAsWindowless(IntPtr parentHandle);
    }

    /// <summary>A pending decision; disposing it without an answer cancels it.</summary>
    public interface IRequestCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(bool allow);
    }

    public interface IAuthCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string username, string password);
    }

    public interface ISelectClientCertificateCallback : IDisposable
    {
        bool IsDisposed { get; }
    }

    public interface IRunContextMenuCallback : IDisposable
    {
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    public interface IKeyboardHandler
    {
        bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
        bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
            WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo,
            IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
        void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);
        bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
        void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
    }

    /// <summary>
    /// Empty in this stub, whereas CefSharp's IResourceRequestHandler declares the per-request
    /// calls, among them OnBeforeResourceLoad, and is disposable.
    /// </summary>
    public interface IResourceRequestHandler
    {
    }

    public interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
        bool OnOpenUrlFromTab(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture);
        IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request,
            bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling);
        bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);
        bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);
        bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback);
        void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status);
        void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser);
    }

    /// <summary>A cookie as a request handler is asked about it.</summary>
    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
    }
}
