/*
 * Hands every absolute http or https resource URL that the embedded browser is about to load to
 * the default system browser, and still lets the embedded load go ahead. If starting the external
 * browser throws, the error is logged and the load continues.
 */
using CefSharp;

namespace Quadato.IdentityClient.Core
{
    using System;
    using CefSharp.Handler;
    using Quadato.IdentityClient.Common;
    using CefSharp.Callback;
    using System.Diagnostics;


    public class CustomResourceRequestHandler : ResourceRequestHandler
    {
        protected override CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {

            try
            {
                // Relative or unparsable URLs, and schemes other than http and https, are skipped
                // without opening anything.
                if (Uri.TryCreate(request.Url, UriKind.Absolute, out var oUri)
                    && (oUri.Scheme == Uri.UriSchemeHttp || oUri.Scheme == Uri.UriSchemeHttps))
                    Process.Start(oUri.AbsoluteUri);
            }
            catch (System.Exception oEx)
            {
                Global.Logger?.ErrorFormat("OnBeforeResourceLoad - cannot open page in a default Browser.", oEx);
            }
            return CefReturnValue.Continue;
        }
    }
}
