using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;
using Xunit;

namespace Quadato.IdentityClient.Core.Tests
{
    public class CustomBrowserTests
    {
        [Fact]
        public async Task InvokeAsync_TurnsTheDialogsAnswerIntoTheBrowserResult()
        {
            // The WPF dialog is not built here: a headless one is handed in where GetBrowser keeps it.
            CustomBrowser browser = CustomBrowser.GetBrowser(null);
            var dialog = new RedirectDialog(browser.RedirectUri);
            typeof(CustomBrowser).GetField("authDlg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(browser, dialog);

            BrowserResult result = await browser.InvokeAsync(new BrowserOptions("http://127.0.0.1/authorize", browser.RedirectUri + "?"), CancellationToken.None);
            Assert.Equal(BrowserResultType.Success, result.ResultType);
            Assert.Equal("?code=1&state=2", result.Response);
            Assert.True(dialog.Closed);

            dialog.Answer = string.Empty;
            result = await browser.InvokeAsync(new BrowserOptions("http://127.0.0.1/authorize", browser.RedirectUri + "?"), CancellationToken.None);
            Assert.Equal(BrowserResultType.UnknownError, result.ResultType);
            Assert.StartsWith("Sign-in failed", result.Error);
        }

        /// <summary>
        /// Stands for the sign-in window: on Show it opens the redirect address (the callback
        /// listener answers it) and completes with the query, as the window does when the page
        /// reaches the redirect address.
        /// </summary>
        private class RedirectDialog : IAuthDialog
        {
            private readonly string _redirectUri;

            public RedirectDialog(string redirectUri)
            {
                _redirectUri = redirectUri;
            }

            public string Answer { get; set; } = "?code=1&state=2";
            public bool Closed { get; private set; }
            public TaskCompletionSource<string> CompletionSource { get; set; }

            public void SetData(AuthDialogData data)
            {
                if (data.operation == AuthDialogOperation.Close)
                {
                    Closed = true;
                    return;
                }
                using (var http = new HttpClient())
                {
                    http.GetAsync(_redirectUri + Answer).Wait();
                }
                data.completionSource.TrySetResult(Answer);
            }

            public void SetBrowserCustomMessage(string host)
            {
            }
        }
    }
}
