/*
 * Trims the embedded browser's right-click menu: Print and View Source are removed before the menu
 * is shown. The other CefSharp callbacks return false, so CefSharp keeps its default behaviour for
 * running the menu and handling the chosen command.
 */
namespace Quadato.IdentityClient.Core
{
    using CefSharp;
    using CefSharp.Wpf;
    using System.Collections.Generic;
    using System.Windows;
    public class ContextMenuHandler : IContextMenuHandler
    {
        public bool OnBeforeContextMenu(IWebBrowser browser)
        {
            return false;
        }

        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Removing the entries from the model changes only this menu instance. It is applied
            // again on every right-click.
            model.Remove(CefMenuCommand.Print);
            model.Remove(CefMenuCommand.ViewSource);
        }

        public bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
}
