using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
namespace QUADATO.Harness.ProjectCore {
    /// <summary>
    /// Interface for recordable occurrence commands.
    /// </summary>
    public interface IRecordableOccCommand : IRecordableCommand {

        /// <summary>
        /// Binds the command to the organizer it acts on; the getter returns the same one.
        /// </summary>
        void SetOrganizer(FlexBaseOrganizer org);

        FlexBaseOrganizer Organizer { get; }
    }
}
