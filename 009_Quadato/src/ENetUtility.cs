/*
 * Converts a managed string into an EString through native helpers.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe class ENetUtility : IDisposable
{
    public ENetUtility()
    {
    }

    public static unsafe void toEString(string strSource, EString* esResult)
    {
        Module1.dfg(esResult);
        if (!string.IsNullOrEmpty(strSource))
        {
            // Only non-empty input is copied, as UTF-16, into a temporary unmanaged buffer. It is
            // passed to Module1.dff and freed right after, so the callee must not keep the
            // pointer.
            IntPtr ptr = Marshal.StringToHGlobalUni(strSource);
            char* source = (char*) ptr;
            Module1.dff(esResult, source);
            Marshal.FreeHGlobal(ptr);
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
