using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="ProjectManager.OpenProject(string, bool)">OpenProject</see> method, when file is already opened.
    /// </summary>
    public class FileOpenedException : HpdApiException
    {
        /// <summary>
        /// The resolver maps the project's file-open exception onto this type and keeps its
        /// message.
        /// </summary>
        internal FileOpenedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
