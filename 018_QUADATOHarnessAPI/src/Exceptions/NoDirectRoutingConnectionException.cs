using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception for some properties and anchoring methods. Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="WireOccurrence.GetProperty(ApiProperties.CablePropertyType, PropertyUnit, BaseOccurrence)"/>
    /// <seealso cref="WireOccurrence.SetProperty(ApiProperties.CablePropertyType, ApiProperties.ApiPropertyValue, PropertyUnit, BaseOccurrence)"/>
    /// <seealso cref="WireOccurrence.Anchor(BaseOccurrence)"/>
    /// <seealso cref="WireOccurrence.Anchor(BaseOccurrence, BaseOccurrence)"/>
    public class NoDirectRoutingConnectionException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form. The exception resolver
        /// recreates exceptions by reflecting on exactly this signature, and without it the
        /// exception becomes an internal error.
        /// </summary>
        internal NoDirectRoutingConnectionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
