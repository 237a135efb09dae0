namespace Quadato.IdentityClient.Core
{
    using System.Threading.Tasks;
    
    /// <summary>
    /// type specifies the action to be executed on IAuthDialog
    /// </summary>
    public enum AuthDialogOperation
    {
        Show,
        Hide,
        Close,
    }

    /// <summary>
    /// provides the interface for UI browser used for login/logout
    /// </summary>
    public interface IAuthDialog
    {
        /// <summary>
        /// A TaskCompletionSource can be completed only once, so each run needs a fresh source for
        /// its awaiters.
        /// </summary>
        TaskCompletionSource<string> CompletionSource{ get; set; }

        /// <summary>
        /// sets the login/logout data
        /// </summary>
        void SetData(AuthDialogData data);

        /// <summary>
        /// sets the status message on UIBrowser when browser is initializing and going to clear the cache.
        /// </summary>
        void SetBrowserCustomMessage(string host);
    }
}
