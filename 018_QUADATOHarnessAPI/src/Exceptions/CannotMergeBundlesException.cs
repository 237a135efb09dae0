using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during merging bundles in a place, where merging cannot be done.
    /// This could be e.g. after using <see cref="SplincerTape"/>,<see cref="WindingTape"/> and some overmolds.
    /// Methods, that throw this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="Bundle.Merge(Bundle)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="Bundle.Merge(System.Collections.Generic.IReadOnlyCollection{Bundle})"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class CannotMergeBundlesException : HpdApiException
    {
        /// <summary>
        /// The (message, innerException) signature must stay, because the exception resolver
        /// recreates API exceptions through a non-public constructor with exactly these two
        /// arguments.
        /// </summary>
        internal CannotMergeBundlesException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
