/*
 * Static HTTP helpers that read their settings and logger from the EAuthorization singleton's
 * AuthOptions. CheckResponse turns a failed response into a readable message, and
 * GetInnerExeptionMessage returns the deepest exception message in a chain. GetHttpClient builds
 * an HttpClient whose handler takes its proxy from GetProxy, which picks a proxy from the
 * consumer's configuration and logs each decision. GetHttpClient also writes the base address into
 * the static Mgmt.Host as a side effect.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Quadato.IdentityClient.Core
{
    public class Utility
    {
        /// <summary>
        /// Returns an empty string on success; otherwise "StatusCode=X.\n " followed by the parsed
        /// error list or the raw trimmed body, e.g. a 400 with body {"errors":["a","b"]} yields
        /// "StatusCode=BadRequest.\n Errors:  a b".
        /// </summary>
        public static async Task<string> CheckResponse(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return string.Empty;
            }

            // The request was not successfull, get the error and info out of the response
            string error = $"StatusCode={response.StatusCode}.\n ";

            // Both start empty, so a missing or unreadable body still produces a message
            // containing only the status code.
            string content = string.Empty;
            string strError = string.Empty;
            try
            {
                if (null != response.Content)
                {
                    content = await response.Content.ReadAsStringAsync();
                    try
                    {
                        content = content.Trim();
                        // Only bodies shaped like a JSON object that contain the text "errors" are
                        // parsed; anything else, such as an HTML error page, is appended raw.
                        if (content.StartsWith("{") && content.EndsWith("}") && content.Contains("errors"))
                        {
                            try
                            {
                                // Error of the service!
                                dynamic? errors = JsonConvert.DeserializeObject(content);
                                // Parsed as dynamic, so errors.errors binds at runtime; if the
                                // loop throws, the partly built strError (at least "Errors: ") is
                                // kept instead of the raw body.
                                if (null != errors)
                                {
                                    strError = "Errors: ";
                                    foreach (var errorString in errors.errors)
                                    {
                                        // Null entries in the list are skipped.
                                        if (null != errorString)
                                        {
                                            strError += " " + errorString.ToString();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            // The parsed list wins over the raw body; if both are empty, only the status code text
            // is returned.
            error += !string.IsNullOrWhiteSpace(strError) ? strError : content;

            return error;
        }

        private class ServiceErrors
        {
            public string[] errors { get; set; }
        }

        /// <summary>
        /// Follows InnerException to the last link and returns its message; an exception without an
        /// inner one returns its own message, and null input returns an empty string.
        /// </summary>
        public static string GetInnerExeptionMessage(Exception exc)
        {
            var message = string.Empty;

            if (exc != null)
            {
                var first = exc;
                for (var inner = exc.InnerException; inner != null; inner = inner.InnerException)
                {
                    first = inner;
                }

                message = first.Message;
            }

            return message;
        }

        public static HttpClient GetHttpClient(string baseAddress)
        {
            _ = EAuthorization.GetInstance().AuthOptions.ProxyConfiguration;
            // GetProxy may return null, in which case the handler's Proxy is left unset.
            var handler = new HttpClientHandler
            {
                Proxy = GetProxy(baseAddress)
            };
            // new Uri throws if baseAddress is not an absolute URI, so an invalid address fails
            // here before any request is made.
            var httpClient = new HttpClient(handler)
            {
                BaseAddress = new Uri(baseAddress),
            };

            // Headers are cleared first, so every request from this client carries only the
            // no-cache Cache-Control header set below as a default.
            httpClient.DefaultRequestHeaders.Clear();
            httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };

            // to calc the time (diff betw request and response)
            Mgmt.Host = baseAddress;

            return httpClient;
        }

        /// <summary>
        /// Gets a instance of IWebProxy from the configuration given by the consumer.
        /// </summary>
        /// <param name="uri">the final destination of the Proxy</param>
        /// <returns>the Proxy to be used; null if you don't want to use a Proxy (should not happen)</returns>
        public static IWebProxy GetProxy(string uri)
        {
            // Stays null unless one of the branches below assigns it; the caller gets null when no
            // proxy applies.
            IWebProxy? proxy = null;

            EAuthorization.GetInstance().Logger.Info("GetProxy - start");
            var proxyConfiguration = EAuthorization.GetInstance().AuthOptions.ProxyConfiguration;
            // Only whether user, password and domain are set is logged, never their values.
            EAuthorization.GetInstance().Logger.InfoFormat(
                $"GetProxy - destination= {uri}, proxy configuration: UseSystemProxy={proxyConfiguration.UseSystemProxy}, Active={proxyConfiguration.Active}, Address={proxyConfiguration.Address}, " +
                $"Port={proxyConfiguration.Port}, ScriptAddress={proxyConfiguration.ScriptAddress}, User used?{!string.IsNullOrWhiteSpace(proxyConfiguration.User)}, Password used?{!string.IsNullOrWhiteSpace(proxyConfiguration.Password)}," +
                $" Domain used?{!string.IsNullOrWhiteSpace(proxyConfiguration.Domain)}",
                Array.Empty<object>());

            try
            {
                // UseSystemProxy takes precedence over Active; when neither is set, no proxy is
                // created.
                if (proxyConfiguration.UseSystemProxy)
                {
                    proxy = WebRequest.GetSystemWebProxy();
                }
                else if (proxyConfiguration.Active)
                {
                    // set the address (is prefered!)
                    if (!string.IsNullOrWhiteSpace(proxyConfiguration.Address))
                    {
                        // A negative Port means no port was given, so Address alone is passed;
                        // e.g. Port 8080 builds the proxy from host plus port 8080.
                        proxy = proxyConfiguration.Port < 0
                            ? new WebProxy(proxyConfiguration.Address)
                            : new WebProxy(proxyConfiguration.Address, proxyConfiguration.Port);
                    }
                    // try to read from script (not finished at the moment)
                    else if (!string.IsNullOrWhiteSpace(proxyConfiguration.ScriptAddress))
                    {
                        // look if the destination is bypassed
                        var realProxyUri = WebRequest.GetSystemWebProxy().GetProxy(new Uri(uri));
                        // check for bypass
                        if (WebRequest.GetSystemWebProxy().IsBypassed(new Uri(uri)))
                        {
                            EAuthorization.GetInstance().Logger.Info("GetProxy - uri=" + uri + " is bypassed!");
                        }
                        else if (null != realProxyUri)
                        {
                            EAuthorization.GetInstance().Logger
                                .InfoFormat($"GetProxy - GetSystemWebProxy returns the real proxy uri successfully: realProxyUri={realProxyUri}",
                                Array.Empty<object>());
                            // The proxy is the one the system proxy resolves for this destination;
                            // ScriptAddress only selects this branch and its value is not read
                            // here.
                            proxy = new WebProxy(realProxyUri);
                        }
                        else
                        {
                            EAuthorization.GetInstance().Logger
                                .ErrorFormat($"GetProxy - GetSystemWebProxy returns an empty proxy url!",
                                Array.Empty<object>());
                        }

                        // no further interpretation of proxy script here (e.g.: find best proxy)
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an invalid destination URI, is logged and leaves proxy as
                // it was before the failing step, often null.
                EAuthorization.GetInstance().Logger.ErrorFormat("GetProxy - Exception thrown!", ex);
                // consume ex on purpose
            }
            
            // this applies both to network proxies and to normal ones (with url, port) 
            if (proxy != null)
            {
                // Without a configured User the process's default network credentials are sent;
                // otherwise user, password and domain form explicit credentials.
                proxy.Credentials = string.IsNullOrWhiteSpace(proxyConfiguration.User)
                    ? CredentialCache.DefaultNetworkCredentials
                    : new NetworkCredential(
                        proxyConfiguration.User,
                        proxyConfiguration.Password,
                        proxyConfiguration.Domain);
                EAuthorization.GetInstance().Logger.Info("GetProxy - WebProxy object initialized successfully.");
            }
            else
            {
                EAuthorization.GetInstance().Logger.Info("GetProxy - WebProxy object is null.");
            }

            EAuthorization.GetInstance().Logger.Info("GetProxy - end");

            return proxy;
        }
    }
}
