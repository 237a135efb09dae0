/*
 * Maps a PipeProvider value to a converter, creating a new instance on each call.
 */
using System;
using System.ComponentModel;

namespace QUADATO.Harness.Core.EPIS.Pipe
{
    /// <summary>
    /// Pipe provider factory.
    /// </summary>
    public class PipeProviderFactory
    {
        /// <summary>
        /// Gets the provider.
        /// </summary>
        /// <returns>The provider.</returns>
        /// <param name="pipeProvider">Converter enum.</param>
        public static IPipeProvider GetProvider(PipeProvider pipeProvider)
        {
            switch (pipeProvider)
            {
                case PipeProvider.StringMessage:
                    return new MessageConverter();
                case PipeProvider.JsonMessage:
                    return new JsonConverter();
                default:
                    // Any other value, including an undefined integer cast to the enum, throws
                    // InvalidEnumArgumentException with the parameter name.
                    throw new InvalidEnumArgumentException(nameof(pipeProvider));
            }
        }
    }
}
