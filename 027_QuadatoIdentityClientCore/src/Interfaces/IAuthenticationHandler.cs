using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;

namespace Quadato.IdentityClient.Core.Interfaces
{
    /// <summary>
    /// provides an interface to handle user authentication and logout for the IdentityModel dll.
    /// </summary>
    public interface IAuthenticationHandler
    {
        /// <summary>
        /// sequence of events triggered when user logs in.
        /// </summary>
        /// <param name="owner">owning parent</param>
        /// <param name="bShouldPromptLoginDialog">true indicates that dialog should be prompted to user login.</param>
        Task<LoginResult> LoginUser(Window owner, string clientId, CancellationToken cancellationToken, bool bShouldPromptLoginDialog = true);

        /// <summary>
        /// sequence of events triggered for refreshing the access token using the refresh token.
        /// </summary>
        Task<RefreshTokenResult> RefreshToken(Window owner, string clientId, string refreshToken, CancellationToken cancellationToken);


        /// <summary>
        /// sequence of events triggered when user logs out.
        /// </summary>
        Task<LogoutResult> LogoutUser(Window owner, string clientId, CancellationToken cancellationToken);

    }
}
