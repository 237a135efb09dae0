namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// How remote requests are synchronized with the host's own work.
    /// </summary>
    public enum SynchronizationMode
    {
        NotSynchronized = 0
    }
}
