using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="ProjectManager.ConnectToOpenedProject(string,bool)">ConnectToOpenedProject</see> method. When opened project
    /// is produced in an older version of the application. In this case it is not possible to connect to the open
    /// project. It is necessary to close the open project and open the project with this API again.
    /// </summary>
    public class DocumentVersionException : HpdApiException
    {
        /// <summary>
        /// The resolver maps the project core's WrongVersionException onto this type and keeps the
        /// original message text.
        /// </summary>
        internal DocumentVersionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
