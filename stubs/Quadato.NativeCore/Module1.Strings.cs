// Stand-in for the platform's native core: native strings and string vectors, each a handle to its text, kept
// as a zero-terminated UTF-16 copy so that its characters can be handed out by pointer.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base.Internal;

public static unsafe partial class Module1
{
    public static void AssignEString(EString* p, char* pText)
    {
        NativeHandle.Detach(p);
        NativeHandle.Attach(p, new StringState(new string(pText)));
    }

    public static char* GetEStringText(EString* p)
    {
        StringState state = NativeHandle.Get<StringState>(p);
        return state == null ? StringState.Empty.Chars : state.Chars;
    }

    /// <summary>Constructs the native string (any part's copy of the layout) in its block as an empty string.</summary>
    public static void dfg(void* p)
    {
        NativeHandle.Attach(p, StringState.Empty);
    }

    /// <summary>Sets the text of the native string (any part's copy of the layout).</summary>
    public static void dff(void* p, char* pText)
    {
        AssignEString((EString*)p, pText);
    }

    public static ulong GetVectorSize(std.VectorBase* p)
    {
        List<IntPtr> items = NativeHandle.Get<List<IntPtr>>(p);
        return items == null ? 0UL : (ulong)items.Count;
    }

    public static EString* GetVectorElement(std.VectorBase* p, ulong nIndex)
    {
        return (EString*)NativeHandle.Get<List<IntPtr>>(p)[(int)nIndex].ToPointer();
    }
}

internal sealed unsafe class StringState
{
    public static readonly StringState Empty = new StringState("");
    private readonly IntPtr m_chars;

    public StringState(string strText)
    {
        m_chars = Marshal.StringToHGlobalUni(strText);
    }

    public char* Chars => (char*)m_chars.ToPointer();

    ~StringState()
    {
        Marshal.FreeHGlobal(m_chars);
    }
}
