/*
 * Three tests cover parts of the sign-in client. RefreshToken with a null first argument must
 * return an error result, CallbackListener must answer a redirect on its port, and
 * Utility.CheckResponse must format a failed response's status and errors. UseConfigurationService
 * is also used by ReadmeExample to point the configuration service at a chosen address.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Quadato.IdentityClient.Core.Tests
{
    public class AuthenticationHandlerTests
    {
        private const string ClientId = "DesktopPlatform";

        [Fact]
        public async Task RefreshToken_WithoutTheServiceAddress_ReturnsTheLookupError()
        {
            // Nothing in this test serves this address, and the first argument to RefreshToken is
            // null. The result must be an error with no access token, not an exception.
            UseConfigurationService($"http://127.0.0.1:{Mgmt.Port}");

            var result = await new AuthenticationHandler().RefreshToken(null, ClientId, "refresh", CancellationToken.None);

            Assert.True(result.IsError);
            Assert.Null(result.AccessToken);
        }

        [Fact]
        public async Task CallbackListener_AnswersTheRedirect()
        {
            int port = Mgmt.Port;
            using (var listener = new CallbackListener(port))
            using (var http = new HttpClient())
            {
                // WaitForCallback is called before the request is sent, so the listener is already
                // waiting when the redirect with code and state arrives.
                listener.WaitForCallback();
                var response = await http.GetAsync($"http://localhost:{port}/callback?code=1&state=2");
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            }
        }

        [Fact]
        public async Task CheckResponse_ListsTheServiceErrors()
        {
            var response = new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent("{\"errors\":[\"first\",\"second\"]}") };

            // The two listed errors appear joined by single spaces after "Errors:" and two spaces.
            // An OK response with no content gives the empty string.
            Assert.Equal("StatusCode=BadRequest.\n Errors:  first second", await Utility.CheckResponse(response));
            Assert.Equal(string.Empty, await Utility.CheckResponse(new HttpResponseMessage(HttpStatusCode.OK)));
        }

        /// <summary>Points the configuration service setting at this machine and forgets found addresses.</summary>
        internal static void UseConfigurationService(string address)
        {
            // The configuration address is set first and the cache of found service addresses is
            // cleared after it, so later lookups go to the new address instead of reusing
            // addresses found before.
            AppConfiguration.GetConfiguration().ConfigurationServiceUrl = address;
            Mgmt.ServiceUrlDic.Clear();
        }
    }
}
