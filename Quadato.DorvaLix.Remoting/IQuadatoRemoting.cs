using System.Collections.Specialized;

namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// What a remote client calls on the host's remote server.
    /// </summary>
    public interface IQuadatoRemoting
    {
        kResponse CallAction(string strFullAction);

        QuadatoResponse CallActionExt(string strFullAction);

        kResponse CallAction(string strFullAction, SynchronizationMode nMode);

        QuadatoResponse CallActionExt(string strFullAction, SynchronizationMode nMode);

        kResponse CallAction(string strFullAction, StringDictionary strDicDataIn, ref StringDictionary strDicDataOut);

        QuadatoResponse CallActionExt(string strFullAction, StringDictionary strDicDataIn, ref StringDictionary strDicDataOut);

        kResponse SelectObjects(string strFullProjectName, StringCollection objectIds, bool bDeselectAll);

        QuadatoResponse SelectObjectsExt(string strFullProjectName, StringCollection objectIds, bool bDeselectAll);

        kResponse SetSynchronizationMode(SynchronizationMode nMode);

        QuadatoResponse SetSynchronizationModeExt(SynchronizationMode nMode);

        kResponse GetSynchronizationMode(ref SynchronizationMode nMode);

        QuadatoResponse GetSynchronizationModeExt(ref SynchronizationMode nMode);

        bool Ping();

        event MessageArrivedHandler MessageArrived;

        void SendEventToClient(string arguments);
    }
}
