using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Locks properties.
  /// You can combine this class with the <see cref="T:Quadato.DorvaLix.DataModel.LockingVector"/> property
  /// class to achieve finer locking.
  /// </summary>
  public partial class LockingStep : IDisposable
  {
    private int m_nLockingStepNumber;
    private bool m_bDisposeCalled;

    /// <summary>
    /// The constructor "locks" properties of every object created after the
    /// constructor in the <b>LockingVector</b> property class. The lock takes
    /// effect on all objects even if the object is created by a separate interface
    /// since the lock is implemented at the data structure level.
    /// </summary>
    public LockingStep()
    {
      this.m_bDisposeCalled = false;
      // The step number returned here must be kept, because the same number has to be passed back
      // to end this step.
      this.m_nLockingStepNumber = new Quadato.DorvaLix.DataModel.LockingVector().StartLockingStep();
    }

    public void Dispose()
    {
      // Dispose ends the locking step. Without it the lock stays active.
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void DisposeManaged()
    {
      // The flag is set before the native release, so that code can tell an explicit dispose apart
      // from finalization.
      this.m_bDisposeCalled = true;
      this.FinalizeNative();
    }

    /// <summary>
    /// The disposeInternal method can be overridden by derived classes to perform some operations
    /// before the derived class in the inheritance hierarchy gets actually disposed.
    /// </summary>
    protected virtual void disposeInternal()
    {
      // Every LockingVector instance works on the same native locking vector, so a fresh instance
      // can end a step that was started by another.
      new Quadato.DorvaLix.DataModel.LockingVector().EndLockingStep(this.m_nLockingStepNumber);
    }

    /// <summary>
    /// The Dispose method can be overridden by derived classes to perform some operations
    /// before the derived class in the inheritance hierarchy gets actually disposed.
    /// </summary>
    /// <param name="disposing">Flag indicating whether the method is being called
    /// because of actual disposing (disposing is true) or because of finalizing
    /// state (disposing is false).</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.DisposeManaged();
      else
        this.FinalizeNative();
    }
  }
}
