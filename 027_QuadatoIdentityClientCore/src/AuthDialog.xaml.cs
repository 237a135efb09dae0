/*
 * Hosts a CefSharp browser window that runs the visible or background sign-in and turns the
 * redirect to the callback address into a result. Callers drive it through SetData, which marshals
 * Show, Hide and Close requests onto the application dispatcher. Show and Hide swap in the
 * caller's CompletionSource and then navigate to the start URL. A frame load whose URL begins with
 * redirectUri completes CompletionSource with its query string, while closing the window cancels
 * it, so whichever comes first wins. Load errors and an optional preset message appear as a local
 * HTML page built by WebErrHtml, and proxy preferences are applied once per dialog after the
 * browser is initialized.
 */
using CefSharp;
using CefSharp.Wpf;
using Quadato.IdentityClient.Common;
using Quadato.IdentityClient.Core.Common;
using Quadato.IdentityClient.Core.Localization;
using IdentityModel.OidcClient.Browser;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Quadato.IdentityClient.Core
{
    public partial class AuthDialog : Window, IAuthDialog
    {
        /// <summary>
        /// Address prefix that marks the end of the sign-in flow: loads under it complete
        /// CompletionSource, and load errors under it are not shown.
        /// </summary>
        readonly string redirectUri;
        /// <summary>
        /// Text shown on the HTML error page by ShowCustomMessageInBrowser; set by the constructor
        /// or by SetBrowserCustomMessage.
        /// </summary>
        private string _strMessage;
        /// <summary>
        /// Set before the proxy task starts, so proxy preferences are attempted at most once per
        /// dialog, even if that attempt fails.
        /// </summary>
        private bool bProxySet = false;
        /// <summary>
        /// When true, the next ShowCustomMessageInBrowser call on an initialized browser replaces
        /// the page with the error page and clears this flag.
        /// </summary>
        private bool _isCustomErrorMessageAvailable;

        /// <summary>
        /// A null source is replaced by a new one, so CompletionSource is set from the start for
        /// Browser_FrameLoadEnd and AuthDialog_Closed. bShowConnectionError together with
        /// strMessage queues the error page until the browser is initialized.
        /// </summary>
        public AuthDialog(Window owner, string redirectUri, TaskCompletionSource<string> source = null, bool bShowConnectionError = false,
                          string strMessage = null)
        {
            CompletionSource = source ?? new TaskCompletionSource<string>();
            _isCustomErrorMessageAvailable = bShowConnectionError;
            _strMessage = strMessage;
            this.redirectUri = redirectUri;
            Owner = owner;
            InitializeComponent();

            AppConfiguration c1 = AppConfiguration.GetConfiguration(false);
            // The title gains the service URL, version and environment only when the configured
            // service differs from the fallback; with the fallback the title stays unchanged.
            if (c1.ConfigurationServiceUrl != c1.FallbackConfigurationServiceUrl)
            {
                Title += string.Format(" - {0} - Version: {1} - Environment: {2}", c1.ConfigurationServiceUrl, c1.ConfigurationServiceVersion, c1.Environment);
            }

            Browser.LifeSpanHandler = new WebControlLifeSpanHandler();
            // Load errors for most URLs are replaced by a generated error page; see OnLoadError
            // for the cases that are skipped.
            Browser.LoadError += OnLoadError;
            Browser.BrowserSettings = new BrowserSettings
            {
                DefaultEncoding = "utf-8",
            };
            // SetProxy does nothing until IsBrowserInitialized is true, so
            // browser_IsBrowserInitializedChanged also calls it.
            Browser.Loaded += Browser_Loaded;
            Closed += AuthDialog_Closed;
            // FrameLoadEnd is where the sign-in result is read.
            Browser.FrameLoadEnd += Browser_FrameLoadEnd;
            Browser.MenuHandler = new ContextMenuHandler();
            Browser.RequestHandler = new WebControlRequestHandler();
            Browser.KeyboardHandler = new KeyboardHandler();
            this.Browser.PreviewMouseWheel += Browser_PreviewMouseWheel;
        }

        /// <summary>
        /// Ctrl plus the wheel zooms the page instead of scrolling it. The check compares the whole
        /// modifier set, so Ctrl+Shift or Ctrl+Alt with the wheel scrolls as usual.
        /// </summary>
        void Browser_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                return;
            }

            // Any non-positive delta, including zero, zooms out.
            if (e.Delta > 0)
            {
                this.Browser.ZoomInCommand.Execute(null);
            }
            else
            {
                this.Browser.ZoomOutCommand.Execute(null);
            }

            // Marking the event handled keeps the wheel from also scrolling the page.
            e.Handled = true;
        }
        /// <summary>
        /// Decides whether a failed load gets an error page. Failures on the redirect address are
        /// ignored because reaching it ends sign-in, and aborted loads are ignored as noted below.
        /// Any other failure is logged, and the failing frame is replaced with the connection error
        /// page that names the failed URL.
        /// </summary>
        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            Global.Logger?.Info("OnLoadError - start");
            if (!string.IsNullOrWhiteSpace(redirectUri) && e.FailedUrl.StartsWith(redirectUri))
            {
                Global.Logger?.Info("OnLoadError - end");
                return;
            }

            const int ABORTED = -3;

            //don't display an error for external protocols that we allow Windows to handle. OAuth2 redirect to local loopback.
            if (ABORTED == (int)e.ErrorCode)
            {
                Global.Logger?.Info("OnLoadError - end");
                return;
            }

            Global.Logger?.ErrorFormat("OnLoadError - ErrorCode= {0}, FailedUrl= {1}, error= {2}", e.ErrorCode, e.FailedUrl, e.ErrorText);
            // Any exception while loading the error page is swallowed, so this event handler never
            // throws.
            try
            {
                CefSharp.IFrame frame = e.Frame;
                if (null != frame)
                    CefSharp.WebBrowserExtensions.LoadHtml(frame, WebErrHtml(Localization.Resources.IDS_ERROR_INTERNET_CONNECTION, e.ErrorText, e.FailedUrl));
            }
            catch (Exception)
            {
                //noop
            }

            Global.Logger?.Info("OnLoadError - end");
        }


        /// <summary>
        /// Receives the redirect query string from Browser_FrameLoadEnd or a cancellation from
        /// AuthDialog_Closed; ShowAuthDialog and ShowBrowserMinimized replace it with the caller's
        /// source.
        /// </summary>
        public TaskCompletionSource<string> CompletionSource { get; set; }

        /// <summary>
        /// Displays nothing by itself; the message appears when ShowCustomMessageInBrowser next
        /// runs on an initialized browser.
        /// </summary>
        public void SetBrowserCustomMessage(string strMessage)
        {
            _strMessage = strMessage;
            _isCustomErrorMessageAvailable = true;
        }

        public bool IsBusy { get; set; }

        void Browser_Loaded(object sender, RoutedEventArgs e)
        {
            SetProxy();
        }

        /// <summary>
        /// Applies the configured proxy as the browser's "proxy" request-context preference. The
        /// work runs on the CEF UI thread, and the caller blocks for up to 60 seconds while it
        /// runs. A timeout or exception is ignored, and the outcome is only logged.
        /// </summary>
        private void SetProxy()
        {
            // If proxy settings are not defined and no manual proxy setting is available yet 
            //(proxy setting has been read but not yet applied to browser) then set it here
            if (!bProxySet && Browser.IsBrowserInitialized)
            {
                try
                {
                    // Set first, so a second call made while the task is pending is skipped.
                    bProxySet = true;
                    _ = Cef.UIThreadTaskFactory.StartNew(delegate
                    {
                        Dictionary<string, object> preferences = new Dictionary<string, object>();
                        EProxyConfiguration proxy = EAuthorization.GetInstance().AuthOptions.ProxyConfiguration;
                        // These defaults cover a missing or inactive proxy configuration, and both
                        // cases lead to system mode further down.
                        bool bUseSystemProxy = true;
                        string strMode = "system";
                        if (proxy != null && proxy.Active)
                        {
                            bUseSystemProxy = proxy.UseSystemProxy;
                            // With a manual proxy, a PAC script address takes precedence over a
                            // fixed server address; with neither, connections are direct.
                            if (!bUseSystemProxy)
                            {
                                if (!string.IsNullOrEmpty(proxy.ScriptAddress))
                                {
                                    preferences.Add("mode", "pac_script");
                                    preferences.Add("pac_url", proxy.ScriptAddress);
                                    strMode = "pac_script";
                                }
                                else if (!string.IsNullOrEmpty(proxy.Address))
                                {
                                    string strAddress = proxy.Address;
                                    if (proxy.Port > 0 && !strAddress.Contains(":"))
                                    {
                                        strAddress = strAddress + ":" + proxy.Port.ToString();
                                    }
                                    preferences.Add("mode", "fixed_servers");
                                    preferences.Add("server", strAddress);
                                    strMode = "fixed_servers";
                                }
                                else
                                {
                                    preferences.Add("mode", "direct");
                                    strMode = "direct";
                                }
                            }
                        }

                        // Only one "mode" entry is ever added, because this branch runs only when
                        // no manual mode was chosen above.
                        if (bUseSystemProxy)
                        {
                            preferences.Add("mode", "system");
                            strMode = "system";
                        }

                        bool bSuccess = false;
                        string error = "";
                        // Any null link in this chain leaves context null, and that case is logged
                        // as an error instead of setting anything.
                        CefSharp.IRequestContext context = Browser?.GetBrowser()?.GetHost()?.RequestContext;
                        if (context != null)
                        {
                            var preferencesDict = context.GetPreference("proxy");
                            // The return value and error text of SetPreference decide which log
                            // line is written.
                            bSuccess = context.SetPreference("proxy", preferences, out error);
                        }
                        else
                        {
                            error = "Failed to get request context to set proxy.";
                        }

                        if (bSuccess)
                        {
                            Global.Logger?.Info("SetProxy - proxy mode used=" + strMode);
                        }
                        else
                        {
                            Global.Logger?.ErrorFormat("SetProxy - error= {0}", error);
                        }

                    }).Wait(60000);
                }
                catch (Exception)
                {

                }
            }
        }

        void browser_IsBrowserInitializedChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            SetProxy();

            string strHost = string.Empty;
            // A well-formed relative address passes this check but makes new Uri throw. strHost
            // then stays empty, and the error page uses its layout without a host line.
            if (!string.IsNullOrEmpty(Browser?.Address) && Uri.IsWellFormedUriString(Browser?.Address, UriKind.RelativeOrAbsolute))
            {
                try
                {
                    Uri myUri = new Uri(Browser.Address);
                    strHost = myUri.Scheme + "://" + myUri.Host;
                }
                catch (Exception)
                {
                    //noop
                }
            }
            else
            {
                // Reached when there is no address, or when the address is not well formed.
                strHost = Mgmt.Host;
            }

            ShowCustomMessageInBrowser(strHost);
        }

        /// <summary>
        /// Shows the pending custom message as a local error page in the main frame, at most once
        /// for each SetBrowserCustomMessage or constructor request. Nothing happens until the
        /// browser is initialized.
        /// </summary>
        private void ShowCustomMessageInBrowser(string host)
        {
            if (_isCustomErrorMessageAvailable && Browser.IsBrowserInitialized)
            {
                try
                {
                    Global.Logger?.Info("Show Html error page: " + _strMessage);

                    // Cleared before loading, so a later initialization change does not load the
                    // page again, even if this load fails.
                    _isCustomErrorMessageAvailable = false;
                    bool bSuccess = false;
                    try
                    {
                        // The heading depends on Mgmt.ConnectionError: NoInternetConnection
                        // selects the no-connection text, and any other value selects the general
                        // connection text.
                        IFrame frame = Browser.GetMainFrame();
                        if (null != frame)
                            CefSharp.WebBrowserExtensions.LoadHtml(frame,
                                WebErrHtml(ErrorConectionType.NoInternetConnection == Mgmt.ConnectionError ?
                                Localization.Resources.IDS_ERROR_NO_INTERNET_CONNECTION : Localization.Resources.IDS_ERROR_INTERNET_CONNECTION, _strMessage, host));
                        bSuccess = true;
                    }
                    catch (Exception)
                    {
                        //noop
                    }

                    // Both outcomes are logged at Error level.
                    Global.Logger?.Error(bSuccess ?
                        "Html error page loaded successfully!"
                        : "Html error page could not be loaded!");
                }
                catch (Exception)
                {
                    //noop
                }
            }
        }

        /// <summary>
        /// Marshals dialog requests onto the application dispatcher. From another thread, the
        /// request is queued and this method returns at once; once dispatcher shutdown has begun,
        /// the request is dropped. On the dispatcher thread it runs inline, and a Show then blocks
        /// here until the modal window closes.
        /// </summary>
        public void SetData(AuthDialogData data)
        {
            Dispatcher dispatcher = EAuthorization.GetInstance().AppDispatcher;
            if (!dispatcher.CheckAccess())
            {
                if (!dispatcher.HasShutdownStarted)
                {
                    _ = dispatcher.InvokeAsync(
                        () => SetDataInternal(data));
                }
            }
            else
            {
                SetDataInternal(data);
            }
        }

        private void SetDataInternal(AuthDialogData data)
        {
            // Hide loads the page in a hidden window. Close ends the dialog, which cancels any
            // pending source through AuthDialog_Closed. Other values are ignored.
            switch (data.operation)
            {
                case AuthDialogOperation.Show:
                    ShowAuthDialog(data.strUrl, data.completionSource);
                    break;
                case AuthDialogOperation.Hide:
                    ShowBrowserMinimized(data.strUrl, data.completionSource);
                    break;
                case AuthDialogOperation.Close:
                    CloseAuthDialog();
                    break;
                default:
                    break;
            }
        }

        private void ShowAuthDialog(string strUrl, TaskCompletionSource<string> completionSource)
        {
            // The source is swapped before navigation, so a redirect from the new URL completes
            // the caller's source and not an earlier one.
            CompletionSource = completionSource;
            Browser.Address = strUrl;
            WindowState = WindowState.Normal;
            ShowInTaskbar = true;
            // ShowDialog is modal and returns only after the window closes, so the dispatcher
            // thread stays here for the whole visible sign-in.
            _ = ShowDialog();
            _ = Activate();
        }



        /// <summary>
        /// Handles DisplayMode.Hidden requests from CustomBrowser.InvokeAsync by loading the URL in
        /// a window that is not shown.
        /// </summary>
        private void ShowBrowserMinimized(string strUrl, TaskCompletionSource<string> completionSource)
        {
            CompletionSource = completionSource;
            Browser.Address = strUrl;
            WindowState = WindowState.Minimized;
            ShowInTaskbar = false;
            // Show followed at once by Hide makes WPF create the window, and the browser in it,
            // while leaving it hidden.
            Show();
            Hide();
        }


        private void CloseAuthDialog()
        {
            Close();
        }

        void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (!e.Url.StartsWith(redirectUri))
                return;

            if (!Uri.TryCreate(e.Url, UriKind.Absolute, out Uri url))
                return;

            _ = CompletionSource.TrySetResult(url.Query);
        }

        /// <summary>
        /// Closing before a redirect cancels the source. CustomBrowser.InvokeAsync then sees a
        /// TaskCanceledException and reports a user cancel. After a result has been set, this has
        /// no effect.
        /// </summary>
        void AuthDialog_Closed(object sender, EventArgs e)
        {
            _ = (CompletionSource?.TrySetCanceled());
        }

        /// <summary>
        /// Closing runs AuthDialog_Closed, so skipping counts as a cancellation.
        /// </summary>
        private void Skip_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the local error page. errMessage and host are HTML-encoded, while errType and the
        /// localized texts are inserted unchanged, which lets causeSupport keep its link markup.
        /// </summary>
        private string WebErrHtml(string errType, string errMessage, string host)
        {
            string causeSupport = Localization.Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE1;
            // The "%1" placeholder in the first cause becomes a "Support" link to the configured
            // HelpUrl, opened in a new target.
            causeSupport = causeSupport.Replace("%1", "<a href='" + AppConfiguration.GetConfiguration(false).HelpUrl + "' target='_blank'>Support</a>");
            string internetRestrictions = Localization.Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE2;

            errMessage = System.Net.WebUtility.HtmlEncode(errMessage);

            string strMsg;
            // With a host, an extra line from IDS_EPULSE_SERVICE_NAME names it, with "%1" replaced
            // by the encoded host. A null or empty host gives the same page without that line.
            if (!string.IsNullOrEmpty(host))
            {
                string strUri = Localization.Resources.IDS_EPULSE_SERVICE_NAME;
                strUri = strUri.Replace("%1", System.Net.WebUtility.HtmlEncode(host));
                strMsg = @"
                        <html>
                            <head>
                            </head>
                            <body style='background-color: #f5f5f5;'>
                                <div style='margin:auto; padding: 10px;'>
                                    <h2 style='text-align: center;'>" + errType + @"</h2>
                                    <p style='text-align: center;'>" + strUri + @"</p>
                                    <br>
                                    <p style='text-align: center;'>" + errMessage + @"</p>
                                    <br>
                                    <br>
                                    <h3 style='text-align: center;'>" + Localization.Resources.IDS_POSSIBLE_CAUSES + @"</h3>
                                    <ul>
                                        <li>
											" + causeSupport + @"                                            
                                        </li>
                                        <li>
											" + internetRestrictions + @"
										</li>
                                    </ul>
                                </div>
                            </body>
                        </html>
                    ";
            }
            else
            {
                strMsg = @"
                        <html>
                            <head>
                            </head>
                            <body style='background-color: #f5f5f5;'>
                                <div style='margin:auto; padding: 10px;'>
                                    <h2 style='text-align: center;'>" + errType + @"</h2>                             
                                    <br>
                                    <p style='text-align: center;'>" + errMessage + @"</p>
                                    <br>
                                    <br>
                                    <h3 style='text-align: center;'>" + Localization.Resources.IDS_POSSIBLE_CAUSES + @"</h3>
                                    <ul>
                                        <li>
											" + causeSupport + @"                                            
                                        </li>
                                        <li>
											" + internetRestrictions + @"
										</li>
                                    </ul>
                                </div>
                            </body>
                        </html>
                    ";
            }



            return strMsg;
        }
    }
}
