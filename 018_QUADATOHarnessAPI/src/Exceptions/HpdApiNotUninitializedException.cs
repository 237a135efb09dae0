using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during some method calls, when API is not in the 'uninitialized' state.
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
    public class HpdApiNotUninitializedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The message defaults to null. Keep the (message, innerException)
        /// shape so the exception resolver can recreate this type by reflection.
        /// </summary>
        internal HpdApiNotUninitializedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
