// Standard-Imports
using System;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.MasterData
{
  /// <summary>
  /// The user class Macro.
  /// </summary>
  public partial class Macro : IDisposable
  {
    #region public methods

    /// <summary>
    /// Constructor
    /// </summary>
    public Macro()
    {
      m_pMacro = null;
    }

    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Implementation_disposing();
      }
      else
      {
        Implementation_notDisposing();
      }

    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Replaces the wrapped native macro. The old wrapper is released and unregistered first, then
    /// a valid new handle is wrapped and registered, so MemoryManagement.exit releases it if it is
    /// still listed then.
    /// </summary>
    private protected unsafe void setMacro(MacroHandle* pMacro)
    {
      Internal.MacroObject pOld = m_pMacro;
      if(pOld != null)
      {
        Internal.MemoryManagement.Instance.removeObject(pOld);
        // Clearing the field right away means an invalid new handle leaves no reference to the
        // released wrapper.
        m_pMacro = null;
      }
      // An invalid handle leaves m_pMacro empty.
      if (DMMacroService.isValid(pMacro))
      {
        var pNew = new Internal.MacroObject(pMacro);
        m_pMacro = pNew;
        Internal.MemoryManagement.Instance.addObject(pNew);
      }
    }

    #endregion
    #region private Properties

    #endregion
    #region Variables

    private Internal.MacroObject m_pMacro;

    #endregion

    #region protected properties

    #endregion
    #region Partial methods

    /// <summary>
    /// Both dispose paths call disposeMacro, so explicit disposal and the non-disposing path clean
    /// up the macro the same way.
    /// </summary>
    private void Implementation_disposing()
    {
      disposeMacro();
    }

    private void Implementation_notDisposing()
    {
      disposeMacro();
    }
    #endregion
  }
}
