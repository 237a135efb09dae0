using Quadato.IdentityClient.Core;

namespace Quadato.IdentityClient.Core
{
    public class UserClientAuthData
    {
        /// <summary>
        /// Replaces the cached data but keeps the two service URLs already cached, so incoming data
        /// can never overwrite them.
        /// </summary>
        public static void SetAuthenticationData(AuthenticationData data)
        {
            string identityServiceUrl = _authenticationData.IdentityServiceUrl;
            string managementServiceUrl = _authenticationData.ManagementServiceUrl;
            _authenticationData = data;
            _authenticationData.IdentityServiceUrl = identityServiceUrl;
            _authenticationData.ManagementServiceUrl = managementServiceUrl;
        }

        public static AuthenticationData GetAuthenticationData()
        {
            return _authenticationData;
        }

        public static void Load(string clientId)
        {
            // Load may replace the cached instance through the ref parameter.
            _authDataStore.Load(clientId, ref _authenticationData);
        }

        public static void Store(string clientId)
        {
            _authDataStore.Store(clientId, _authenticationData);
        }

        /// <summary>
        /// Gets the url of the specified service from the auth data cache
        /// </summary>
        /// <param name="serviceName">the name of the service (from discovery service)</param>
        /// <returns>the url of the service or an empty string if nothing found (the consumer has to handle the case)</returns>
        public static string GetServiceUrlFromCache(string serviceName)
        {
            string url;
            switch (serviceName)
            {
                case "IdentityService":
                    url = _authenticationData.IdentityServiceUrl;
                    break;

                case "QUADATO-Management-Service":
                    url = _authenticationData.ManagementServiceUrl;
                    break;

                default:
                    url = string.Empty;
                    break;
            }
            return url;
        }

        /// <summary>
        /// Sets the url of a service in the auth data cache
        /// </summary>
        /// <param name="serviceName">the name of the service (from discovery service)</param>
        /// <param name="url">the url of the service</param>
        public static void SetServiceUrlInCache(string serviceName, string url)
        {
            switch (serviceName)
            {
                case "IdentityService":
                    _authenticationData.IdentityServiceUrl = url;
                    break;

                case "QUADATO-Management-Service":
                    _authenticationData.ManagementServiceUrl = url;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the auth data cache (tokens and endpoints from discovery service)
        /// </summary>
        /// <param name="clientId">the current client id</param>
        /// <remarks>Call it on Logout.</remarks>
        public static void Clear(string clientId)
        {
            // Resets the service URLs too, and persists the empty data so a later Load does not
            // restore the old tokens.
            _authenticationData = new AuthenticationData();
            _authDataStore.Store(clientId, _authenticationData);
        }

        private static IAuthDataStore _authDataStore = new AuthDataDpapi();
        private static AuthenticationData _authenticationData = new AuthenticationData();
    }
}
