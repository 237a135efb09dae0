using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// This delegate represents an event handler that is invoked when treeview are reloaded
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    public delegate void TreeViewReloadHandler(object sender);

    /// <summary>
    /// This delegate represents an event handler that is invoked when treeview are reloaded
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="changedEntity">Avaiable if the IDS are changed</param>
    public delegate void TreeviewIDsChnagedEventHandler(object sender, TreeviewIDsChangedEventArg changedEntity);

    /// <summary>
    /// This is used to represent if some prerequisites are satified and a command should be enabled or disabled
    /// </summary>
    public enum Tristate
    {
        /// <remarks>is used the enable command</remarks>
        isTrue = 1,
        /// <remarks>is used the disable command</remarks>
        isFalse = 2,
        /// <remarks>no state could be in tristate</remarks>
        isIndefinable = 3
    }

    /// <summary>
    /// This delegate represents an event handler that is invoked when the availability of the FlexCommands should be updated
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    public delegate void UpdateCommandAvailabilityHandler(object sender);
}
