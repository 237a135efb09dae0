// What the rows of the import panel (021 DeviceGridViewModelBase) can do with a
// line, by the interfaces the line implements.
namespace QUADATO.Harness.PlatformCore.DataModels.Interfaces
{
    /// <summary>
    /// A line the user can leave out of the import.
    /// </summary>
    public interface IIgnorable
    {
        bool Ignored { get; set; }
    }

    /// <summary>
    /// A line whose placed occurrence the user can mark for removal.
    /// </summary>
    public interface IDeleteable
    {
        bool MarkedForDeletion { get; set; }
    }

    /// <summary>
    /// A line that can be placed as a rapid prototype instead of a library part.
    /// </summary>
    public interface IRapidifiable
    {
        bool IsRapid { get; set; }

        bool IsRapidifiable { get; }
    }
}
