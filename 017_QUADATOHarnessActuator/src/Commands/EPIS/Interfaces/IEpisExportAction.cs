using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;


namespace QUADATO.Harness.Actuator.Commands.EPIS.Interfaces
{
    /// <summary>
    /// Hooks around export; a false result is returned to the caller to act on.
    /// </summary>
    public interface IEpisExportAction : IEpisPrePostActions
    {
        /// <summary>
        ///  Process data in source project before piped to output.
        /// </summary>
        bool PreProcess(EpisCommandEnum episCommand, OutputDocumentTypes documentType);

        /// <summary>
        ///  Process any cleaning after the export has been done in external process.
        /// </summary>
        bool PostProcess(EpisCommandEnum episCommand, OutputDocumentTypes documentType, string exportFilePath);
    }
}
