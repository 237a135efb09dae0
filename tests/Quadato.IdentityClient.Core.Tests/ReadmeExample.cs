/*
 * One test runs the sign-in flow end to end. It starts a local sign-in server on Mgmt.Port and
 * points the configuration service at it. It stores and reloads the authentication data, refreshes
 * the loaded token and clears the stored data. The assertions run last, on the refresh result.
 */
using System.Threading;
using System.Threading.Tasks;
using IdentityServer;
using Xunit;

namespace Quadato.IdentityClient.Core.Tests
{
    /// <summary>The README's example: store, load, refresh against the sign-in stand-in, clear.</summary>
    public class ReadmeExample
    {
        [Fact]
        public async Task StoreLoadRefreshClear()
        {
            // The server is disposed when the block ends, after Clear and the assertions.
            using (var server = new SignInServer($"http://127.0.0.1:{Mgmt.Port}/", "5b0f3c2e-9d1a-4c47-8f0e-2a6d7c1b9e44", "Test User", "test.user@localhost"))
            {
                server.Start();
                // Configuration must point at server.Authority before RefreshToken runs, so that
                // the service address is looked up there.
                AuthenticationHandlerTests.UseConfigurationService(server.Authority);

                UserClientAuthData.SetAuthenticationData(new AuthenticationData { ClientId = "DesktopPlatform", RefreshToken = server.SignIn("DesktopPlatform") });
                UserClientAuthData.Store("DesktopPlatform");
                // The token used for the refresh is the one read back by Load, so the refresh also
                // checks that Store and Load kept it.
                UserClientAuthData.Load("DesktopPlatform");
                string refreshToken = UserClientAuthData.GetAuthenticationData().RefreshToken;
                var result = await new AuthenticationHandler().RefreshToken(null, "DesktopPlatform", refreshToken, CancellationToken.None);
                // Clear runs before the assertions, so a failed assertion still leaves no stored
                // data for this client id.
                UserClientAuthData.Clear("DesktopPlatform");

                Assert.False(result.IsError, result.Error);
                Assert.False(string.IsNullOrEmpty(result.AccessToken));
                // The refresh must return a refresh token different from the one sent in.
                Assert.NotEqual(refreshToken, result.RefreshToken);
            }
        }
    }
}
