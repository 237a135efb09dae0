using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during cast of the property to needed type. Used when some object is false, but the method does not provide null return.
    /// For example <see cref="Occurrence.SetProperty(ApiProperties.BaseOccurrencePropertyType, ApiProperties.ApiPropertyValue, Common.Enums.PropertyUnit)">SetProperty</see> tries to set wire property for non-wire occurrence.
    /// </summary>
    public class InvalidPropertyCastException : HpdApiException
    {
        /// <summary>
        /// The exception resolver rebuilds the exception through this overload.
        /// </summary>
        internal InvalidPropertyCastException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
        
        /// <summary>
        /// Builds the message from the required type. A rewrapped copy keeps the text but not the
        /// type itself.
        /// </summary>
        internal InvalidPropertyCastException(Type requiredType) :
            base(CreatePropertyMustBeOfTypeMessage(requiredType))
        {
        }
        /// <summary>
        /// A null type gives an empty type name in the message.
        /// </summary>
        private static string CreatePropertyMustBeOfTypeMessage(Type type)
        {
            return $"Property value must be of type {type}.";
        }
    }
}
