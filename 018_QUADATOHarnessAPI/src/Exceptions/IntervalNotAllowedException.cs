using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception for some properties' setter call. Occurrence owns no interval on some place, so we cannot set the property on some place
    /// within occurrence points. Methods, that throw this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="Occurrence.SetProperty(ApiProperties.BaseOccurrencePropertyType, ApiProperties.ApiPropertyValue, PropertyUnit))"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="WireOccurrence.SetProperty(ApiProperties.BaseOccurrencePropertyType, ApiProperties.ApiPropertyValue, PropertyUnit))"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class IntervalNotAllowedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form. The exception resolver
        /// recreates API exceptions through exactly this non-public signature when it passes them
        /// through to callers.
        /// </summary>
        internal IntervalNotAllowedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
