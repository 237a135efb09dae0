namespace QUADATO.Harness.Common.Actions
{
    /// <summary>Where an action's (global) shortcut works (Action.ShortCutAccess).</summary>
    public enum ActionAccess
    {
        /// <summary>Where the action's own controls have the focus (the default).</summary>
        None = 0,

        /// <summary>Wherever the desktop (the main window) has the focus.</summary>
        Desktop = 1
    }
}
