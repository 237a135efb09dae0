using System.Windows.Forms;

using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Part filter interface for constructing database search panel inside
    /// Quadato wire harness. One can set whether to run full search (<see cref="Reset"/>
    /// or only reset the search <see cref="ResetOnly"/>).
    /// </summary>
    public interface IPartQuery : IWin32Window
    {
        /// <summary>
        /// The active filter may differ from the one used at startup.
        /// </summary>
        QueryFilter ActiveQuery { get; set; }

        QueryFilter StartupQuery { get; set; }

        /// <summary>
        /// In the readonly mode the panel simply ignores the run and reset operations
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Event to be called after a new query filter was applied.
        /// </summary>
        event System.EventHandler RunQuery;

        /// <summary>
        /// Applies the current filter and raises RunQuery.
        /// </summary>
        void Run();

        void Reset();

        /// <summary>
        /// Clears the search without running it again.
        /// </summary>
        void ResetOnly();

        bool Running { get; set; }

        void ReloadQueryProperties();
    }
}
