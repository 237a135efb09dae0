using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property. It is not possible to set property to not opened project.
    /// </summary>
    /// <see cref="Extended.GetProperty(PropertyType, Extended.KeyTree)"/>
    public class ProjectNotOpenedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) shape, because the exception
        /// resolver reflects on it.
        /// </summary>
        internal ProjectNotOpenedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
