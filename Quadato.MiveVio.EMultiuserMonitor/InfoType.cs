namespace Quadato.MiveVio.EMultiuserMonitor
{
    /// <summary>
    /// What a QuadatoSystemInfo carries.
    /// </summary>
    public enum InfoType
    {
        /// <summary>Nothing sent yet (a newly connected client's record).</summary>
        fInfoDataUndefined = 0,
        /// <summary>The last info of a client that has gone.</summary>
        fInfoDataClientDisconnect,
        /// <summary>A client's status, passed to the clients that asked for it.</summary>
        fInfoDataClientStatus,
        /// <summary>A client's answer to getClientStatus.</summary>
        fInfoDataRequestClientStatus
    }
}
