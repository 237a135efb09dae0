using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Actuator.Commands.EPIS.Interfaces
{
    /// <summary>
    /// Pre- and post-steps for import from PDM into the project.
    /// </summary>
    public interface IPdm2HpdEpisActions : IEpisPrePostActions
    {
        /// <summary>
        ///  Do processing after data import from PDM to Harness Project.
        /// </summary>
        /// <returns>bool</returns> 
        bool ProjectPdm2HpdPreProcess();

        /// <summary>
        ///  Process any cleaning after the export has been done in external process.
        /// </summary>
        bool ProjectPdm2HpdPostProcess();

        /// <summary>
        /// Monthod is called directly before import data from PDM to Harness Project.
        /// </summary>
        /// <returns>bool</returns> 
        bool ProjectHeaderPdm2HpdPreProcess();

        /// <summary>
        /// Monthod is called after import data from PDM to Harness Project.
        /// </summary>
        /// <returns>bool</returns> 
        bool ProjectHeaderPdm2HpdPostProcess();
    }
}
