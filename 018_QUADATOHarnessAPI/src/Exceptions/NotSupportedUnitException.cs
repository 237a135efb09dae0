using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during property getter/setter called. Either the unit is not supported or the property
    /// doesn't correspond with the unit. Methods, that throw this exception are:
    /// </summary>
    /// <seealso cref="Cable.GetProperty(ApiProperties.CablePropertyType,PropertyUnit))"/>
    /// <seealso cref="Connector.GetProperty(ApiProperties.ConnectorPropertyType,PropertyUnit))"/>
    /// <seealso cref="Bundle.GetProperty(ApiProperties.BundlePropertyType,PropertyUnit))"/>
    /// <seealso cref="CablePart.GetProperty(ApiProperties.CablePropertyType,PropertyUnit))"/>
    /// <seealso cref="ConnectorPart.GetProperty(ApiProperties.ConnectorPropertyType,PropertyUnit))"/>
    /// <seealso cref="BundlePart.GetProperty(ApiProperties.BundlePropertyType,PropertyUnit))"/>
    /// <seealso cref="Cable.SetProperty(ApiProperties.CablePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="Connector.SetProperty(ApiProperties.ConnectorPropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="Bundle.SetProperty(ApiProperties.BundlePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="CablePart.SetProperty(ApiProperties.CablePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="ConnectorPart.SetProperty(ApiProperties.ConnectorPropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="BundlePart.SetProperty(ApiProperties.BundlePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    public class NotSupportedUnitException : HpdApiException
    {
        /// <summary>
        /// The message defaults to null, so Exception supplies its generic text. Keep the (message,
        /// innerException) signature, because the exception resolver rewraps this type by
        /// reflecting on it and then passing message and inner exception through.
        /// </summary>
        internal NotSupportedUnitException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
