using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="ProjectManager.CreateProject(string, string)">CreateProject</see> method, when licensing of FLEX Project hasn't succeeded.
    /// </summary>
    public class LicensingErrorException : HpdApiException
    {
        /// <summary>
        /// The resolver also raises this for missing licenses, with fixed messages that replace the
        /// original text.
        /// </summary>
        internal LicensingErrorException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
