using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="Connector.Construct"/> method, when duplicate <see cref="QUADATO.Harness.API.ElectricalOptions.ElectricalOption"/> is set.
    /// </summary>
    public class DuplicateElectricalOptionException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The (message, innerException) signature has to stay, because the
        /// exception resolver looks it up by reflection.
        /// </summary>
        internal DuplicateElectricalOptionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
