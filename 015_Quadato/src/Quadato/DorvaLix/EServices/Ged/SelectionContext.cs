/*
 * Wraps a native selection context pointer and reports whether the selection is by point or by
 * rectangle, each answer read live from native code. Both dispose methods are empty, so disposing
 * only suppresses finalization and never touches the native context.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  public class SelectionContext : IDisposable
  {
    public unsafe bool IsPointSelection
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // The pointer is passed to Module1 without a null check, so the context given to the
        // constructor must be valid for as long as these properties are read.
        return Module1.jpx(this.m_pNativeContext);
      }
    }

    public unsafe bool IsRectangleSelection
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return Module1.jpv(this.m_pNativeContext);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.DisposeManaged();
      else
        this.DisposeUnmanaged();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    internal unsafe XGedSelectionContext* getNativeContext()
    {
      return this.m_pNativeContext;
    }

    private void DisposeManaged()
    {
    }

    private void DisposeUnmanaged()
    {
    }

    internal unsafe SelectionContext(XGedSelectionContext* pContext)
    {
      this.m_pNativeContext = pContext;
    }

    private unsafe XGedSelectionContext* m_pNativeContext;
  }
}
