using CefSharp;
using CefSharp.Wpf;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;

namespace Quadato.IdentityClient.Core
{
	/// <summary>
	/// Handles creating resources during the lifespan of the browser. CreatePopupWindow
	/// is called on a non-UI thread for Windowless browsers, it requires WPF to work so we
	/// schedule that work on the UI thread.
	/// </summary>
	/// <seealso cref="CefSharp.ILifeSpanHandler" />
	public class WebControlLifeSpanHandler : ILifeSpanHandler
	{
		/// <summary>
		/// Called before a popup window is created.
		/// Popups are hosted in a new WPF window, every other target is opened in the default browser.
		/// Returning true will cancel creation of the popup window.
		/// </summary>
		/// <param name="browserControl">The browser element that is handling the popup.</param>
		/// <param name="browser">The browser.</param>
		/// <param name="frame">The frame.</param>
		/// <param name="targetUrl">The target URL.</param>
		/// <param name="targetFrameName">Name of the target frame.</param>
		/// <param name="targetDisposition">The target disposition.</param>
		/// <param name="userGesture">The user gesture.</param>
		/// <param name="popupFeatures">The popup features.</param>
		/// <param name="windowInfo">Window Info - if you want to customize the <see cref="IWindowInfo"/>.</param>
		/// <param name="browserSettings">Browser Settings - if you want to customize the <see cref="IBrowserSettings"/> of the newly created browser.</param>
		/// <param name="noJavascriptAccess">Enable this flag to disable scripted access to the new window (sets nJavaScriptOpenWindowsDisallowed in browserSettings)</param>
		/// <param name="newBrowser">the newly created browser</param>
		/// <returns>Return true to cancel creation of the popup window or false to allow creation using default logic.</returns>
		public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
		   WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo,
		   IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
		{
			// Any exception below falls through to the cancel path, so a failure never leaves a
			// half-built popup.
			try
			{
				// Only script-opened popups get a hosted window; links meant for a new tab or
				// window are cancelled here and handed to the system.
				if (targetDisposition == WindowOpenDisposition.NewPopup)
				{
					// CreatePopupWindow marshals onto the WPF dispatcher, so this call blocks the
					// CEF thread until the window exists.
					newBrowser = CreatePopupWindow(browserControl, targetFrameName, windowInfo);
					// False lets CEF create the popup into the browser passed back in newBrowser.
					return false;
				}
				else if (IsBrowsableUrl(targetUrl))
				{
					// The scheme check keeps file, javascript and custom-protocol targets from
					// reaching Process.Start.
					Mgmt.OpenPageInDefaultBrowser(targetUrl);
				}
			}
			catch (Exception ex)
			{
				EAuthorization.GetInstance().Logger.ErrorFormat("SetProxy - cannot open page in default browser. Error= {0}", ex);
			}

			// Every path other than the popup cancels creation; newBrowser must still be assigned
			// because it is an out parameter.
			newBrowser = null;
			return true;
		}

		/// <summary>
		/// Checks that the URL is an absolute web or mail link that may be handed to the default handler.
		/// </summary>
		/// <param name="url">The URL to check.</param>
		/// <returns>true for http, https and mailto URLs, false otherwise.</returns>
		private static bool IsBrowsableUrl(string url)
		{
			return Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
		}

		/// <summary>
		/// Create the popup window and return as a ChromiumWebBrowser,
		/// Before using note this method is being called on the CEF UI Thread
		/// so you may need to call <see cref="Dispatcher.Invoke(Delegate)" />
		/// </summary>
		/// <param name="browserControl">The original browser that the popup originated from.</param>
		/// <param name="targetFrameName"> target frame name that would be used to create the popup window.</param>
		/// <param name="windowInfo">The window information.</param>
		/// <returns>IWebBrowser.</returns>
		private IWebBrowser CreatePopupWindow(IWebBrowser browserControl, string targetFrameName, IWindowInfo windowInfo)
		{
			var chromiumWebBrowser = browserControl as ChromiumWebBrowser;
			ChromiumWebBrowser popupChromiumWebBrowser = null;
			// CEF marks an unset coordinate or size with int.MinValue; NaN makes the WPF window
			// fall back to its default placement and size for that value.
			double windowX = windowInfo.X == int.MinValue ? double.NaN : windowInfo.X;
			double windowY = windowInfo.Y == int.MinValue ? double.NaN : windowInfo.Y;
			double windowWidth = windowInfo.Width == int.MinValue ? double.NaN : windowInfo.Width;
			double windowHeight = windowInfo.Height == int.MinValue ? double.NaN : windowInfo.Height;

			/*
			 * This is when a popup chromed window is needed, such as propmt, alert, confirm( dialog boxes)
			 */
			chromiumWebBrowser.Dispatcher.Invoke(() =>
			{
				// Looked up on the UI thread because WPF tree access from the CEF thread would
				// throw.
				var owner = Window.GetWindow(chromiumWebBrowser);

				popupChromiumWebBrowser = new ChromiumWebBrowser();
				// Must run before the control is shown so it attaches to the browser CEF creates,
				// not a fresh navigation.
				popupChromiumWebBrowser.SetAsPopup();
				// The popup shares this handler so its own popups and its close follow the same
				// rules.
				popupChromiumWebBrowser.LifeSpanHandler = this;

				var popupWindow = new Window()
				{
					Left = windowX,
					Top = windowY,
					Width = windowWidth,
					Height = windowHeight,
					Content = popupChromiumWebBrowser,
					Owner = owner,
					Title = targetFrameName
				};

				// EnsureHandle creates the native window without showing it; OnAfterCreated shows
				// it once the browser exists.
				var interopHelper = new WindowInteropHelper(popupWindow);
				var handle = interopHelper.EnsureHandle();

				// CEF renders the popup offscreen with this window as parent, matching how the WPF
				// control draws.
				windowInfo.SetAsWindowless(handle);

				// Disposing the browser on close frees its CEF resources; nothing else holds a
				// reference to it.
				popupWindow.Closed += (o, e) =>
				{
					if (o is Window window)
					{
						if (window.Content is IWebBrowser browser)
						{
							browser.Dispose();
							browser = null;
						}
					}
				};
			});

			// Assigned inside the synchronous Invoke, so it is set by the time this returns.
			return popupChromiumWebBrowser;
		}

		/// <summary>
		/// Called after a new browser is created.
		/// Use this opportunity to update your UI.
		/// </summary>
		/// <param name="browserControl">The browserControl control.</param>
		/// <param name="browser">The browser.</param>
		public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
		{
			// look for popup windows
			if (!browser.IsDisposed && browser.IsPopup)
			{
				var chromiumWebBrowser = browserControl as ChromiumWebBrowser;
				chromiumWebBrowser.Dispatcher.Invoke(() =>
				{
					var popupWindow = Window.GetWindow(chromiumWebBrowser);

					// Only a window whose content is this very control is shown, so an owner
					// window holding other content is left alone.
					if (popupWindow != null && popupWindow.Content == browserControl)
					{
						popupWindow.Show();
					}
				});
			}
		}

		/// <summary>
		/// Called before a window is closed.
		/// </summary>
		/// <param name="browserControl">The browser control that is handling the popup.</param>
		/// <param name="browser">The browser.</param>
		/// <returns>Return true to cancel the close.</returns>
		public bool DoClose(IWebBrowser browserControl, IBrowser browser)
		{
			// False lets the browser close normally with no cancellation.
			return false;
		}

		/// <summary>
		/// Called after a browser has been destroyed, UI can be updated or other logic can be executed when a browser closes.
		/// </summary>
		/// <param name="browserControl"></param>
		/// <param name="browser">The browser.</param>
		public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
		{
			// close popup windows
			if (!browser.IsDisposed && browser.IsPopup)
			{
				var chromiumWebBrowser = browserControl as ChromiumWebBrowser;
				chromiumWebBrowser.Dispatcher.Invoke(() =>
				{
					var popupWindow = Window.GetWindow(chromiumWebBrowser);

					// Same content check as in OnAfterCreated, so only the hosting popup window is
					// closed.
					if (popupWindow != null && popupWindow.Content == browserControl)
					{
						popupWindow.Close();
					}
				});
			}
		}
	}
}
