// Stand-in for the platform's native core (the host program, not rebuilt): a native object here is a block of
// unmanaged memory whose first 8 bytes hold a GCHandle to the managed object that keeps its state.
using System;
using System.Runtime.InteropServices;

public static unsafe class NativeHandle
{
    /// <summary>Allocates a block of the native type's size and attaches the state to it.</summary>
    public static T* New<T>(object state) where T : unmanaged
    {
        void* p = Marshal.AllocHGlobal(Math.Max(sizeof(T), 8)).ToPointer();
        NativeHandle.Attach(p, state);
        return (T*)p;
    }

    /// <summary>Attaches the state to a block the caller allocated.</summary>
    public static void Attach(void* p, object state)
    {
        *(long*)p = GCHandle.ToIntPtr(GCHandle.Alloc(state, GCHandleType.Normal)).ToInt64();
    }

    public static S Get<S>(void* p) where S : class
    {
        if (p == null || *(long*)p == 0L)
        {
            return null;
        }
        return (S)GCHandle.FromIntPtr(new IntPtr(*(long*)p)).Target;
    }

    /// <summary>Releases the state; the block itself stays with whoever allocated it.</summary>
    public static void Detach(void* p)
    {
        if (p != null && *(long*)p != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(*(long*)p)).Free();
            *(long*)p = 0L;
        }
    }

    /// <summary>Releases the state and the block allocated by New.</summary>
    public static void Delete(void* p)
    {
        if (p != null)
        {
            NativeHandle.Detach(p);
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }
}
