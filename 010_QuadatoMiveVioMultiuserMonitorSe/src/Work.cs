using Quadato.MiveVio.EMultiuserMonitor;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// One notification job: which notification to send, to which client callback, with which
    /// system details.
    /// </summary>
    public sealed class Work
    {
        private NotificationType m_nNotificatioTyp;
        private IWCFMultiUserMonitorCallback m_callback;
        private QuadatoSystemInfo m_sysInfo;

        #region Constructors
            public Work(NotificationType nNotificatioTyp, IWCFMultiUserMonitorCallback callback, QuadatoSystemInfo sysInfo)
            {
                m_nNotificatioTyp   = nNotificatioTyp;
                m_callback          = callback;
                m_sysInfo           = sysInfo;
            }

            /// <summary>
            /// Copies the references, so both jobs share one callback and one system info object. A
            /// null argument leaves every field at its default.
            /// </summary>
            public Work( Work w)
            {
                if(w != null)
                {
                    m_nNotificatioTyp = w.NotificatioTyp;
                    m_callback = w.Callback ;
                    m_sysInfo = w.SysInfo;
                    System.GC.SuppressFinalize(w);
                    System.GC.SuppressFinalize(this);
                }
            }

            /// <summary>
            /// The finalizer resets the system info it refers to, unless a copy was made from this
            /// job or this job is a copy; that object is then shared, so neither job resets it.
            /// </summary>
            ~Work()
            {
                if(m_sysInfo != null)
                    m_sysInfo.reset();
            }
        #endregion

        #region Properties
        public NotificationType NotificatioTyp
        {
            get{ return m_nNotificatioTyp;}
            set{ m_nNotificatioTyp = value;}
        }

        public IWCFMultiUserMonitorCallback Callback
        {
            get{ return m_callback;}
            set{ m_callback = value;}
        }

        public QuadatoSystemInfo SysInfo
        {
            get{ return m_sysInfo;}
            set{ m_sysInfo = value;}
        }
        #endregion
    }

}
