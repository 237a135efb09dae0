using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="ProjectManager.CreateProject(string, string)">CreateProject</see> method, when project file is locked.
    /// </summary>
    public class FileLockedException : HpdApiException
    {
        /// <summary>
        /// The resolver maps UnauthorizedAccessException and the project's file-locked exception
        /// onto this type.
        /// </summary>
        internal FileLockedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
