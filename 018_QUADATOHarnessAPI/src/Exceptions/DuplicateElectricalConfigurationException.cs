using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="Connector.SetElectricalSchema"/> method, when duplicate <see cref="QUADATO.Harness.API.ElectricalOptions.ElectricalOption"/> is set.
    /// </summary>
    public class DuplicateElectricalConfigurationException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the two-argument (message, innerException) form, because the
        /// exception resolver reflects on this signature when rewrapping.
        /// </summary>
        internal DuplicateElectricalConfigurationException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
