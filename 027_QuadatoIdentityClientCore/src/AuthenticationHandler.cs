/*
 * Runs OpenID Connect sign-in, token refresh and sign-out against the identity service, whose
 * address is looked up at call time under the key "identityservice". Each of the three methods
 * follows the same path. It looks up the authority and, if the address is blank, returns the
 * lookup error wrapped in the matching result type. Otherwise it builds client options with a
 * fixed scope, a 60-second back-channel timeout and a proxy picked for the authority. It then
 * creates a new OidcClient and runs one operation with it.
 */
namespace Quadato.IdentityClient.Core
{
    using IdentityModel.Client;
    using IdentityModel.OidcClient;
    using IdentityModel.OidcClient.Browser;
    using IdentityModel.OidcClient.Results;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using Quadato.IdentityClient.Common;
    using Quadato.IdentityClient.Core.Interfaces;
    using System;

    public class AuthenticationHandler : IAuthenticationHandler
    {
        /// <summary>
        /// Each public method overwrites this field, so it holds only the client from the most
        /// recent operation.
        /// </summary>
        private OidcClient client;

        public async Task<LoginResult> LoginUser(Window owner,
            string clientId, CancellationToken cancellationToken,
            bool bShouldPromptLoginDialog = true)
        {
            var (url, error) = await EPulseHandler.GetEpulseServiceUrl("identityservice");

            var authority = url;
            // A null, empty or whitespace address stops the call before any browser or network
            // work, and the lookup error becomes the LoginResult's error.
            if (string.IsNullOrWhiteSpace(authority))
            {
                return new LoginResult(error);
            }
            // The options take their redirect URI from this browser, so it has to exist before the
            // options are built.
            var browser = CustomBrowser.GetBrowser(owner);
            var options = new OidcClientOptions
            {
                Authority = authority,
                ClientId = clientId,
                Scope = "openid profile MgmtService offline_access",
                FilterClaims = false,
                Browser = browser,
                RedirectUri = browser.RedirectUri,
                BackchannelTimeout = TimeSpan.FromSeconds(60)
            };
            // Back-channel requests, such as discovery and the token exchange, go through this
            // handler, whose proxy is chosen for the authority URL.
            options.BackchannelHandler = new HttpClientHandler
            {
                Proxy = Utility.GetProxy(authority)
            };
            client = new OidcClient(options);
            var request = new LoginRequest();
            
            var customFrontChannelParameters = new Parameters();

            // prompt=login makes the user enter credentials again even when a session exists.
            // prompt=none tries a silent sign-in from the existing session, so the browser is
            // hidden and the server answers with an error instead of showing a page.
            if (bShouldPromptLoginDialog)
            {
                customFrontChannelParameters.Add("prompt", "login");
            }
            else
            {
                customFrontChannelParameters.Add("prompt", "none");
                request.BrowserDisplayMode = DisplayMode.Hidden;
            }
            request.FrontChannelExtraParameters = customFrontChannelParameters;
            return await client.LoginAsync(request, cancellationToken);
        }

        public async Task<RefreshTokenResult> RefreshToken(Window owner, string clientId,
            string refreshToken, CancellationToken cancellationToken)
        {
            var (url, error) = await EPulseHandler.GetEpulseServiceUrl("identityservice");

            var authority = url;
            // As with sign-in and sign-out, the lookup error is passed back instead of building a
            // client.
            if (string.IsNullOrWhiteSpace(authority))
            {
                return new RefreshTokenResult { Error = error };
            }
            var browser = CustomBrowser.GetBrowser(owner);
            var options = new OidcClientOptions
            {
                Authority = authority,
                ClientId = clientId,
                Scope = "openid profile MgmtService offline_access",
                FilterClaims = false,
                Browser = browser,
                RedirectUri = browser.RedirectUri,
                BackchannelTimeout = TimeSpan.FromSeconds(60)
            };
            options.BackchannelHandler = new HttpClientHandler
            {
                Proxy = Utility.GetProxy(authority)
            };
            client = new OidcClient(options);
            // A refresh is a back-channel call and shows no browser, although the options still
            // carry one. The second argument is null.
            return await client.RefreshTokenAsync(refreshToken,null, cancellationToken: cancellationToken);
        }

        public async Task<LogoutResult> LogoutUser(Window owner, string clientId, CancellationToken cancellationToken)
        {
            var (url, error) = await EPulseHandler.GetEpulseServiceUrl("identityservice");

            var authority = url;
            if (string.IsNullOrWhiteSpace(authority))
            {
                return new LogoutResult(error);
            }
            var browser = CustomBrowser.GetBrowser(owner);
            var logoutRequest = new LogoutRequest
            {
                IdTokenHint = UserClientAuthData.GetAuthenticationData().IdentityToken,
                BrowserDisplayMode = DisplayMode.Hidden
            };
            var options = new OidcClientOptions
            {
                Authority = authority,
                ClientId = clientId,
                Scope = "openid profile MgmtService offline_access",
                FilterClaims = false,
                Browser = browser,
                PostLogoutRedirectUri = browser.PostLogoutRedirectUri,
                BackchannelTimeout = TimeSpan.FromSeconds(60)
            };
            options.BackchannelHandler = new HttpClientHandler
            {
                Proxy = Utility.GetProxy(authority)
            };
            client = new OidcClient(options);
            return await client.LogoutAsync(logoutRequest, cancellationToken);
        }
    }
}
