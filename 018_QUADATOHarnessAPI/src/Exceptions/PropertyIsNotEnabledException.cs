using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property. Property editing is for example overestimated by calculation tables, so it is not possible to set the property.
    /// </summary>
    public class PropertyIsNotEnabledException : HpdApiException
    {
        /// <summary>
        /// A constant, so it can serve as the parameter default value.
        /// </summary>
        private const string DefaultMessage = "Property is not enabled for editing at this moment.";

        /// <summary>
        /// The resolver passes the original message, so the default only applies when the exception
        /// is first raised.
        /// </summary>
        internal PropertyIsNotEnabledException(string message = DefaultMessage,
            Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
