// The native locking functions that LockingVector, LockingStep and DisableConnectionUpdateStep call,
// forwarding to the native-core stand-in's locking vector; and the proxy that hands a locking vector to the
// application framework.
using Quadato.DorvaLix.ApplicationFramework;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The session's one native locking vector (the stand-in keeps it; no block of its own).</summary>
        internal static LockingVectorState GetNativeLockingVector() => NativeDataModel.LockingVector;

        internal static int StartNativeLockingStep(LockingVectorState vector) => vector.StartStep();

        internal static bool EndNativeLockingStep(LockingVectorState vector, int nLockingStepId) => vector.EndStep(nLockingStepId);

        internal static int PauseNativeManualLock(LockingVectorState vector) => vector.Pause();

        internal static bool ResumeNativeManualLock(LockingVectorState vector, int nManualLockStateId) => vector.Resume(nManualLockStateId);

        internal static bool LockAllNativeObjects(LockingVectorState vector, ProjectHandle* hProject, bool bLock) => NativeDataModel.LockAllObjects(hProject, bLock);

        internal static void LockNativeObject(LockingVectorState vector, BaseHandle* hObj2Lock, bool bLock, bool bAutoDetectDependents)
        {
            vector.Lock(NativeDataModel.Object(hObj2Lock), bLock);
        }

        internal static void LockNativeObjects(LockingVectorState vector, NativeLayouts.HandleList* hObj2LockList, bool bLock, bool bAutoDetectDependents)
        {
            System.Collections.Generic.List<System.IntPtr> handles = NativeHandle.Get<System.Collections.Generic.List<System.IntPtr>>(hObj2LockList);
            if (handles != null)
            {
                foreach (System.IntPtr handle in handles)
                {
                    vector.Lock(NativeDataModel.Object(handle.ToPointer()), bLock);
                }
            }
        }

        internal static int GetNativeLockingStepCount(LockingVectorState vector) => vector.StepCount;

        internal static bool IsNativeLockingEnabled(LockingVectorState vector) => vector.Enabled;

        /// <summary>Takes the lock that holds back the update of connections.</summary>
        internal static void GetLockingUpdateConnection() => NativeDataModel.ConnectionUpdateLocks++;

        /// <summary>Gives the lock back; true when it was the last one (connections are updated again).</summary>
        internal static bool ReleaseLockingUpdateConnection() => --NativeDataModel.ConnectionUpdateLocks == 0;
    }

    /// <summary>Hands a locking vector to the application framework, which then locks through it.</summary>
    internal class LockingVectorProxy
    {
        /// <summary>The locking vector the framework uses; none until one is set.</summary>
        internal static ILockingVector Internal { get; private set; }

        internal bool SetInternal(ILockingVector vector)
        {
            LockingVectorProxy.Internal = vector;
            return vector != null;
        }
    }

    public partial class LockingStep
    {
        /// <summary>Ends the locking step once (on dispose or finalization).</summary>
        private void FinalizeNative()
        {
            if (this.m_nLockingStepNumber != 0)
            {
                this.disposeInternal();
                this.m_nLockingStepNumber = 0;
            }
        }
    }

    public partial class DisableConnectionUpdateStep
    {
        private bool m_bReleased;

        /// <summary>Gives the update lock back once; the last holder lets the connections held back be updated.</summary>
        private void FinalizeNative()
        {
            if (this.m_bReleased)
            {
                return;
            }
            this.m_bReleased = true;
            if (Module1.ReleaseLockingUpdateConnection())
            {
                DisableConnectionUpdateStep.m_lstConns2Update = null;
            }
        }
    }
}
