using System;

using QUADATO.Harness.Common.Events;

namespace QUADATO.Harness.Project
{
    /// <summary>
    /// Type of project lock
    /// </summary>
    public enum LockResult
    {
        None,
        Success,
        Cancelled,

        /// <summary>
        /// Failure codes start at 10, which keeps them apart from None, Success and Cancelled.
        /// </summary>
        Failed = 10,
        FailedReadOnly = 11,
        FailedFileNotExist = 12,
        FailedFileLocked = 13,
    }
    /// <summary>
    /// Handlers set e.Object to a LockResult; the raiser reads it back after the call.
    /// </summary>
    internal delegate void BeforeProjectLockedEventHandler(object sender, EventArgs<LockResult> e);
    /// <summary>
    /// Represents the method that will handle the event raised when the project name is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">The event data.<see cref="EventArgs{String}"/>.</param>
    public delegate void ProjectNameChangedHandler(object sender, EventArgs<String> e);
}
