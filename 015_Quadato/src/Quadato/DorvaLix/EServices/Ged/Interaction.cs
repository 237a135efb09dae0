/*
 * Managed view of an interaction that holds native pointers to a base interaction, a proxy and an
 * event processor, plus the managed project, page, installation space and main object it works on.
 * The internal setters let other parts of the assembly attach the native base interaction and
 * proxy after construction. The public properties are read-only views of these fields. The
 * placement filter flag is forwarded to the native event processor when one exists.
 */
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.E3D;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  public partial class Interaction : IDisposable
  {
    public unsafe Interaction()
    {
      // Every pointer and reference starts null; m_pInstallationSpace is not assigned here but, as
      // a class field, also starts null.
      this.m_pBaseInteraction = null;
      this.m_pInteractionProxy = null;
      this.m_pEventProcessor = null;
      this.m_pMainObject = null;
      this.m_pPage = null;
      this.m_pProject = null;
      this.m_pStartPosition = null;
    }

    public virtual Project Project
    {
      get
      {
        return this.m_pProject;
      }
    }

    public virtual Page Page
    {
      get
      {
        return this.m_pPage;
      }
    }

    public virtual InstallationSpace InstallationSpace
    {
      get
      {
        return this.m_pInstallationSpace;
      }
    }

    public virtual Placement3D RootPlacement3D
    {
      get
      {
        // The main object is only returned when it is a Placement3D; any other type, or no main
        // object, yields null.
        StorableObject pMainObject = this.m_pMainObject;
        if (pMainObject != null)
          return pMainObject as Placement3D;
        return null;
      }
    }

    public virtual unsafe bool IsPlacementFilterActive
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Without an event processor the filter reads as inactive, and the setter below silently
        // drops the value rather than throwing.
        XGedEventProcessor* pEventProcessor = this.m_pEventProcessor;
        if (pEventProcessor != null)
          return Module1.jny(pEventProcessor);
        return false;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        XGedEventProcessor* pEventProcessor = this.m_pEventProcessor;
        if (pEventProcessor == null)
          return;
        Module1.jnx(pEventProcessor, value);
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

    /// <summary>
    /// Stores the native pointer as given; the Dispose path of this class ends in an empty
    /// DisposeUnmanaged and does not release it.
    /// </summary>
    internal unsafe void setBaseInteraction(XGedInteraction* pIaBase)
    {
      this.m_pBaseInteraction = pIaBase;
    }

    internal unsafe void setInteractionProxy(InteractionProxy* pProxy)
    {
      this.m_pInteractionProxy = pProxy;
    }

    private void DisposeManaged()
    {
      this.DisposeUnmanaged();
    }

    private void DisposeUnmanaged()
    {
    }

    protected unsafe XGedInteraction* m_pBaseInteraction;
    protected unsafe InteractionProxy* m_pInteractionProxy;
    private unsafe XGedEventProcessor* m_pEventProcessor;
    private StorableObject m_pMainObject;
    private Page m_pPage;
    private InstallationSpace m_pInstallationSpace;
    private Project m_pProject;
    private Position m_pStartPosition;
  }
}
