namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Mode, in which an application can runs
    /// </summary>
    public enum ApplicationMode
    {
        /// <summary>
        /// Default: Interactive
        /// </summary>
        Interactive = 0,
        /// <summary>
        /// Batch: Authentication done by an other application. Log in is not done per browser.
        /// </summary>
        Batch = 1,
        /// <summary>
        /// One past the last real mode, usable as an upper bound.
        /// </summary>
        MaxMode = 2
    }
}
