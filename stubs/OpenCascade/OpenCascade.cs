// Plain stand-in for the OpenCASCADE geometry kernel (a native core that is not here): the native
// shape value type and the native calls part 023 makes on it (allocate, copy, destroy, free, fmodf).
// It holds no geometry and computes nothing a kernel would; it only lets 023's code compile and run.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Stand-in for the kernel's native shape value (24 bytes in the kernel: a shape handle, a location
/// and an orientation). Carries no geometry here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct TopoDS_Shape
{
    public IntPtr TShape;
    public IntPtr Location;
    public int Orientation;
}

/// <summary>
/// Stand-in for the native runtime and kernel calls 023 makes: memory from the unmanaged heap,
/// a plain value copy of a shape, and the C library's fmodf.
/// </summary>
public static unsafe class NativeMethods
{
    /// <summary>Allocates <paramref name="size"/> bytes of unmanaged memory (native operator new).</summary>
    public static void* New(ulong size)
    {
        return (void*)Marshal.AllocHGlobal(new IntPtr((long)size));
    }

    /// <summary>Frees memory got from <see cref="New"/> (native operator delete); null is ignored.</summary>
    public static void Delete(void* memory)
    {
        if (memory != null)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }
    }

    /// <summary>Copy-constructs a shape into <paramref name="memory"/> and returns it.</summary>
    public static TopoDS_Shape* CopyShape(TopoDS_Shape* memory, TopoDS_Shape* shape)
    {
        *memory = shape != null ? *shape : default(TopoDS_Shape);
        return memory;
    }

    /// <summary>Runs the shape's destructor in place (the memory stays; Delete frees it).</summary>
    public static void DestroyShape(TopoDS_Shape* shape)
    {
        *shape = default(TopoDS_Shape);
    }

    /// <summary>C library fmodf: remainder of x / y with the sign of x.</summary>
    public static float fmodf(float x, float y)
    {
        return x % y;
    }
}
