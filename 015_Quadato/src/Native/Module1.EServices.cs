// The native functions of the checks and project messages that the managed API calls, as this assembly sees them:
// each forwards to the native-core stand-in (NativeEServices), casting the native types this assembly declares.
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.EServices;
using Quadato.NativeCore.EServices;

internal static unsafe partial class Module1
{
    /// <summary>The message a message handle names (the same native block).</summary>
    internal static EsMessage* jdu(ProjectMessageHandle* hMessage) => (EsMessage*)hMessage;

    /// <summary>The message's group.</summary>
    internal static int jdv(EsMessage* pMessage) => NativeEServices.GetMessage(pMessage).Region;

    /// <summary>The message's number.</summary>
    internal static int jdt(EsMessage* pMessage) => NativeEServices.GetMessage(pMessage).Id;

    /// <summary>The message's kind.</summary>
    internal static int jds(EsMessage* pMessage) => NativeEServices.GetMessage(pMessage).Classification;

    /// <summary>Whether the message is marked done.</summary>
    internal static bool jcd(EsMessage* pMessage) => NativeEServices.GetMessage(pMessage).Done;

    /// <summary>How the message came into the project.</summary>
    internal static int jbw(EsMessage* pMessage) => NativeEServices.GetMessage(pMessage).CreationType;

    /// <summary>Whether the handle names a message its project still holds (bCheckConnection: and the project is open).</summary>
    internal static bool jea(DMHandleBase* hMessage, bool bCheckConnection) => NativeEServices.IsValidMessage(hMessage);

    /// <summary>Moves the cursor over a project's messages on; false past the last.</summary>
    internal static bool ifh(ProjectMessagesListWrapper* pList) => NativeEServices.MoveNext(pList);

    internal static void iif(Native.RecordsA.NativeRecordA* target, Native.RecordsA.NativeRecordA* source) => NativeMasterData.CopyState(target, source);

    internal static void ikl(Native.RecordsB.NativeRecordB* target, Native.RecordsB.NativeRecordB* source) => NativeMasterData.CopyState(target, source);

    internal static void inc(Native.RecordsC.NativeRecordC* target, Native.RecordsC.NativeRecordC* source) => NativeMasterData.CopyState(target, source);

    internal static ProjectMessageState GetMessage(ProjectMessageHandle* hMessage) => NativeEServices.GetMessage(hMessage);

    /// <summary>The object the message is about (its first or second), wrapped in the class of its type; null for none.</summary>
    internal static StorableObject GetMessageObject(ProjectMessageHandle* hMessage, bool bSecond)
    {
        void* handle = NativeEServices.GetMessageObject(hMessage, bSecond);
        if (handle == null)
        {
            return null;
        }
        try
        {
            return InternalObjectFactory.CreateStorableObject((BaseHandle*)handle);
        }
        finally
        {
            NativeDataModel.DeleteHandle(handle);
        }
    }

    /// <summary>A message of the check of the proxy about the objects or the part, into the project its inspection goes over.</summary>
    internal static void ReportMessage(XEsVerification* pProxy, BaseHandle* hObject1, BaseHandle* hObject2, string strTextParameter, string strPartNumber, string strPartVariant)
        => NativeEServices.ReportMessage(pProxy, hObject1, hObject2, strTextParameter, strPartNumber, strPartVariant);
}
