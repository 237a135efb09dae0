// Standard-Imports
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel.MasterData
{
  /// <summary>
  /// The user class SymbolMacro.
  /// </summary>
  public class SymbolMacro : WindowMacro
  {
    #region public methods

    /// <summary>
    /// Constructor
    /// </summary>
    public SymbolMacro()
    :base()
    {
      // fSet stays false only if the assignment throws. The finally block then disposes the base
      // part, so a half-built object does not keep what the base constructors set up.
      bool fSet = false;
      try
      {
        // Replaces the Emacro file type that the WindowMacro constructor assigned.
        m_nFileType = EFileNameUtility.EFileTypes.EFileType_Smacro;
        fSet = true;
      }
      finally
      {
        if (!fSet)
          base.Dispose(true);
      }
    }
    
    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // This class's hook runs first. base.Dispose sits in finally, so the WindowMacro and Macro
      // cleanup still runs if the hook throws, and the disposing flag is passed down unchanged.
      if (disposing)
      {
        try
        {
          Implementation_disposing();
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
          Implementation_notDisposing();
        }
        finally
        {
          base.Dispose(false);
        }
      }

    }

    #endregion
    #region Partial methods
    
    private void Implementation_disposing()
    {
    }

    private void Implementation_notDisposing()
    {
    }
    #endregion
    

  }
}
