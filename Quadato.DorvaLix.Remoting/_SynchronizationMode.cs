namespace Quadato.DorvaLix.BaseRemoting
{
    /// <summary>
    /// The synchronizer's synchronization mode; same values as Quadato.DorvaLix.Remoting.SynchronizationMode.
    /// </summary>
    public enum _SynchronizationMode
    {
        NotSynchronized = 0
    }
}
