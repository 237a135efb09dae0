/*
 * Context-menu handler for a CefSharp browser that takes out the View Source and Print entries and
 * otherwise leaves menu display and commands to CEF's default handling.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using CefSharp;

namespace Quadato.IdentityClient.Core
{
    public class CustomMenuHandler : IContextMenuHandler
    {
        public bool OnBeforeContextMenu(IWebBrowser browser)
        {
            return false;
        }

        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            //remove "View Source" and "Print" menu items
            model.Remove(CefMenuCommand.ViewSource); 
            // Remove works on the model CEF passes in, so each menu shown is trimmed anew.
            model.Remove(CefMenuCommand.Print);
        }

        /// <summary>
        /// Returning false lets CEF carry out the chosen command itself.
        /// </summary>
        public bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
        {
            
        }

        /// <summary>
        /// False means CEF shows its own menu, built from the model trimmed above.
        /// </summary>
        public bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
}
