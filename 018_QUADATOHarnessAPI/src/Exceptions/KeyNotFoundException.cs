using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during getting dependent on wire on control point, wire is not connected directly from
    /// occurrence.  Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="Cable.GetProperty(ApiProperties.CablePropertyType, PropertyUnit,WireOccurrence)"/>
    /// <seealso cref="Connector.GetProperty(ApiProperties.ConnectorPropertyType, PropertyUnit,WireOccurrence)"/>
    /// <seealso cref="Bundle.GetProperty(ApiProperties.BundlePropertyType, PropertyUnit,WireOccurrence)"/>
    /// <seealso cref="CablePart.GetProperty(ApiProperties.CablePropertyType, PropertyUnit,Identifier)"/>
    /// <seealso cref="ConnectorPart.GetProperty(ApiProperties.ConnectorPropertyType, PropertyUnit,Identifier)"/>
    /// <seealso cref="BundlePart.GetProperty(ApiProperties.BundlePropertyType, PropertyUnit,Identifier)"/>
    public class KeyNotFoundException : HpdApiException
    {
        /// <summary>
        /// This shadows System.Collections.Generic.KeyNotFoundException inside this namespace. Keep
        /// the (message, innerException) constructor, because the exception resolver recreates this
        /// type by reflection and a missing signature would turn it into an internal error.
        /// </summary>
        internal KeyNotFoundException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
