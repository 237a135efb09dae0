using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs when an occurrence is already part of a cable unit.
    /// </summary>
    public class AlreadyDefinedCableUnitException : HpdApiException
    {
        /// <summary>
        /// The exception resolver recreates the exception through this general overload. Keep it
        /// even though callers normally use the name-based one.
        /// </summary>
        internal AlreadyDefinedCableUnitException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Builds the message from the occurrence name. The exception resolver later rewraps it
        /// through the two-argument overload with the same text.
        /// </summary>
        internal AlreadyDefinedCableUnitException(string occurrenceName) :
            base(CreateExceptionMessage(occurrenceName))
        {
        }

        /// <summary>
        /// A null name gives empty quotes, because interpolation turns null into an empty string.
        /// </summary>
        private static string CreateExceptionMessage(string occurrenceName)
        {
            return $"Occurrence '{occurrenceName}' is already part of a cable unit.";
        }
    }
}
