using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during deleting anchoring, when only one other anchor to another cable is in anchoring.
    /// Methods, that throw this exception are:
    /// <seealso cref="Cable.SetOverMoldProperty"/>
    /// <seealso cref="ConventionalLocation.SetMinMaxOnExactLocation(IExactLocation)"/>
    /// </summary>
    public class NotSupportedException : HpdApiException
    {
        /// <summary>
        /// This shadows System.NotSupportedException in this namespace. The exception resolver
        /// depends on the (message, innerException) form.
        /// </summary>
        internal NotSupportedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
