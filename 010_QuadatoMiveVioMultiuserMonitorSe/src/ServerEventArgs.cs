/*
 * Event data raised by the monitor service, carrying the system info involved, one of six event
 * kinds, an optional text message and an optional Work job. Every field can be changed after
 * construction through its property.
 */
using System;

using Quadato.MiveVio.EMultiuserMonitor;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// Beschreibung für ServerEventArgs.
    /// </summary>
    public class ServerEventArgs : EventArgs
    {
        private QuadatoSystemInfo     m_Info;
        private ServerEventType     eventType;
        private String              m_strMessage;
        private Work                m_Work;

        /// <summary>
        /// Values are fixed at 0 to 5, so their numbers stay stable if members are reordered.
        /// </summary>
        public enum ServerEventType
        {
            fClientConnected    = 0,
            fClientDisConnected = 1,
            fServerStopped      = 2,
            fServerMessage      = 3,
            fClientMessage      = 4,
            fExecuteJob         = 5
        };

        public ServerEventArgs(QuadatoSystemInfo info, ServerEventType nEventType)
        {
            m_Info      = info;

            eventType   = nEventType;
            // Message starts empty rather than null, while Job stays null until it is set.
            m_strMessage= "";
        }

        #region Properties
        public QuadatoSystemInfo Info
        {
            get { return m_Info; }
            set { m_Info = value;}
        }

        public ServerEventType EventType
        {
            get { return eventType; }
            set { eventType = value;}
        }

        public String Message
        {
            get { return m_strMessage; }
            set { m_strMessage = value;}
        }

        public Work Job
        {
            get { return m_Work; }
            set { m_Work = value;}
        }
        #endregion
    }
}
