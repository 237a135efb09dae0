using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property. It is not possible to set property to closed project.
    /// </summary>
    /// <see cref="Extended.GetProperty(PropertyType, Extended.KeyTree)"/>
    public class ProjectClosedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) shape, because the exception
        /// resolver reflects on it.
        /// </summary>
        internal ProjectClosedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
