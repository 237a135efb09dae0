namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Identity status code enumeration
    /// </summary>
    public enum IdentityStatusCode
    {
        /// <summary>
        /// Only Failed is negative; Success is zero and all other states are positive.
        /// </summary>
        Failed = -1,
        Success = 0,
        Offline = 1,
        SigninRequired = 2,
        NoAuthentication = 3,
    }
}
