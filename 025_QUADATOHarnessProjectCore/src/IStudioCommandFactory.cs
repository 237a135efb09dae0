namespace QUADATO.Harness.ProjectCore {
	using QUADATO.Harness.Core.Commands;
	using QUADATO.Harness.Core.DataStructures;
	using QUADATO.Harness.Core.Interfaces;

	/// <summary>
	/// Interface for studio command factory creating commands to be undoable by StudioExecutore,
	/// can also hold methods to program commands (for LRS, WTS...)
	/// </summary>
	public interface IStudioCommandFactory : ICommandFactory {
        /// <summary>
        /// Builds an undoable command that acts on the given organizer.
        /// </summary>
        Command CreateCommand(FlexBaseOrganizer org, CommandItem ci);
	}
}
