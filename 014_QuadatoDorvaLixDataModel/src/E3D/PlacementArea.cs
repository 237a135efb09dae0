// Standard-Imports
using System;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.E3D
{
  /// <summary>
  /// This class is used to constrain the placement area of a 3D-macro.
  /// </summary>
  public class PlacementArea: IDisposable
  {
    #region public methods

    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // disposing is true when called through the public Dispose and false otherwise; both hooks
      // are empty, so the flag only chooses which one runs.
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
      // The object needs no later finalization once Dispose has run.
      GC.SuppressFinalize(this);
    }

    #endregion

    #region public properties


    #endregion

    #region private properties

    #endregion
    #region Variables

    #endregion

    #region protected properties

    /// <summary>
    /// No member of this class assigns m_Plane or m_Source, so they stay null until other code in
    /// the assembly sets them. Neither dispose hook touches them.
    /// </summary>
    unsafe internal EPlane3D* m_Plane;
    internal Placement3D m_Source;
    #endregion
    #region partial methods

    private void Implementation_disposing()
    {
    }

    private void Implementation_notDisposing()
    {
    }
    #endregion
  }
}
