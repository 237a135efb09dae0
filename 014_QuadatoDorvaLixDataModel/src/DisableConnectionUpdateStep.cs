using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Suppresses the automatic creation of connection line fans. Do not use directly;
  /// only for internal use of the EngineeringObjectsFactory!
  /// </summary>
  /// <remarks>
  /// The admissible actions listed below are permitted.
  /// Permitted actions:
  /// Create/Open/Process/Dispose.
  /// Note that the Create/Open/Process/Dispose action may <b>not</b> be designated, it is
  /// performed automatically.
  /// </remarks>
  public partial class DisableConnectionUpdateStep : IDisposable
  {
    /// <summary>
    /// This field is static, so every instance shares it. The most recently constructed step
    /// overwrites the setting for all of them.
    /// </summary>
    private static bool m_bUpdateCreatedConns = false;
    private static List<Connection> m_lstConns2Update = null;
    private bool m_bDisposeCalled;

    /// <summary>
    /// Internal use only.
    /// </summary>
    /// <param name="bUpdateCreatedConns"> Update?</param>
    public unsafe DisableConnectionUpdateStep([MarshalAs(UnmanagedType.U1)] bool bUpdateCreatedConns)
    {
      this.m_bDisposeCalled = false;
      // The update lock is taken in the constructor. The release happens through Dispose, so
      // instances should be used in a using block.
      Module1.GetLockingUpdateConnection();
      DisableConnectionUpdateStep.m_bUpdateCreatedConns = bUpdateCreatedConns;
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public unsafe DisableConnectionUpdateStep()
    {
      this.m_bDisposeCalled = false;
      Module1.GetLockingUpdateConnection();
      // The parameterless constructor always turns updating of created connections on.
      DisableConnectionUpdateStep.m_bUpdateCreatedConns = true;
    }

    private void DisposeManaged()
    {
      // The flag is set before the native release, so that code can tell an explicit dispose apart
      // from finalization.
      this.m_bDisposeCalled = true;
      this.FinalizeNative();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.DisposeManaged();
      else
        this.FinalizeNative();
    }

    /// <summary>Dispose</summary>
    public void Dispose()
    {
      this.Dispose(true);
      // Finalization is suppressed only after the release has completed.
      GC.SuppressFinalize(this);
    }
  }
}
