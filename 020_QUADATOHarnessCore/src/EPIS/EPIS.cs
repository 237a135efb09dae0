using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using System;

namespace QUADATO.Harness.Core.EPIS
{
    /// <summary>
    /// Specify enum for categories of output export, plot and others associated with Quadato project
    /// </summary>
    public enum PartGroupType
    {
        /// <summary>
        /// PartGroup is not defined. Default value.
        /// </summary>
        NotDefined,
        /// <summary>
        /// PartGroup is cable unit (single cable or cable chain)
        /// </summary>
        CableUnit,
        /// <summary>
        /// PartGroup is wire harness
        /// </summary>
        WireHarness
    }

    /// <summary>
    /// What is setting for export/ plot in group: Output is default on file for export (document appers in file .projchanges), Output / Mandatory final document export always is done, 
    /// None (no special processing in this DLL) document appears each time when is doing export/ plot.
    /// </summary>
    [Flags]
    public enum OutputDocumentSetting
    {
        /// <summary>
        /// Implicit values are None = 0, Mandatory = 1 and Output = 2, so the two real options are
        /// distinct bits and can be combined; a member added later must be given an explicit power
        /// of two, since the next implicit value, 3, would equal Mandatory | Output.
        /// </summary>
        None,
        Mandatory,
        Output,
        // Appended for 017 (CmdExportDocumentsR, structured BOM): the document is exported with its properties.
        WithProperties = 4
    }
}

namespace QUADATO.Harness.Core.EPIS.Base
{
    /// <summary>
    /// The interface for factories creating EPIS commands.
    /// </summary>
    public interface IEpisCommandFactory
    {
        /// <summary>
        /// Creates Quadato specific commands.
        /// </summary>
        /// <param name="prms">
        /// instance of <see cref="BaseAction"/> created by
        /// objects implementing <see cref="Pipe.IPipeProvider"/>.
        /// </param>
        /// <returns>
        /// Corresponding <see cref="Command"/> instance.
        /// </returns>
        Command CreateEpisCommand(BaseAction prms);

        /// <summary>
        /// Creates project commands.
        /// </summary>
        /// <param name="prms">
        /// instance of <see cref="BaseAction"/> created by
        /// objects implementing <see cref="Pipe.IPipeProvider"/>.
        /// </param>
        /// <returns>
        /// Corresponding <see cref="Command"/> instance.
        /// </returns>
        Command CreateProjectCommand(BaseAction prms);

        /// <summary>
        /// Creates messaging commands.
        /// </summary>
        /// <param name="prms">
        /// instance of <see cref="BaseAction"/> created by
        /// objects implementing <see cref="Pipe.IPipeProvider"/>.
        /// </param>
        /// <returns>
        /// Corresponding <see cref="Command"/> instance.
        /// </returns>
        Command CreateMessagingCommand(BaseAction prms);
    }

    /// <summary>
    /// Provides info about the current QUADATO project.
    /// </summary>
    public interface IEpisProjectService
    {
        /// <summary>
        /// Returns information about the current project - project ID, path, name, etc.
        /// </summary>
        /// <returns>
        /// Project information as a string.
        /// </returns>
        string GetCurrentProject();
    }
}
