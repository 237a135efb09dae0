namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Handles the result of connecting wires.
    /// </summary>
    public delegate void CmdConnectWiresEventHandler(object sender, bool OK);

    /// <summary>
    /// Handles clearing of the history.
    /// </summary>
    public delegate void ClearHistoryEventHandler(object sender);
}
