// Stand-in for the sign-in (identity) service and the configuration service of the cloud platform,
// which are not rebuilt: a plain OpenID Connect server over HttpListener on this machine, enough for
// the sign-in library's OidcClient calls. It knows one user (from its settings) who is signed in at
// once when the authorize page is opened (no password page), gives out authorization codes bound to
// the client, redirect address and PKCE challenge, refresh tokens that are used up when redeemed
// (a new one comes with each refresh), and ends the session on sign-out. Identity tokens are not
// signed ("alg": "none"). It also answers the configuration service's question for a service's
// address: GET {version}/services/{name} gives {"name": ..., "url": <this server>}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;

namespace IdentityServer
{
    public class SignInServer : IDisposable
    {
        private const int TokenLifetimeSeconds = 3600;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _subject;
        private readonly string _name;
        private readonly string _email;
        private readonly ConcurrentDictionary<string, CodeGrant> _codes = new ConcurrentDictionary<string, CodeGrant>();
        private readonly ConcurrentDictionary<string, string> _refreshTokens = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> _accessTokens = new ConcurrentDictionary<string, string>();

        /// <param name="address">listening prefix on this machine, e.g. "http://127.0.0.1:5101/"</param>
        public SignInServer(string address, string subject, string name, string email)
        {
            Uri uri = new Uri(address);
            if (!uri.IsLoopback)
            {
                throw new ArgumentException("The stand-in listens on this machine only.", nameof(address));
            }
            Authority = uri.GetLeftPart(UriPartial.Authority);
            _subject = subject;
            _name = name;
            _email = email;
            _listener.Prefixes.Add(Authority + "/");
        }

        /// <summary>The issuer address, without a trailing slash.</summary>
        public string Authority { get; }

        /// <summary>Number of sessions ended through the end-session endpoint.</summary>
        public int EndedSessions { get; private set; }

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }

        /// <summary>
        /// Signs the user in for the client as the authorize and token endpoints would, and returns
        /// the refresh token of that session.
        /// </summary>
        public string SignIn(string clientId)
        {
            string refreshToken = NewToken();
            _refreshTokens[refreshToken] = clientId;
            return refreshToken;
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                if (path == "/.well-known/openid-configuration")
                {
                    WriteJson(context.Response, 200, Discovery());
                }
                else if (path == "/.well-known/openid-configuration/jwks")
                {
                    // The key set is always empty because nothing here signs a token. A real
                    // OpenID Connect server publishes the public keys its tokens are signed with,
                    // and clients check signatures against them.
                    WriteJson(context.Response, 200, new { keys = new object[0] });
                }
                else if (path == "/connect/authorize")
                {
                    Authorize(context);
                }
                else if (path == "/connect/token" && context.Request.HttpMethod == "POST")
                {
                    Token(context);
                }
                else if (path == "/connect/userinfo")
                {
                    UserInfo(context);
                }
                else if (path == "/connect/endsession")
                {
                    EndSession(context);
                }
                else if (path.Contains("/services/"))
                {
                    string service = Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));
                    WriteJson(context.Response, 200, new { name = service, url = Authority });
                }
                else
                {
                    WriteJson(context.Response, 404, new { errors = new[] { "Not found: " + path } });
                }
            }
            catch (Exception ex)
            {
                WriteJson(context.Response, 500, new { errors = new[] { ex.Message } });
            }
        }

        private object Discovery()
        {
            return new Dictionary<string, object>
            {
                ["issuer"] = Authority,
                ["authorization_endpoint"] = Authority + "/connect/authorize",
                ["token_endpoint"] = Authority + "/connect/token",
                ["userinfo_endpoint"] = Authority + "/connect/userinfo",
                ["end_session_endpoint"] = Authority + "/connect/endsession",
                ["jwks_uri"] = Authority + "/.well-known/openid-configuration/jwks",
                ["scopes_supported"] = new[] { "openid", "profile", "MgmtService", "offline_access" },
                ["response_types_supported"] = new[] { "code" },
                ["grant_types_supported"] = new[] { "authorization_code", "refresh_token" },
                ["code_challenge_methods_supported"] = new[] { "S256" },
                ["subject_types_supported"] = new[] { "public" },
                ["id_token_signing_alg_values_supported"] = new[] { "none" },
            };
        }

        /// <summary>The user is signed in at once; the browser is sent back to the client with a code.</summary>
        private void Authorize(HttpListenerContext context)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            string redirectUri = query["redirect_uri"];
            // Only the loopback check is made. Any client_id is accepted, and the redirect address
            // need not be registered for that client, unlike IdentityServer, which rejects unknown
            // clients and unregistered redirect addresses before issuing a code.
            if (string.IsNullOrEmpty(redirectUri) || !new Uri(redirectUri).IsLoopback)
            {
                WriteJson(context.Response, 400, new { error = "invalid_request", error_description = "redirect_uri must point at this machine" });
                return;
            }

            string code = NewToken();
            // A code here has no expiry and stays in _codes until it is redeemed or the server
            // stops, whereas IdentityServer gives authorization codes a short lifetime. The
            // code_challenge_method parameter is not read, so a challenge only ever matches when
            // the client used S256.
            _codes[code] = new CodeGrant
            {
                ClientId = query["client_id"],
                RedirectUri = redirectUri,
                CodeChallenge = query["code_challenge"],
                Nonce = query["nonce"],
            };
            Redirect(context.Response, redirectUri, new Dictionary<string, string> { ["code"] = code, ["state"] = query["state"], ["scope"] = query["scope"] });
        }

        private void Token(HttpListenerContext context)
        {
            NameValueCollection form;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                form = HttpUtility.ParseQueryString(reader.ReadToEnd());
            }

            string clientId = form["client_id"];
            switch (form["grant_type"])
            {
                case "authorization_code":
                    if (!_codes.TryRemove(form["code"] ?? string.Empty, out CodeGrant grant)
                        || grant.ClientId != clientId || grant.RedirectUri != form["redirect_uri"]
                        || (grant.CodeChallenge != null && grant.CodeChallenge != S256(form["code_verifier"])))
                    {
                        WriteJson(context.Response, 400, new { error = "invalid_grant" });
                        return;
                    }
                    WriteJson(context.Response, 200, IssueTokens(clientId, IdentityToken(clientId, grant.Nonce)));
                    return;

                case "refresh_token":
                    // A refresh token is used up when redeemed; the answer carries its successor.
                    if (!_refreshTokens.TryRemove(form["refresh_token"] ?? string.Empty, out string owner) || owner != clientId)
                    {
                        WriteJson(context.Response, 400, new { error = "invalid_grant" });
                        return;
                    }
                    WriteJson(context.Response, 200, IssueTokens(clientId, null));
                    return;

                default:
                    WriteJson(context.Response, 400, new { error = "unsupported_grant_type" });
                    return;
            }
        }

        private Dictionary<string, object> IssueTokens(string clientId, string identityToken)
        {
            string accessToken = NewToken();
            _accessTokens[accessToken] = clientId;
            // The scope in the answer is fixed whatever scope the client requested, unlike a real
            // token endpoint, which reports the scopes actually granted.
            var answer = new Dictionary<string, object>
            {
                ["access_token"] = accessToken,
                ["token_type"] = "Bearer",
                ["expires_in"] = TokenLifetimeSeconds,
                ["refresh_token"] = SignIn(clientId),
                ["scope"] = "openid profile MgmtService offline_access",
            };
            if (identityToken != null)
            {
                answer["id_token"] = identityToken;
            }
            return answer;
        }

        private void UserInfo(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
            string token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : string.Empty;
            // Any access token handed out is honoured for as long as it stays in _accessTokens,
            // which is until an end-session call. The 3600-second expires_in is never enforced
            // here, unlike a real server, which refuses an expired token.
            if (!_accessTokens.ContainsKey(token))
            {
                WriteJson(context.Response, 401, new { error = "invalid_token" });
                return;
            }
            WriteJson(context.Response, 200, new { sub = _subject, name = _name, email = _email });
        }

        /// <summary>Ends the session: every token given out so far is forgotten.</summary>
        private void EndSession(HttpListenerContext context)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            _refreshTokens.Clear();
            _accessTokens.Clear();
            EndedSessions++;
            string redirectUri = query["post_logout_redirect_uri"];
            if (!string.IsNullOrEmpty(redirectUri) && new Uri(redirectUri).IsLoopback)
            {
                Redirect(context.Response, redirectUri, new Dictionary<string, string> { ["state"] = query["state"] });
            }
            else
            {
                WriteJson(context.Response, 200, new { });
            }
        }

        private string IdentityToken(string clientId, string nonce)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new Dictionary<string, object>
            {
                ["iss"] = Authority,
                ["aud"] = clientId,
                ["sub"] = _subject,
                ["name"] = _name,
                ["email"] = _email,
                ["iat"] = now,
                ["nbf"] = now,
                ["exp"] = now + TokenLifetimeSeconds,
                ["auth_time"] = now,
            };
            if (!string.IsNullOrEmpty(nonce))
            {
                claims["nonce"] = nonce;
            }
            return Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"none\",\"typ\":\"JWT\"}")) + "."
                + Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(claims))) + ".";
        }

        private static void Redirect(HttpListenerResponse response, string redirectUri, Dictionary<string, string> parameters)
        {
            var query = new StringBuilder();
            foreach (var parameter in parameters)
            {
                if (parameter.Value != null)
                {
                    query.Append(query.Length == 0 ? (redirectUri.Contains("?") ? "&" : "?") : "&");
                    query.Append(parameter.Key).Append('=').Append(Uri.EscapeDataString(parameter.Value));
                }
            }
            response.StatusCode = 302;
            response.RedirectLocation = redirectUri + query;
            response.Close();
        }

        private static void WriteJson(HttpListenerResponse response, int statusCode, object body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            response.StatusCode = statusCode;
            response.ContentType = "application/json";
            response.Headers["Cache-Control"] = "no-store";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private static string S256(string verifier)
        {
            using (var sha = SHA256.Create())
            {
                return Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier ?? string.Empty)));
            }
        }

        private static string NewToken()
        {
            byte[] bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return Base64Url(bytes);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private class CodeGrant
        {
            public string ClientId;
            public string RedirectUri;
            public string CodeChallenge;
            public string Nonce;
        }
    }
}
