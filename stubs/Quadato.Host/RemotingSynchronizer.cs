// Stand-in for the host program: its side of the remote server. A remote request runs at once on the calling
// thread (the stand-in host has no main-thread work to wait for); a called action runs through the command-line
// interpreter and its "_result" comes back as EXCEPTION when it fails.
using System;
using Quadato.DorvaLix.ApplicationFramework;
using Quadato.DorvaLix.BaseRemoting;
using Quadato.DorvaLix.Remoting;

namespace Quadato.Host
{
    public class RemotingSynchronizer : IRemotingSynchronizer
    {
        private SynchronizationMode m_nMode = SynchronizationMode.NotSynchronized;

        /// <summary>Set when a client asked the host to quit.</summary>
        public bool QuitRequested { get; private set; }

        public kResponse Execute(RemotingCallingContext pDataIn, ref RemotingCallingContext pDataOut)
        {
            switch (pDataIn.m_strOperationType)
            {
                case "quit":
                    QuitRequested = true;
                    pDataOut.AddParameter("RESULT", "1");
                    break;
                case "CallAction":
                case "CallActionExtended":
                    string strAction = "";
                    pDataIn.GetParameter("ACTION", ref strAction);
                    using (ActionCallingContext oContext = new ActionCallingContext())
                    {
                        foreach (string strKey in pDataIn.m_StringDictionary.Keys)
                        {
                            oContext.AddParameter(strKey, pDataIn.m_StringDictionary[strKey]);
                        }
                        bool bDone = new CommandLineInterpreter().Execute(strAction, oContext);
                        foreach (string strName in oContext.GetParameters())
                        {
                            string strValue = "";
                            oContext.GetParameter(strName, ref strValue);
                            pDataOut.m_StringDictionary[strName] = strValue;
                        }
                        pDataOut.AddParameter("RESULT", bDone ? "1" : "2");
                        if (!bDone)
                        {
                            string strMessage = "";
                            oContext.GetParameter("_result", ref strMessage);
                            pDataOut.AddParameter("EXCEPTION", strMessage);
                        }
                    }
                    break;
                default:
                    return kResponse.kResponse_InvalidAction;
            }
            pDataOut.SetValid(true);
            return kResponse.kResponse_Successfull;
        }

        public void SetSynchronizationMode(SynchronizationMode nMode)
        {
            m_nMode = nMode;
        }

        public void SetTemporarySynchronizationMode(SynchronizationMode nMode)
        {
        }

        public void GetSynchronizationMode(ref _SynchronizationMode nMode)
        {
            nMode = (_SynchronizationMode)m_nMode;
        }
    }
}
