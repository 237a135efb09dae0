// Standard-Imports
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel.MasterData
{
  /// <summary>
  /// A WindowMacro whose only difference here is the file type, ZippedEmacro, set in its
  /// constructor. The class and its members are hidden from editor browsing.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class ZippedWindowMacro : WindowMacro
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ZippedWindowMacro()
      : base()
    {
      // fSet remains false only if setting the file type throws. In that case the base is
      // disposed, so the failed object does not hold what the base constructors created.
      bool fSet = false;
      try
      {
        m_nFileType = EFileNameUtility.EFileTypes.EFileType_ZippedEmacro;
        fSet = true;
      }
      finally
      {
        if (!fSet)
          base.Dispose(true);
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Derived cleanup comes before base cleanup. The base call is in finally, so it runs even if
      // the hook throws.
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

    #region Partial methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    private void Implementation_disposing()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private void Implementation_notDisposing()
    {
    }
    #endregion
  }
}
