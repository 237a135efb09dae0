using Quadato.DorvaLix.ApplicationFramework;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Locks properties.
  /// A lock is executed at the level of individual properties of <b>Placement</b> objects.
  /// You can combine the <see cref="T:Quadato.DorvaLix.DataModel.LockingStep"/> class that implements a lock on the
  /// database level with the <b>LockingVector</b> skip to achieve finer-grained locking.
  /// </summary>
  public class LockingVector : IDisposable, ILockingVector
  {
    public virtual unsafe int StartLockingStep()
    {
      // All members delegate to one shared native locking vector, so instances carry no state of
      // their own.
      return Module1.StartNativeLockingStep(Module1.GetNativeLockingVector());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool EndLockingStep(int nLockingStepId)
    {
      return Module1.EndNativeLockingStep(Module1.GetNativeLockingVector(), nLockingStepId);
    }

    public virtual unsafe int PauseManualLock()
    {
      return Module1.PauseNativeManualLock(Module1.GetNativeLockingVector());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool ResumeManualLock(int nManualLockStateId)
    {
      return Module1.ResumeNativeManualLock(Module1.GetNativeLockingVector(), nManualLockStateId);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool LockAllObjects(ProjectHandle* hProject)
    {
      // True is always passed for the lock flag, so this method can only lock, never unlock.
      return Module1.LockAllNativeObjects(Module1.GetNativeLockingVector(), hProject, true);
    }

    public unsafe void LockObject(
      BaseHandle* hObj2Lock,
      [MarshalAs(UnmanagedType.U1)] bool bAutoDetectDependents)
    {
      Module1.LockNativeObject(Module1.GetNativeLockingVector(), hObj2Lock, true, bAutoDetectDependents);
    }

    public unsafe void LockObjects(
      NativeLayouts.HandleList* hObj2LockList,
      [MarshalAs(UnmanagedType.U1)] bool bAutoDetectDependents)
    {
      Module1.LockNativeObjects(Module1.GetNativeLockingVector(), hObj2LockList, true, bAutoDetectDependents);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetAsInternal()
    {
      bool isSet = false;
      // A new object is never null, so the check below always passes.
      LockingVectorProxy lockingVectorProxy = new LockingVectorProxy();
      if (lockingVectorProxy != null)
        isSet = lockingVectorProxy.SetInternal(this);
      return isSet;
    }

    public unsafe int LockingStepCount
    {
      get
      {
        return Module1.GetNativeLockingStepCount(Module1.GetNativeLockingVector());
      }
    }

    public unsafe bool Enabled
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return Module1.IsNativeLockingEnabled(Module1.GetNativeLockingVector());
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.DisposeManaged();
      else
        this.FinalizeNative();
    }

    /// <summary>
    /// The disposeInternal method can be overridden by derived classes to perform some operations
    /// before the derived class in the inheritance hierarchy gets actually disposed.
    /// </summary>
    protected virtual void disposeInternal()
    {
    }

    /// <summary>
    /// Both the dispose and the finalize path only call disposeInternal, which is empty in this
    /// class.
    /// </summary>
    private void DisposeManaged()
    {
      this.disposeInternal();
    }

    private void FinalizeNative()
    {
      this.disposeInternal();
    }
  }
}
