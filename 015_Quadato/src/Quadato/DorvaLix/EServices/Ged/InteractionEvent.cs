/*
 * Managed wrapper around a native event pointer that it does not create. It exposes the event's
 * position as a new Position wrapper and hands the raw pointer back to internal callers.
 * Assignment copies through native code instead of swapping pointers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  public partial class InteractionEvent : System.IDisposable
  {
    [SpecialName]
    public unsafe InteractionEvent op_Assign(InteractionEvent @event)
    {
      // The reference check skips the native call on self-assignment; otherwise both native events
      // are passed to Module1.jpa and m_bDelete is cleared.
      if ((object) this != (object) @event)
      {
        Module1.jpa(this.m_pEvent, @event.m_pEvent);
        this.m_bDelete = false;
      }
      return this;
    }

    public unsafe Position Position
    {
      get
      {
        // Each read builds a new Position around the pointer Module1.jpb returns, so two reads
        // give two distinct wrapper objects.
        return new Position(Module1.jpb(this.m_pEvent));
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
      System.GC.SuppressFinalize(this);
    }

    internal unsafe XGedEvent* getNativeEvent()
    {
      return this.m_pEvent;
    }

    private void DisposeManaged()
    {
      this.DisposeUnmanaged();
    }

    internal unsafe InteractionEvent(XGedEvent* pEvent)
    {
      this.m_pEvent = pEvent;
      // The wrapper starts with m_bDelete false for a pointer it was given rather than created.
      this.m_bDelete = false;
    }

    private unsafe XGedEvent* m_pEvent;
    private bool m_bDelete;
  }
}
