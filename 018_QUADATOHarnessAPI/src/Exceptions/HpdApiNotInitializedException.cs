using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during some method calls, when API is not in the 'initialized' state.
    /// Methods, that throw this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="BaseDocument.GetList(ListOfMaterialsType, ReportPartsFilter)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="CablePart.GetList(ReportPartsFilter)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="ConnectorPart.GetList(ReportPartsFilter)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="BundlePart.GetList(ReportPartsFilter)"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class HpdApiNotInitializedException : HpdApiException
    {
        /// <summary>
        /// A constant, so it can serve as the parameter default. Callers get a meaningful message
        /// without supplying text.
        /// </summary>
        private const string DefaultMessage = "API is not in the 'initialized' state.";

        /// <summary>
        /// Keep the two-argument (message, innerException) form. The resolver uses it when it
        /// rewraps this exception.
        /// </summary>
        internal HpdApiNotInitializedException(string message = DefaultMessage, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
