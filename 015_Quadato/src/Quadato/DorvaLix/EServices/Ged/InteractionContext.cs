/*
 * Context for an interaction that exposes the placements of its native interaction context and
 * chains its disposal to the base Context. Placements are fetched fresh from native code on every
 * read.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  public partial class InteractionContext : Context
  {
    public virtual unsafe Placement[] Placements
    {
      get
      {
        // Stays null when there is no native context, so callers must handle a null array rather
        // than an empty one.
        Placement[] placements = null;
        XGedInteractionContext* nativeContext = this.getNativeContext();
        if (nativeContext != null)
          placements = Module1.iso(Module1.jox(nativeContext));
        return placements;
      }
    }

    /// <summary>
    /// Each branch runs the local cleanup inside try and calls base.Dispose with the same flag in
    /// finally, so the base context is disposed even if the local step throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeManaged();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          this.DisposeUnmanaged();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }

    private void DisposeManaged()
    {
      this.DisposeUnmanaged();
    }

    private void DisposeUnmanaged()
    {
    }

    private Quadato.DorvaLix.Base.ContextParameterBlock m_pContextParameterAlternativeBlock;
  }
}
