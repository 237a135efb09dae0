namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// An event the host sends to its remote clients.
    /// </summary>
    public delegate void MessageArrivedHandler(string arguments);
}
