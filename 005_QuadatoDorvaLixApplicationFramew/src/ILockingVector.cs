/*
 * Hidden from editor browsing. Declares locking calls that pair up by id: StartLockingStep returns
 * an id for EndLockingStep, and PauseManualLock returns one for ResumeManualLock.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface ILockingVector
  {
    int StartLockingStep();

    [return: MarshalAs(UnmanagedType.U1)]
    bool EndLockingStep(int nLockingStepId);

    int PauseManualLock();

    [return: MarshalAs(UnmanagedType.U1)]
    bool ResumeManualLock(int nManualLockStateId);
  }
}
