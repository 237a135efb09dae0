using IdentityModel.OidcClient.Browser;
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Quadato.IdentityClient.Common;
using Quadato.IdentityClient.Core.Localization;
using Quadato.IdentityClient.Core.Common;
using System.Web;
using System.Windows.Threading;
using System.Threading;

namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Browser used by the OIDC client: it shows the login page in a dialog and gets the result
    /// from the redirect to a local callback port.
    /// </summary>
    public class CustomBrowser : IBrowser
    {
        public int Port { get; }
        public static List<Cookie> CookieList { get; private set; }
        private readonly Window owner;
        private IAuthDialog authDlg;
        public Thread _listenerThread;

        /// <summary>
        /// The port is chosen once per instance, so the redirect URI stays the same for sign-in and
        /// sign-out.
        /// </summary>
        public string RedirectUri => $"http://localhost:{Port}/callback";

        public string PostLogoutRedirectUri => RedirectUri;

        CustomBrowser(Window owner)
        {
            this.owner = owner;
            Port = Mgmt.Port;
        }

        public static CustomBrowser GetBrowser(Window owner)
        {
            CustomBrowser _browser = new CustomBrowser(owner);
            // The dialog is created synchronously on the application dispatcher so it belongs to
            // the UI thread; if no dispatcher exists, authDlg stays null.
#if WPF_WINDOWS // the two dialogs are WPF windows, built only where their XAML compiles (see README)
            EAuthorization.GetInstance().AppDispatcher?.Invoke(() =>
            {
                if (Global.UseWebView2)
                {
                    _browser.authDlg = new AuthDialogWebView2(null, _browser.RedirectUri);
                }
                else
                {
                    _browser.authDlg = new AuthDialog(null, _browser.RedirectUri);
                }
            });
#endif
            return _browser;
        }

        public void ShowMessageInBrowser(string strMessage)
        {
            if (authDlg != null)
            {
                try
                {
                    TaskCompletionSource<string> completionSource = new TaskCompletionSource<string>();
                    authDlg.CompletionSource = completionSource;
                    authDlg.SetBrowserCustomMessage(strMessage);
                    AuthDialogData completionData = new AuthDialogData { operation = AuthDialogOperation.Show, completionSource = completionSource };
                    authDlg.SetData(completionData);
                    // Blocks the calling thread until the dialog completes or is closed; a
                    // cancellation surfaces as an exception and is ignored.
                    completionSource.Task.Wait();
                }
                catch (Exception)
                {
                    //noop
                }
            }
        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken)
        {
            using (var listener = new CallbackListener(Port))
            {
                BrowserResult result = new BrowserResult();
                try
                {
                    TaskCompletionSource<string> completionSource = new TaskCompletionSource<string>();

                    // The listener answers the browser's callback request so its load finishes;
                    // the result itself is read from the browser, not from the listener.
                    listener.WaitForCallback();

                    AuthDialogData completionData = new AuthDialogData { operation = (DisplayMode.Visible == options.DisplayMode) ? AuthDialogOperation.Show : AuthDialogOperation.Hide, completionSource = completionSource, strUrl = options.StartUrl };
                    authDlg.SetData(completionData);

                    string input = string.Empty;
                    if (DisplayMode.Hidden == options.DisplayMode)
                    {
                        // Wait for timeout of 60 seconds. Otherwise set an exception.
                        if (!completionSource.Task.Wait(60000))
                        {
                            if (!completionSource.TrySetException(new TimeoutException()))
                            {
                                throw new TimeoutException();
                            }
                        }

                        input = completionSource.Task.Result;
                    }
                    else
                    {
                        input = await completionSource.Task;
                    }

                    // An empty response is accepted only when the end URL equals the redirect URI,
                    // as happens for sign-out.
                    if ((String.IsNullOrWhiteSpace(input)) && string.CompareOrdinal(options.EndUrl, RedirectUri) != 0)
                    {
                        result = new BrowserResult()
                        {
                            ResultType = BrowserResultType.UnknownError,
                            Error = Resources.IDS_ERROR_SIGNIN_FAILED
                        };
                    }
                    else
                    {
                        result = new BrowserResult()
                        {
                            ResultType = BrowserResultType.Success,
                            Response = input,
                        };
                    }
                }
                catch (TaskCanceledException tcex)
                {
                    result = new BrowserResult()
                    {
                        ResultType = BrowserResultType.UserCancel,
                        Error = tcex.Message + tcex.InnerException?.Message,
                    };
                    // Marks a user cancellation for code elsewhere that reads this state.
                    Mgmt.IsOperationCanceled = true;
                }
                catch (TimeoutException tex)
                {
                    result = new BrowserResult()
                    {
                        ResultType = BrowserResultType.Timeout,
                        Error = tex.Message + tex.InnerException?.Message,
                    };
                }
                catch (HttpException hex)
                {
                    result = new BrowserResult()
                    {
                        ResultType = BrowserResultType.HttpError,
                        Error = hex.Message + hex.InnerException?.Message,
                    };
                }
                catch (Exception ex)
                {
                    result = new BrowserResult()
                    {
                        ResultType = BrowserResultType.UnknownError,
                        Error = ex.Message + ex.InnerException?.Message,
                    };
                }
                finally
                {
                    // Cookies are read only from the WebView2 dialog and before closing it, since
                    // closing disposes the browser.
#if WPF_WINDOWS
                    var wv2dialog = authDlg as AuthDialogWebView2;
                    if (wv2dialog != null)
                    {
                        CookieList = await wv2dialog.GetCookiesAsync();
                    }
#endif
                    AuthDialogData completionData = new AuthDialogData { operation = AuthDialogOperation.Close };
                    authDlg.SetData(completionData);
                }

                return result;
            }
        }
    }
}
