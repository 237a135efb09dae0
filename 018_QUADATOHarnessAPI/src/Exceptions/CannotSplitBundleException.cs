using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during splitting bundle in a place, where splitting cannot be done.
    /// This could be e.g. after using <see cref="SplincerTape"/>,<see cref="WindingTape"/> and some overmolds.
    /// Methods, that throw this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="Bundle.Split(int)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="Bundle.Split(int,int)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="Bundle.TrySplit(int,out System.Collections.Generic.IReadOnlyCollection{Bundle})"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="Bundle.TrySplit(int,int,out System.Collections.Generic.IReadOnlyCollection{Bundle})"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class CannotSplitBundleException : HpdApiException
    {
        /// <summary>
        /// Only internal code can create this exception. Keep the two-argument (message,
        /// innerException) shape, because the exception resolver looks for it by reflection when it
        /// rewraps the exception.
        /// </summary>
        internal CannotSplitBundleException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
