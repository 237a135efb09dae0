using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property for PropertyUnit is different from which is expected by the call. Properties and their units are listed in the several enums in <see cref="QUADATO.Harness.API.ApiProperties"/> namespace.
    /// Methods, that throw this exception are:
    /// <seealso cref="Cable.SetProperty(ApiProperties.CablePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="Connector.SetProperty(ApiProperties.ConnectorPropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="Bundle.SetProperty(ApiProperties.BundlePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="CablePart.SetProperty(ApiProperties.CablePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="ConnectorPart.SetProperty(ApiProperties.ConnectorPropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// <seealso cref="BundlePart.SetProperty(ApiProperties.BundlePropertyType,ApiProperties.ApiPropertyValue,PropertyUnit))"/>
    /// </summary>
    public class WrongUnitException : HpdApiException
    {
        /// <summary>
        /// A compile-time constant, so it can be the default for the optional message parameter.
        /// </summary>
        private const string DefaultMessage = "Wrong unit for this type of property.";

        /// <summary>
        /// Keep the two-argument (message, innerException) shape. The exception resolver rebuilds
        /// API exceptions through it; if it is missing, they turn into internal errors.
        /// </summary>
        internal WrongUnitException(string message = DefaultMessage,
            Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
