namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Error connection type enumeration
    /// </summary>
    public enum ErrorConectionType
    {
        // No error
        None = 0,
        // No internet connection
        NoInternetConnection = 1,
        // Connection failed with service
        ServiceConnectionError = 2,
    }
}
