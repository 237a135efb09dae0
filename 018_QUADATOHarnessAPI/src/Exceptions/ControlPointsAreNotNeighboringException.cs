using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during some methods collecting and setting properties from/to cable in control point.
    /// Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="WireOccurrence.GetProperty(string,PropertyType, PropertyUnit)"/>
    /// <seealso cref="WireOccurrence.GetSharedProperty(ApiProperties.CablePropertyType)"/>
    public class ControlPointsAreNotNeighboringException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) signature, because the
        /// exception resolver reflects on it to recreate the exception.
        /// </summary>
        internal ControlPointsAreNotNeighboringException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
