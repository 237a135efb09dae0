using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception for <see cref="CablePart.IsSpecial"/> method. Special component has no bundle, so we cannot say if it
    /// set on bundle.
    /// </summary>
    public class SpecialComponentHasNoBundleException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The (message, innerException) pair is the shape the exception
        /// resolver needs in order to recreate it.
        /// </summary>
        internal SpecialComponentHasNoBundleException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
