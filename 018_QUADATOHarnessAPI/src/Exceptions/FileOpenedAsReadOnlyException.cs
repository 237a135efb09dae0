using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="ProjectManager.CreateProject(string, string)">CreateProject</see> method, when project is opened as read-only.
    /// </summary>
    public class FileOpenedAsReadOnlyException : HpdApiException
    {
        /// <summary>
        /// A compile-time constant, so it can be the optional parameter default.
        /// </summary>
        private const string DefaultMessage = "File is open as read-only.";

        /// <summary>
        /// The resolver passes the original message, which replaces the default.
        /// </summary>
        internal FileOpenedAsReadOnlyException(string message = DefaultMessage,
            Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
