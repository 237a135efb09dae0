/*
 * Hosts an OAuth-style sign-in page in a WebView2 window and hands the query string of the
 * redirect URL back through a TaskCompletionSource. OnContentRendered builds the WebView2
 * environment with proxy arguments, locale and a user data folder. The initialization-completed
 * handler then sets the culture cookie, loads any URL stored while the browser was not ready, and
 * may show a connection error page. SetData moves Show, Hide and Close requests onto the
 * application dispatcher. NavigationCompleted finishes the task once the browser reaches the
 * redirect URI, and closing the window cancels it.
 */
namespace Quadato.IdentityClient.Core
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using Quadato.IdentityClient.Common;
	using IdentityModel.Client;
	using Microsoft.Web.WebView2.Core;
	using Net = System.Net;
	using Threading = System.Threading.Tasks;
	using Window = System.Windows.Window;

	/// <summary>
	///     Interaction logic for WebView2-based Auth.xaml
	/// </summary>
	public partial class AuthDialogWebView2 : Window, IAuthDialog
	{
		#region constructor

		public AuthDialogWebView2(Window owner, string redirectUri, Threading.TaskCompletionSource<string>? source = default,
			bool bShowConnectionError = false, string? strMessage = default)
		{
			// With no source passed in, a fresh completion source is created, so CompletionSource
			// is never null after construction.
			CompletionSource = source ?? new Threading.TaskCompletionSource<string>();
			_isCustomErrorMessageAvailable = bShowConnectionError;
			_strMessage = strMessage;
			this.redirectUri = redirectUri;
			Owner = owner;
			InitializeComponent(); // generated method from xaml

			// add configserver url to title if configserver is not fallback
			var config = AppConfiguration.GetConfiguration();
			// The service URL, version and environment are added to the title only when the
			// configured service URL differs from the fallback one.
			if (config.ConfigurationServiceUrl != config.FallbackConfigurationServiceUrl)
			{
				Title += string.Format(" - {0} - Version: {1} - Environment: {2}", config.ConfigurationServiceUrl,
					config.ConfigurationServiceVersion, config.Environment);
			}

			Closed += AuthDialog_Closed;

			Browser.NavigationStarting += Browser_NavigationStarting;
			Browser.NavigationCompleted += Browser_NavigationCompleted;
		}

		protected override void OnActivated(EventArgs e)
		{
			// Each activation turns the indeterminate progress bar on; a completed navigation
			// turns it off again.
			SetProgressBarVisibility(true);
		}
		protected override async void OnContentRendered(EventArgs e)
		{
			try
			{
				// The proxy switches become extra browser arguments and Global.Locale becomes the
				// browser language, so both must be set before the environment exists.
				var oCoreWebView2EnvironmentOptions = new CoreWebView2EnvironmentOptions(GetAdditionalBrowserArgumentsForProxy(), Global.Locale, null);
				oCoreWebView2EnvironmentOptions.AllowSingleSignOnUsingOSPrimaryAccount = Global.AllowSingleSignOnUsingOSPrimaryAccount;

				var env = await CoreWebView2Environment.CreateAsync(null, Global.WebView2UserDataPath, oCoreWebView2EnvironmentOptions);
				// A failure while creating the environment or the core is swallowed, and the
				// window stays open with no working browser content.
				await Browser.EnsureCoreWebView2Async(env);
			}
			catch (Exception ex)
			{
			}
		}
		#endregion

		#region private methods and fields

		/// <summary>
		/// The prefix that a navigated URL must start with before its query is treated as the
		/// sign-in result.
		/// </summary>
		private readonly string redirectUri;
		/// <summary>
		/// Text shown in the error page; it is set by the constructor or by
		/// SetBrowserCustomMessage.
		/// </summary>
		private string? _strMessage;
		/// <summary>
		/// Set when an error page is pending; ShowCustomMessageInBrowser clears it so the page
		/// appears only once per request.
		/// </summary>
		private bool _isCustomErrorMessageAvailable;
		/// <summary>
		/// URL held back while WebView2 is not ready; the initialization handler loads it once and
		/// then clears it.
		/// </summary>
		private string? _strUrl;

		/// <summary>
		/// add to the launch browser parameter, the proxy configuration
		/// </summary>
		/// <returns></returns>
		private string? GetAdditionalBrowserArgumentsForProxy()
		{
			var configuration = EAuthorization.GetInstance().AuthOptions.ProxyConfiguration;
			// No arguments are added when there is no proxy configuration, when it is inactive, or
			// when the system proxy is used.
			if (configuration is object && configuration.Active && configuration.UseSystemProxy == false)
			{
				if (!string.IsNullOrEmpty(configuration.ScriptAddress))
				{
					// A PAC script address takes precedence over a fixed proxy address.
					return $"--proxy-pac-url=\"{configuration.ScriptAddress}\"";
				}

				if (!string.IsNullOrEmpty(configuration.Address))
				{
					// For example, Address "proxy" and Port 8080 give --proxy-server="proxy:8080".
					return $"--proxy-server=\"{configuration.Address}:{configuration.Port}\"";
				}

				// An active custom proxy with neither a script nor an address forces direct
				// connections.
				return "--proxy-server=\"direct://\"";
			}
			return null;
		}



		private void SetProgressBarVisibility(bool visible)
		{
			if (visible)
			{
				MyProgressBar.IsIndeterminate = true;
				MyProgressBar.Visibility = Visibility.Visible;
			}
			else
			{
				MyProgressBar.IsIndeterminate = false;
				MyProgressBar.Visibility = Visibility.Hidden;
			}
		}
		/// <summary>
		/// Stays false until the core reports success; the show methods, the cookie helpers and the
		/// error page all check it before touching Browser.CoreWebView2.
		/// </summary>
		private bool _isCoreWebView2Initialized = false;
		private async void Browser_CoreWebView2_InitializationCompleted(object? sender, CoreWebView2InitializationCompletedEventArgs e)
		{
			_isCoreWebView2Initialized = e.IsSuccess;
			
			if (_isCoreWebView2Initialized)
			{
				// These handlers are attached only after success, because CoreWebView2 is not
				// usable before then.
				Browser.CoreWebView2.ContextMenuRequested += Browser_CoreWebView2_ContextMenuRequested;
				Browser.CoreWebView2.BasicAuthenticationRequested += BasicAuthenticationRequested;

				var serviceUrlInfo = await EPulseHandler.GetEpulseServiceUrl("identityservice");
				// The culture cookie is set before the pending URL is loaded, so the first request
				// can already carry the language.
				SetQuadatoCultureCookie(serviceUrlInfo.serviceUrl);

				if (!string.IsNullOrEmpty(_strUrl))
				{
					Browser.Source = new Uri(_strUrl);
					_strUrl = null;
				}

				string host = string.Empty;
				string? currentUrl = Browser?.Source?.ToString();
				// A well-formed current source gives scheme plus "://" plus host, without path or
				// query; an empty or malformed one falls back to Mgmt.Host.
				if (!string.IsNullOrEmpty(currentUrl) && Uri.IsWellFormedUriString(currentUrl, System.UriKind.RelativeOrAbsolute))
				{
					try
					{
						var uri = Browser.Source;
						host = uri.Scheme + "://" + uri.Host;
					}
					catch (Exception ex)
					{
					}
				}
				else
				{
					host = Mgmt.Host;
				}

				ShowCustomMessageInBrowser(host);
			}

		}

		private void BasicAuthenticationRequested(object? sender, CoreWebView2BasicAuthenticationRequestedEventArgs args)
		{
			EProxyConfiguration proxy = EAuthorization.GetInstance().AuthOptions.ProxyConfiguration;
			if (proxy is not null)
			{
				args.Response.UserName = string.IsNullOrWhiteSpace(proxy.Domain) ? proxy.User : proxy.Domain + "\\" + proxy.User;
				args.Response.Password = proxy.Password;
			}
		}

		private void Browser_CoreWebView2_ContextMenuRequested(object? sender, CoreWebView2ContextMenuRequestedEventArgs args)
		{
			IList<CoreWebView2ContextMenuItem> menuList = args.MenuItems;
			// The loop runs backwards so that RemoveAt does not shift items not yet visited.
			for (int i = menuList.Count - 1; i >= 0; --i)
			{
				CoreWebView2ContextMenuItem menuItem = menuList[i];
				switch (menuItem.Name.ToLower())
				{
					case "forward":
					case "back":
					case "undo":
					case "redo":
					case "cut":
					case "copy":
					case "paste":
					case "selectall":
						break;
					// Every item not named above, compared in lower case, is removed from the
					// context menu.
					default:
						{
							menuList.RemoveAt(i);
							break;
						}
				}
			}
		}

		private void ShowCustomMessageInBrowser(string host)
		{
			if (_isCustomErrorMessageAvailable && _isCoreWebView2Initialized)
			{
				try
				{
					Global.Logger?.Info("Show Html error page: " + _strMessage);

					// The flag is cleared before the attempt, so a failed load is not retried on a
					// later call.
					this._isCustomErrorMessageAvailable = false;
					var bErrorShowed = false;

					try
					{
						// The heading depends on whether the stored connection error is a missing
						// internet connection; the message and host go into the page body.
						var errHtml = WebErrHtml((ErrorConectionType.NoInternetConnection == Mgmt.ConnectionError) ? Localization.Resources.IDS_ERROR_NO_INTERNET_CONNECTION : Localization.Resources.IDS_ERROR_INTERNET_CONNECTION, _strMessage, host);
						Browser.NavigateToString(errHtml);
						bErrorShowed = true;
					}
					catch (Exception)
					{
						// ignore this exception
					}
					Global.Logger?.Error(bErrorShowed ? "Html error page loaded successfully!" : "Html error page could not be loaded!");
				}
				catch (Exception)
				{
				}
			}
		}
		#endregion

		#region IAuthDialog members

		public Threading.TaskCompletionSource<string> CompletionSource { get; set; }

		public void SetBrowserCustomMessage(string strMessage)
		{
			this._strMessage = strMessage;
			// The message is shown through ShowCustomMessageInBrowser, which in this class runs
			// from the initialization-completed handler.
			this._isCustomErrorMessageAvailable = true;
		}
		
		/// <summary>
		/// This property is not used any more in project (see AuthDialog.cs implementation).
		/// </summary>
		public bool IsBusy { get; set; }
		
		public void SetData(AuthDialogData data)
		{
			System.Windows.Threading.Dispatcher disp = EAuthorization.GetInstance().AppDispatcher;

			// Calls from other threads are queued on the application dispatcher without waiting,
			// so SetData may return before the operation runs; once shutdown has started the
			// request is dropped.
			if (!disp.CheckAccess())
			{
				if (!disp.HasShutdownStarted)
				{
#pragma warning disable VSTHRD110 // Observe result of async calls
					disp.InvokeAsync(() => SetDataInternal(data));
#pragma warning restore VSTHRD110 // Observe result of async calls
				}
			}
			else
			{
				SetDataInternal(data);
			}
		}
		private void SetDataInternal(AuthDialogData data)
		{
			// Operations other than Show, Hide and Close are ignored.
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
			}
		}

		private void ShowAuthDialog(string strUrl, Threading.TaskCompletionSource<string> completionSource)
		{
			// The new completion source replaces the old one, so later results and the cancel on
			// close go to this caller.
			CompletionSource = completionSource;

			if (!_isCoreWebView2Initialized)
			{
				_strUrl = strUrl;
			}
			else
			{
				Browser.Source = new Uri(strUrl);
			}
			WindowState = WindowState.Normal;
			ShowInTaskbar = true;

			// ShowDialog blocks until the window closes, so Activate runs only after that.
			ShowDialog();
			Activate();
		}

		private void ShowBrowserMinimized(string strUrl, Threading.TaskCompletionSource<string> completionSource)
		{
			CompletionSource = completionSource;

			if (!_isCoreWebView2Initialized)
			{
				_strUrl = strUrl;
			}
			else
			{
				Browser.Source = new Uri(strUrl);
			}

			WindowState = WindowState.Minimized;
			ShowInTaskbar = false;
			// Show followed by Hide creates the window so its browser can load the URL, while the
			// window stays hidden and out of the taskbar.
			Show();
			Hide();
		}

		private void CloseAuthDialog()
		{
			Close();
		}

		private void Browser_NavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e)
		{
			SetProgressBarVisibility(true);
		}

		private void Browser_NavigationCompleted(object? sender, CoreWebView2NavigationCompletedEventArgs e)
		{
			String sourceurl = Browser.Source.ToString();

			if (e.IsSuccess)
			{
				// Successful navigations to other URLs, such as the pages of the login flow, are
				// ignored.
				if (!sourceurl.StartsWith(redirectUri))
				{
					return;
				}
				Uri myUri;
				if (!Uri.TryCreate(sourceurl, UriKind.Absolute, out myUri))
				{
					return;
				}
				// keep it before callback to keep the state of the progress bar for next navigations
				SetProgressBarVisibility(false);
				// The query keeps its leading question mark; a redirect URI plus "?code=abc"
				// yields "?code=abc". TrySetResult has no effect if the task is already finished.
				CompletionSource.TrySetResult(myUri.Query);
			}
			else
			{
				SetProgressBarVisibility(false);

				Global.Logger?.Info("NavigationCompletedWithError - start");

				// This is expected:
				// ErrorCode: -2147467263, ErrorEvent: Aborted, NavigationCompleted: , WebErrorStatus: Unknown, Source: /testsystem/test.html?
				// code=test&scope=offline_access%20epulse.manage.test&state=00000000-0000-0000-0000-000000000000&session_state=00000000-0000-0000-0000-000000000000
				// Therefore, send code and may break condition will be ignored
				if (!String.IsNullOrWhiteSpace(redirectUri) && sourceurl.StartsWith(redirectUri))
				{
					Global.Logger?.Info("NavigationCompletedWithError - end");
					return;
				}

				if (CoreWebView2WebErrorStatus.ConnectionAborted == e.WebErrorStatus)
				{
					Global.Logger?.Info("NavigationCompletedWithError - end");
					return;
				}

				Global.Logger?.ErrorFormat("NavigationCompletedWithError - WebErrorStatus= {0}, FailedUrl= {1}", e.WebErrorStatus.ToString(), sourceurl);

				// Proxy authentication errors are only logged; other failures replace the page
				// with an error page that uses the failed URL as its host text.
				if (e.WebErrorStatus != CoreWebView2WebErrorStatus.ValidProxyAuthenticationRequired)
				{
					try
					{
						Browser.NavigateToString(WebErrHtml(Localization.Resources.IDS_ERROR_INTERNET_CONNECTION, e.WebErrorStatus.ToString(), sourceurl));
					}
					catch (Exception)
					{
						// ignore this exception
					}
				}

				Global.Logger?.Info("NavigationCompletedWithError - end");
			}
		}

		private async void AuthDialog_Closed(object? sender, EventArgs e)
		{
			// Canceling does nothing if a result was already set, so a finished sign-in is not
			// turned into a cancellation.
			CompletionSource?.TrySetCanceled();

			if (Global.PersistSessionCookies && _isCoreWebView2Initialized)
			{
				var serviceUrlInfo = await EPulseHandler.GetEpulseServiceUrl("identityservice");

				// save cookies before closing
				var theCookies = await Browser.CoreWebView2.CookieManager.GetCookiesAsync(serviceUrlInfo.serviceUrl);
				// Session cookies of the identity service get the latest possible expiry date, so
				// WebView2 keeps them in its user data folder after the window closes.
				foreach (var cookie in theCookies)
				{
					if (cookie.IsSession)
					{
						cookie.Expires = DateTime.MaxValue;
						Browser.CoreWebView2.CookieManager.AddOrUpdateCookie(cookie);
					}
				}
			}
		}

		private void Skip_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private string WebErrHtml(string errType, string? errMessage, string host)
		{
			var strPossibleCause1 = Localization.Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE1;
			// The %1 placeholder in the first cause text is replaced by a link to the configured
			// help URL.
			var spanHtmlTag = "<a href='" + AppConfiguration.GetConfiguration().HelpUrl + "' target='_blank'>Support</a>";
			strPossibleCause1 = strPossibleCause1.Replace("%1", spanHtmlTag);
			var strPossibleCause2 = Localization.Resources.IDS_INTERNET_CONNECTION_ERROR_CAUSE2;
			string errHtml;
			// With a host, the page gets an extra line naming the service, with %1 replaced by the
			// host; without one that line is left out.
			if (!string.IsNullOrEmpty(host))
			{
				var strServiceName = Localization.Resources.IDS_EPULSE_SERVICE_NAME;
				strServiceName = strServiceName.Replace("%1", host);

				 errHtml = $@"
                        <html>
                            <head>
                            </head>
                            <body style='background-color: #f5f5f5;'>
                                <div style='margin:auto; padding: 10px;'>
                                    <h2 style='text-align: center;'>{errType}</h2>
                                    <p style='text-align: center;'>{strServiceName}</p>
                                    <br>
                                    <p style='text-align: center;'>{errMessage}</p>
                                    <br>
                                    <br>
                                    <h3 style='text-align: center;'>{Localization.Resources.IDS_POSSIBLE_CAUSES}</h3>
                                    <ul>
                                        <li>
											{strPossibleCause1}                                            
                                        </li>
                                        <li>
											{strPossibleCause2}
										</li>
                                    </ul>
                                </div>
                            </body>
                        </html>
                    ";
			}
			else
			{
				errHtml = $@"
                        <html>
                            <head>
                            </head>
                            <body style='background-color: #f5f5f5;'>
                                <div style='margin:auto; padding: 10px;'>
                                    <h2 style='text-align: center;'>{errType}</h2>                             
                                    <br>
                                    <p style='text-align: center;'>{errMessage}</p>
                                    <br>
                                    <br>
                                    <h3 style='text-align: center;'>{Localization.Resources.IDS_POSSIBLE_CAUSES}</h3>
                                    <ul>
                                        <li>
											{strPossibleCause1}                                            
                                        </li>
                                        <li>
											{strPossibleCause2}
										</li>
                                    </ul>
                                </div>
                            </body>
                        </html>
                    ";
			}

			return errHtml;
		}

		/// <summary>
		/// Get all cookies from browser
		/// </summary>
		/// <returns>List containing all affected cookies. Returned cookies are from type System.Net.Cookie</returns>
		public async Threading.Task<List<Net.Cookie>> GetCookiesAsync()
		{
			var lNetCookies = new List<Net.Cookie>();
			// don't send the request on the UI thread, to avoid a dead lock
			System.Windows.Threading.Dispatcher disp = EAuthorization.GetInstance().AppDispatcher;
			// Cookies are read only when called from a thread other than the dispatcher's; a call
			// on the dispatcher thread, or one made after shutdown has begun, returns an empty
			// list.
			if (!disp.CheckAccess() && !disp.HasShutdownStarted)
			{
				// Invoke runs the async lambda on the dispatcher and returns its task, which is
				// awaited, so the list is filled before it is returned.
				await disp.Invoke(async () =>
				{
					// Request all cookies from browser, when the initialization is completed
					if (_isCoreWebView2Initialized)
					{
						var theCookies = await Browser.CoreWebView2.CookieManager.GetCookiesAsync(null);
						foreach (var cookie in theCookies)
						{
							lNetCookies.Add(cookie.ToSystemNetCookie());
						}
					}
				});
			}
			return lNetCookies;
		}

		/// <summary>
		/// Adds QUADATO.Culture cookie to provided domain of url with selected language
		/// </summary>
		/// <param name="serviceUrl"></param>
		private void SetQuadatoCultureCookie(string? serviceUrl)
		{
			if (_isCoreWebView2Initialized)
			{
				try
				{
					// A null or malformed service URL makes the Uri constructor throw, and the
					// cookie is then skipped without error.
					var uriservice = new Uri(serviceUrl);
					var urlhost = uriservice.Host;
					// For Locale "de-DE" the value "c=de-DE|uic=de-DE" is URL-encoded to
					// "c%3Dde-DE%7Cuic%3Dde-DE", set for the service host and path "/".
					var cookie = Browser.CoreWebView2.CookieManager.CreateCookie("QUADATO.Culture", Net.WebUtility.UrlEncode("c=" + Global.Locale + "|uic=" + Global.Locale), urlhost, "/");

					cookie.IsSecure = true;
					cookie.IsHttpOnly = false;
					// SameSite None together with IsSecure lets the cookie go with cross-site
					// requests over HTTPS; it expires five years after it is set.
					cookie.SameSite = CoreWebView2CookieSameSiteKind.None;
					cookie.Expires = DateTime.UtcNow.AddYears(5);
					Browser.CoreWebView2.CookieManager.AddOrUpdateCookie(cookie);

				}
				catch (Exception ex)
				{
					// ignore 
				}
			}
		}
		#endregion
	}
}
