/*
 * NotificationType.cs
 * 
 *   Liste der Message-Typen, die zwischen Clients und Service ausgetauscht werden.
 *   
 *   fNone: Default-Wert  
 *   fNotifyOtherClientsOnClientInfo: wird vom Server gesendet und löst beim Client das Holen der ClientInfos 
 *                                    für die kompakte Liste der aktuellen Benutzer aus.
 *   fGetServerStatusForClient: wird vom Client gesendet und löst beim Server das Holen des Zeitstempels des 
 *                              Message-Files und der LastWriteTime der Benutzer-Dateien aus.
 *   fClientDisconnected: wird vom Client beim Beenden gesendet, für Log im Synchro-Ordner.
 *   fServerDisconnecting: wird vom Server beim Beenden gesendet, für Log im Synchro-Ordner.
 *   fStopJobWorkerThread: wird von btnStop.Click() im StatusServer-Hauptformular gesendet, 
 *                         löst beim Sync-Worker das Beenden des Job-Threads aus.
 *   fGetClientStatus: wird beim Client im DlgServerStatus.Ctrl_Load() gesendet,
 *                     für das regelmäßige Holen der Clients-Daten.
 */

namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// Message kinds exchanged between clients and the service. Members after fNone take implicit
    /// consecutive values, so inserting or reordering members shifts the numbers of the later ones;
    /// append new kinds at the end.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Default value of the enum, so a message whose type was never set reads as fNone.
        /// </summary>
        fNone = 0,
        fNotifyOtherClientsOnClientInfo,
        fGetServerStatusForClient,
        fClientDisconnected,
        fServerDisconnecting,
        fStopJobWorkerThread,
        fGetClientStatus
    }
}
