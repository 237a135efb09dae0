using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception for some properties' setter call. Occurrences with <see cref="QUADATO.Harness.API.Common.Enums.ApiOccurrenceRouteMode.Anchored"/> mode could not set some properties.
    /// Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="Occurrence.SetProperty(ApiProperties.BaseOccurrencePropertyType, ApiProperties.ApiPropertyValue, Common.Enums.PropertyUnit)"/>
    public class OccurrenceIsAnchoredException : HpdApiException
    {
        /// <summary>
        /// Internal constructor matching the (message, innerException) shape. The exception
        /// resolver relies on this shape when it rewraps API exceptions before they reach the
        /// caller.
        /// </summary>
        internal OccurrenceIsAnchoredException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
