using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a latent wire
    /// </summary>
    public interface ILatentWire : IWireCommon
    {
        /// <summary>
        /// Activates the latent wire.
        /// </summary>
        /// <param name="connection">Details of the connection to be established.</param>
        /// <returns>Reference to a cable wire</returns>
        /// <exception cref="InvalidConnectionException">Wire could not be activated.</exception>
        /// <exception cref="Core.Exceptions.ObjectDeletedException">The operation could not be performed on a deleted object</exception>
        ICableWire ActivateWire(Connection connection);

        /// <summary>
        /// Gets latent wire strands.
        /// </summary>
        TextProperty Strands { get; }

        /// <summary>
        /// Gets a value indicating whether the wire has insulation or not.
        /// </summary>
        BooleanProperty Insulation { get; }
    }
}
