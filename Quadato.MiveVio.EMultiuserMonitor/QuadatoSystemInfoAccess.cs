namespace Quadato.MiveVio.EMultiuserMonitor
{
    /// <summary>
    /// Reads the details of a QuadatoSystemInfo (ConvertFrom), lets them be changed and builds a
    /// new QuadatoSystemInfo from them (ConvertTo).
    /// </summary>
    public class QuadatoSystemInfoAccess
    {
        public string HostName { get; set; }
        public int ProcessId { get; set; }
        public bool StartReceive { get; set; }
        public string ProductInfo { get; set; }
        public string User { get; set; }
        public InfoType OperationType { get; set; }

        /// <summary>
        /// Takes over the details of info; null counts as a new, empty info.
        /// </summary>
        public void ConvertFrom(QuadatoSystemInfo info)
        {
            if (info == null)
                info = new QuadatoSystemInfo();

            HostName = info.m_strHostName;
            ProcessId = info.m_nProcessId;
            StartReceive = info.m_bStartReceive;
            ProductInfo = info.m_strProductInfo;
            User = info.m_strUser;
            OperationType = info.OperationType;
        }

        public QuadatoSystemInfo ConvertTo()
        {
            QuadatoSystemInfo info = new QuadatoSystemInfo();
            info.m_strHostName = HostName;
            info.m_nProcessId = ProcessId;
            info.m_bStartReceive = StartReceive;
            info.m_strProductInfo = ProductInfo;
            info.m_strUser = User;
            info.OperationType = OperationType;
            return info;
        }
    }
}
