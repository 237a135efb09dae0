// Stand-in for the platform's native core: exceptions and the host's list of system messages. A message is
// added by FixExceptionMessage; a bookmark is the number of messages so far.
using System.Runtime.InteropServices;

public static unsafe partial class Module1
{
    public static EBaseException* CreateBaseException(string strText, int nLevel)
    {
        return NativeHandle.New<EBaseException>(new MessageState { Text = strText ?? "", Level = nLevel });
    }

    public static void DestroyBaseException(EBaseException* p)
    {
        NativeHandle.Delete(p);
    }

    public static void FixExceptionMessage(EBaseException* p)
    {
        MessageState state = NativeHandle.Get<MessageState>(p);
        if (state != null)
        {
            lock (NativeCoreHost.Messages)
            {
                NativeCoreHost.Messages.Add(new MessageState { Text = state.Text, Level = state.Level });
            }
        }
    }

    public static int GetSystemBookmarkId()
    {
        lock (NativeCoreHost.Messages)
        {
            return NativeCoreHost.Messages.Count;
        }
    }

    /// <summary>A copy of the nIndex-th system message, owned by the caller.</summary>
    public static EBaseException* GetSystemMessage(int nIndex)
    {
        MessageState state;
        lock (NativeCoreHost.Messages)
        {
            state = NativeCoreHost.Messages[nIndex];
        }
        return Module1.CreateBaseException(state.Text, state.Level);
    }

    public static int GetExceptionLevel(EBaseException* p)
    {
        return NativeHandle.Get<MessageState>(p).Level;
    }

    public static string GetExceptionText(EBaseException* p)
    {
        return NativeHandle.Get<MessageState>(p).Text;
    }

    public static void TraceMessage(string strMessage)
    {
        lock (NativeCoreHost.TraceLines)
        {
            NativeCoreHost.TraceLines.Add(strMessage);
        }
    }

    public static void* AllocateMemory(ulong nSize)
    {
        return Marshal.AllocHGlobal((int)nSize).ToPointer();
    }

    public static void delete(void* p, ulong nSize)
    {
        Marshal.FreeHGlobal(new System.IntPtr(p));
    }
}
