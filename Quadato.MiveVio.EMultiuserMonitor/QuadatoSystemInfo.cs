using System.Runtime.Serialization;

namespace Quadato.MiveVio.EMultiuserMonitor
{
    /// <summary>
    /// A client's system details as they travel between clients and service. The details are read
    /// and written through QuadatoSystemInfoAccess.
    /// </summary>
    [DataContract]
    public class QuadatoSystemInfo
    {
        [DataMember]
        internal string m_strHostName;
        [DataMember]
        internal int m_nProcessId;
        [DataMember]
        internal bool m_bStartReceive;
        [DataMember]
        internal string m_strProductInfo;
        [DataMember]
        internal string m_strUser;

        [DataMember]
        public InfoType OperationType { get; set; }

        /// <summary>
        /// Sets every detail back to the state of a new object.
        /// </summary>
        public void reset()
        {
            m_strHostName = null;
            m_nProcessId = 0;
            m_bStartReceive = false;
            m_strProductInfo = null;
            m_strUser = null;
            OperationType = InfoType.fInfoDataUndefined;
        }
    }
}
