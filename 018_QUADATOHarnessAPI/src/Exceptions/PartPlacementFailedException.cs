using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="Anchor.Place">Place</see> or <see cref="ComponentAnchor.PlaceComponent">PlaceComponent</see> methods.
    /// Any of the parameters that are passed to Place() method may be incorrect.
    /// </summary>
    public class PartPlacementFailedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form. The exception resolver
        /// recreates API exceptions through it.
        /// </summary>
        internal PartPlacementFailedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
