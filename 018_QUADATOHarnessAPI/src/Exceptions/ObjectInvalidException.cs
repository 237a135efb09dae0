using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs, when some object is requested from wrong context. Methods, that throw this exception are:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="WireOccurrence.Anchor.SetIsInReverseOrientation(bool)"/></description>
    /// </item> 
    /// <item>
    /// <description><see cref="WireOccurrence.GetSubComponentAssignment"/></description>
    /// </item> 
    /// <item>
    /// <description><see cref="WireOccurrence.GetWireTerminalAssignment"/></description>
    /// </item> 
    /// <item>
    /// <description><see cref="WireOccurrence.GetSealAssignment"/></description>
    /// </item> 
    /// <item>
    /// <description><see cref="WireOccurrence.GetBaseWireComponentAssignment"/></description>
    /// </item> 
    /// <item>
    /// <description><see cref="WireOccurrence.DisposeInternalElements()"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="WireOccurrence.DisposeInternalElements(BaseOccurrence)"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="ConduitOccurrence.GetCavity"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="ConduitOccurrence.SetCavity"/></description>
    /// </item>
    /// </list>
    /// </summary>
    public class ObjectInvalidException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form. The exception resolver
        /// reflects on this signature to recreate the exception for callers; if the signature is
        /// missing, the exception becomes an internal error that fails the API.
        /// </summary>
        internal ObjectInvalidException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
