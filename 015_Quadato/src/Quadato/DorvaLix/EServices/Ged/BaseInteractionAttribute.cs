/*
 * Class-level attribute that holds a single name, set once by its constructor and read back
 * through GetName, and that also carries a disposable pattern with no resources behind it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  [AttributeUsage(AttributeTargets.Class)]
  public class BaseInteractionAttribute : Attribute, IDisposable
  {
    public string GetName()
    {
      return this.Name;
    }

    public BaseInteractionAttribute(string name)
    {
      this.Name = name;
    }

    /// <summary>
    /// Both branches end in the empty DisposeUnmanaged, because DisposeManaged only forwards to it,
    /// so disposing has no effect beyond the finalizer suppression in Dispose().
    /// </summary>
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

    private void DisposeManaged()
    {
      this.DisposeUnmanaged();
    }

    private void DisposeUnmanaged()
    {
    }

    private string Name;
  }
}
