using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Common;
using Newtonsoft.Json;

namespace QUADATO.Harness.Core.EPIS.Pipe
{
    /// <summary>
    /// Enumeration of supported PipeProvider types.
    /// </summary>
    public enum PipeProvider
    {
        /// <summary>
        /// Provider transferring data as string.
        /// </summary>
        StringMessage,

        /// <summary>
        /// Provider transferring data as JSON object.
        /// </summary>
        JsonMessage,
    }

    /// <summary>
    /// Declares basic communication interface used between software modules
    /// inside Quadato.
    /// </summary>
    public interface IPipeProvider
    {
        /// <summary>
        /// Creates command item string from <see cref="BaseAction"/> instance.
        /// </summary>
        /// <param name="structure">
        /// Contis all data that user wants to transfer.
        /// </param>
        /// <returns>Command item string.</returns>
        string ConvertDataToString(BaseAction structure);

        /// <summary>
        /// Creates instance of <see cref="BaseAction"/> from command item string.
        /// </summary>
        /// <param name="stringData">Command item string.</param>
        /// <returns>
        /// Both the name of the command and command itself are filled by parameters.
        /// </returns>
        BaseAction ConvertDataFromString(string stringData);
    }
}
