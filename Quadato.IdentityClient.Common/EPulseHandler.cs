// Part of the sign-in library's own namespace Quadato.IdentityClient.Common: finds the address of a cloud service (e.g. "identityservice") by asking the
// configuration service that AppConfiguration names (Settings.config: configuration-service-url,
// configuration-service-version), and keeps the answer in Mgmt.ServiceUrlDic. Built into
// 027_QuadatoIdentityClientCore/Quadato.IdentityClient.Core.csproj (the two namespaces use each other).
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Quadato.IdentityClient.Core;

namespace Quadato.IdentityClient.Common
{
    public static class EPulseHandler
    {
        /// <summary>
        /// Returns the service's address, or an empty address and the reason when the configuration
        /// service cannot tell it; Mgmt.ConnectionError tells which kind of failure it was.
        /// </summary>
        public static async Task<(string serviceUrl, string error)> GetEpulseServiceUrl(string serviceName)
        {
            if (Mgmt.ServiceUrlDic.TryGetValue(serviceName, out string cachedUrl) && !string.IsNullOrWhiteSpace(cachedUrl))
            {
                return (cachedUrl, string.Empty);
            }

            AppConfiguration configuration = AppConfiguration.GetConfiguration();
            string address = configuration.ConfigurationServiceUrl.Trim().TrimEnd('/') + "/" + configuration.ConfigurationServiceVersion.Trim() + "/";
            try
            {
                using (HttpClient httpClient = Utility.GetHttpClient(address))
                using (HttpResponseMessage response = await httpClient.GetAsync("services/" + Uri.EscapeDataString(serviceName)))
                {
                    string error = await Utility.CheckResponse(response);
                    if (!string.IsNullOrEmpty(error))
                    {
                        Mgmt.ConnectionError = ErrorConectionType.ServiceConnectionError;
                        return (string.Empty, error);
                    }

                    ServiceInfo service = JsonConvert.DeserializeObject<ServiceInfo>(await response.Content.ReadAsStringAsync());
                    if (string.IsNullOrWhiteSpace(service?.Url))
                    {
                        Mgmt.ConnectionError = ErrorConectionType.ServiceConnectionError;
                        return (string.Empty, $"The configuration service knows no service '{serviceName}'.");
                    }

                    Mgmt.ServiceUrlDic[serviceName] = service.Url;
                    Mgmt.ConnectionError = ErrorConectionType.None;
                    return (service.Url, string.Empty);
                }
            }
            catch (HttpRequestException ex)
            {
                // No answer at all: the machine is offline or the service cannot be reached.
                Mgmt.ConnectionError = ErrorConectionType.NoInternetConnection;
                return (string.Empty, Utility.GetInnerExeptionMessage(ex));
            }
            catch (Exception ex)
            {
                Mgmt.ConnectionError = ErrorConectionType.ServiceConnectionError;
                return (string.Empty, Utility.GetInnerExeptionMessage(ex));
            }
        }

        /// <summary>The configuration service's answer for one service.</summary>
        private class ServiceInfo
        {
            [JsonProperty(PropertyName = "name")]
            public string Name { get; set; }

            [JsonProperty(PropertyName = "url")]
            public string Url { get; set; }
        }
    }
}
