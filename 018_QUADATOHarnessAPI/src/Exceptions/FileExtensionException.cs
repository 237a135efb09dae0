using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="ProjectManager.CreateProject(string, string)">CreateProject</see> or <see cref="ProjectManager.OpenProject(string, bool)">OpenProject</see> methods.
    /// Extension should be only epj or pfx.
    /// </summary>
    public class FileExtensionException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for the exception
        /// resolver, which rebuilds API exceptions through reflection.
        /// </summary>
        internal FileExtensionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
