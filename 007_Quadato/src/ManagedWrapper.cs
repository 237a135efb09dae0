/// <summary>
/// ManagedWrapper
/// </summary>
internal class ManagedWrapper
{
    /// <summary>
    /// No state; instances carry nothing.
    /// </summary>
    public ManagedWrapper()
    {
    }
}
