using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during routing an occurrence in an anchor. Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="WireOccurrence.RouteAsStraightLine(WireOccurrence.Terminal)"/>
    /// <seealso cref="WireOccurrence.RouteAsStraightLine()"/>
    /// <seealso cref="WireOccurrence.RouteDirect(BaseOccurrence, BaseOccurrence)"/>
    /// <seealso cref="WireOccurrence.RouteDirect(BaseOccurrence[])"/>
    public class CannotRouteCableWireException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The two-argument (message, innerException) form is what the
        /// exception resolver reflects on when it rebuilds API exceptions for callers.
        /// </summary>
        internal CannotRouteCableWireException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
