using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting names to occurrences, but in the scope can be only one occurrence with the
    /// same name as the tried one. Methods, that throws this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="Occurrence.SetOccurrenceName(string)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="WireOccurrence.SetOccurrenceName(string)"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class DuplicateNameException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The exception resolver uses this (message, innerException) form
        /// via reflection to rebuild the exception with its original message and cause.
        /// </summary>
        internal DuplicateNameException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
