/*
 * Module1 gathers static helpers for loading and unloading a C++ module. Load methods cache helper
 * results in static fields, and the Dispose, Release and Construct methods reinterpret native
 * pointers and forward them to helpers. Loading keeps a reference count in gpr: LoadNativeModule
 * raises it, and HandleLoadCleanup or OnProcessUnload lowers it, calling iqp when it reaches zero.
 * The load error message lives behind a GCHandle stored in the first 8 bytes of a cia block, which
 * AllocHandleCia must create before it is set or read and FreeHandleCia ends. A scope counter in
 * gsa and a lazily created lock object decide whether exit lists are set up.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Each Load method calls one helper and caches its result in the named static field; a reader
    /// of that field sees its default until the matching Load method has run.
    /// </summary>
    internal static void LoadDsn()
    {
        dsn = isj();
    }

    internal static void LoadCml()
    {
        cml = isj();
    }

    /// <summary>
    /// Subtracts one before narrowing to ushort: a helper result of 5 stores 4, and in the default
    /// unchecked context a result of 0 wraps to 65535.
    /// </summary>
    internal static void LoadCvjMinusOne()
    {
        cvj = (ushort)(isj() - 1u);
    }

    internal static void LoadDna()
    {
        dna = isj();
    }

    internal static void LoadDer()
    {
        der = isl();
    }

    internal static void LoadDyv()
    {
        dyv = isj();
    }

    internal static void LoadDfz()
    {
        dfz = isi();
    }

    internal static void LoadEie()
    {
        eie = isj();
    }

    internal static void LoadCve()
    {
        cve = isk();
    }

    internal static void LoadCzr()
    {
        czr = isk();
    }

    internal static void LoadEsj()
    {
        esj = isk();
    }

    internal static void LoadEdh()
    {
        edh = isj();
    }

    internal static void LoadDlh()
    {
        dlh = isj();
    }

    internal static void LoadCyk()
    {
        cyk = ism();
    }

    internal static void LoadDri()
    {
        dri = isn();
    }

    internal static void LoadEhc()
    {
        ehc = isn();
    }

    internal static void LoadDao()
    {
        dao = isi();
    }

    internal static void LoadDzn()
    {
        dzn = isi();
    }

    internal static void LoadDek()
    {
        dek = isi();
    }

    internal static void LoadCqv()
    {
        cqv = isi();
    }

    internal static void LoadCrm()
    {
        crm = isi();
    }

    internal static void LoadErd()
    {
        erd = isi();
    }

    internal static void LoadEos()
    {
        eos = ish();
    }

    internal static void LoadDjl()
    {
        djl = ish();
    }

    internal static void LoadEew()
    {
        eew = ish();
    }

    internal static void LoadEll()
    {
        ell = ish();
    }

    internal static void LoadDgx()
    {
        dgx = isi();
    }

    internal static void LoadDwc()
    {
        dwc = isj();
    }

    internal static void LoadCvl()
    {
        cvl = isj();
    }

    internal static void LoadEdw()
    {
        edw = isj();
    }

    internal static void LoadCpy()
    {
        cpy = isj();
    }

    internal static void LoadDjg()
    {
        djg = isl();
    }

    /// <summary>
    /// Takes the smaller of ivo() and ivp(), divides it by 1,048,576 rounding down, and adds one,
    /// so ddj is never below 1.
    /// </summary>
    internal static void ComputeDdjChunk()
    {
        ulong size;
        if (ivo() < ivp())
        {
            size = ivo();
        }
        else
        {
            size = ivp();
        }
        // Example: a minimum of 3,145,728 shifts to 3 and is stored as 4; any minimum below
        // 1,048,576, including 0, stores 1.
        ddj = (long)(size >> 20) + 1L;
    }

    internal static void LoadCovOffset()
    {
        // Stores the isk() result less 40, so 100 becomes 60.
        cov = isk() - 40u;
    }

    /// <summary>
    /// The uk, un and uq disposers all view their pointer as the same uq._Bxty layout and hand it
    /// to iub, so the three types share one release path.
    /// </summary>
    internal static unsafe void DisposeNativeUk(NativeLayouts.uk* value)
    {
        iub((NativeLayouts.uq._Bxty*)value);
    }

    internal static unsafe void DisposeNativeUn(NativeLayouts.un* value)
    {
        iub((NativeLayouts.uq._Bxty*)value);
    }

    internal static unsafe void DisposeNativeUq(NativeLayouts.uq* value)
    {
        iub((NativeLayouts.uq._Bxty*)value);
    }

    /// <summary>
    /// Releases the master-data module through the AfModule release helper ivw, the same path
    /// ReleaseModule uses for Module.
    /// </summary>
    internal static unsafe void ReleaseMasterDataModule(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
        ivw((AfModule*)module);
    }

    /// <summary>
    /// This check and the two after it return true whatever module is passed, so none of them
    /// refuses unloading, initialisation or running.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanUnloadMasterData(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanInitMasterData(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanRunMasterData(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
        return true;
    }

    /// <summary>
    /// The init and shutdown hooks do no work and ignore the module pointer.
    /// </summary>
    internal static unsafe void OnMasterDataInit(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
    }

    internal static unsafe void OnMasterDataShutdown(Quadato.DorvaLix.MasterData.Internal.MasterDataModule* module)
    {
    }

    /// <summary>
    /// Each DisposeRefCount method views its object as a _Ref_count_base and passes it to iwm, so
    /// all of them share one reference-count release path.
    /// </summary>
    internal static unsafe void DisposeRefCountBtl(NativeLayouts.btl* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeBuc(NativeLayouts.bty* value)
    {
        iyd((NativeLayouts.buc*)value);
    }

    internal static unsafe void DisposeRefCountBvi(NativeLayouts.NativeBlock24_131* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountBwe(NativeLayouts.NativeBlock24_132* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    /// <summary>
    /// Returns the same pointer after passing it to jeg, so the call can be used directly as an
    /// expression; DestructMr is the matching counterpart through jef.
    /// </summary>
    internal static unsafe bwk* ConstructMr(bwk* value)
    {
        jeg((NativeLayouts.Record122Size8*)value);
        return value;
    }

    internal static unsafe void DestructMr(bwk* value)
    {
        jef((NativeLayouts.Record122Size8*)value);
    }

    internal static unsafe void DisposeCbk(NativeLayouts.Record34Size16* value)
    {
        jhh((NativeLayouts.cbk*)value);
    }

    internal static unsafe void DisposeRefCountCdl(NativeLayouts.NativeBlock24_130* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCdm(NativeLayouts.cdm* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCdn(NativeLayouts.cdn* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCdo(NativeLayouts.cdo* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCdp(NativeLayouts.cdp* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCee(NativeLayouts.NativeBlock24_128* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeRefCountCef(NativeLayouts.cef* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    /// <summary>
    /// Releases an EStringFromIDS by reading the pointer as an EString and using the EString
    /// release helper irt.
    /// </summary>
    internal static unsafe void DisposeEStringFromIds(Quadato.DorvaLix.Internal.EStringFromIDS* value)
    {
        irt((EString*)value);
    }

    /// <summary>
    /// Runs isf on the value, then frees its 40 bytes only when bit 0 of flags is set: flags 1 or 3
    /// free it, 0 or 2 leave the memory with the caller. The pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DeletePropertyValue(EPropertyValue* value, uint flags)
    {
        isf(value);
        if ((flags & 1u) != 0u)
        {
            delete(value, 40ul);
        }
        return value;
    }

    internal static unsafe void DisposeCeg(Quadato.DorvaLix.Internal.ceg* value)
    {
        jnz((NativeLayouts.ceh*)value);
    }

    /// <summary>
    /// Hands the pointer to joc and returns it unchanged, so construction can be chained the same
    /// way as ConstructMr.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.Internal.ceg* ConstructCeg(Quadato.DorvaLix.Internal.ceg* value)
    {
        joc((NativeLayouts.ceh*)value);
        return value;
    }

    internal static unsafe void DisposeCei(NativeLayouts.cei* value)
    {
        job((NativeLayouts.cek*)value);
    }

    internal static unsafe void DisposeCev(NativeLayouts.cev* value)
    {
        jpk((NativeLayouts.cez*)value);
    }

    internal static unsafe void DisposeCfv(cfv* value)
    {
        jsd((cfy*)value);
    }

    internal static unsafe void DisposeRefCountCgb(NativeLayouts.cgb* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeCgu(NativeLayouts.cgu* value)
    {
        jve((NativeLayouts.cgx*)value);
    }

    internal static unsafe void DisposeRefCountChg(NativeLayouts.chg* value)
    {
        iwm((NativeLayouts._Ref_count_base*)value);
    }

    internal static unsafe void DisposeAex(NativeLayouts.aex* value)
    {
        jvi((NativeLayouts.anm*)value);
    }

    internal static unsafe void ReleaseModule(Quadato.DorvaLix.MasterData.Internal.Module* module)
    {
        ivw((AfModule*)module);
    }

    internal static unsafe void DisposeChi(NativeLayouts.chi* value)
    {
        jwg((NativeLayouts.chm*)value);
    }

    /// <summary>
    /// Views the descriptor as an EPropDescr and returns the 16-bit result of ixs unchanged.
    /// </summary>
    internal static unsafe ushort GetPropDescrIndex(NativeLayouts.pw* descriptor)
    {
        return ixs((EPropDescr*)descriptor);
    }

    internal static unsafe void DisposeChj(Quadato.DorvaLix.Internal.chj* value)
    {
        jjf((NativeLayouts.Record36Size16*)value);
    }

    internal static unsafe Quadato.DorvaLix.Internal.chj* ConstructChj(Quadato.DorvaLix.Internal.chj* value)
    {
        jjg((NativeLayouts.Record36Size16*)value);
        return value;
    }

    /// <summary>
    /// These three helpers always throw, so control never returns from them to the caller.
    /// </summary>
    internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
    {
        throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadException(string errorMessage)
    {
        throw new c.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadExceptionWithInner(string errorMessage, Exception innerException)
    {
        throw new c.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Passes the handler to AddHandler of _ModuleUninitializer; OnUnloadRegistrationFailed uses
    /// this to hook OnProcessUnload.
    /// </summary>
    internal static void RegisterUninitializer(EventHandler handler)
    {
        c.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // True only when __scrt_native_dllmain_reason is 2 or more; 0 and 1 give false.
        return __scrt_native_dllmain_reason > 1u;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveExit(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCallbacks()
    {
        // True when ipu() holds and gpq is clear, or when ipv() holds, gpw is clear and native
        // startup is uninitialized; RunExitCallbacks clears both gpq and gpw after it runs.
        return ipu() && !gpq
            || ipv() && !gpw && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupComplete()
    {
        return gpo;
    }

    /// <summary>
    /// The Clear and Reset methods return their flag or progress field to its starting value (0,
    /// false or NotStarted); OnProcessUnload does nothing while gps is 0.
    /// </summary>
    internal static void ClearFlagGps()
    {
        gps = 0;
    }

    internal static void ClearFlagGpj()
    {
        gpj = 0;
    }

    internal static void ClearFlagGpu()
    {
        gpu = false;
    }

    internal static void ResetProgressGpv()
    {
        gpv = c.Progress.NotStarted;
    }

    internal static void ResetProgressGpl()
    {
        gpl = c.Progress.NotStarted;
    }

    internal static void ResetProgressGpx()
    {
        gpx = c.Progress.NotStarted;
    }

    internal static void ResetProgressGpn()
    {
        gpn = c.Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal static unsafe void OnInitDefaultAppDomainFailed(c.LanguageSupport* support)
    {
        // Records the failure message before calling ipy, so a later GetLoadErrorMessage on the
        // same block reports this text rather than the generic one.
        SetLoadErrorMessage((cia*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ipy();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void OnUnloadRegistrationFailed(c.LanguageSupport* support)
    {
        // Sets the message first, then registers OnProcessUnload through RegisterUninitializer.
        SetLoadErrorMessage((cia*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new EventHandler(OnProcessUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        // Runs the exit callbacks and clears gpq; the C runtime is shut down with _cexit only
        // while gpt is set, after which startup state returns to uninitialized and gpt is cleared,
        // so a second call skips that step.
        _exit_callback();
        gpq = false;
        if (gpt)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            gpt = false;
        }
        gpw = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [PrePrepareMethod]
    internal static void OnProcessUnload(object sender, EventArgs e)
    {
        // Runs only while gps is nonzero, and the exchange lets only the first caller that finds
        // gpj at 0 go on; later calls see 1 and return until ClearFlagGpj resets it.
        if (gps != 0 && Interlocked.Exchange(ref gpj, 1) == 0)
        {
            // The count is decremented before the app exit callback, but iqp waits until after it;
            // iqp runs only when this call took gpr to 0, for example from 1.
            bool lastReference = Interlocked.Decrement(ref gpr) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                iqp();
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void HandleLoadCleanup(c.LanguageSupport* support, Exception innerException)
    {
        // Undoes the reference LoadNativeModule took in gpr, as OnProcessUnload does, but turns
        // any failure into a nested load exception carrying both the original and the new
        // exception; innerException may be null.
        try
        {
            bool lastReference = Interlocked.Decrement(ref gpr) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                iqp();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe c.LanguageSupport* AllocateCia(c.LanguageSupport* support)
    {
        AllocHandleCia((cia*)support);
        return support;
    }

    [SecurityCritical]
    internal static unsafe void FreeCia(c.LanguageSupport* support)
    {
        FreeHandleCia((cia*)support);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void LoadNativeModule(c.LanguageSupport* support)
    {
        // Records whether gpr was incremented, so the catch undoes the count only when it was.
        bool referenceTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Sets a generic message first; any later SetLoadErrorMessage on the same block
            // replaces it, and the catch reports whatever text is stored at that moment.
            SetLoadErrorMessage((cia*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the increment in finally, inside a constrained region, keeps the
            // increment and the flag update together even if the thread is aborted between them.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref gpr);
                referenceTaken = true;
            }
            // iqm runs with the reference already counted; if it throws, the catch releases that
            // reference and rethrows as a load exception.
            iqm(support);
        }
        catch (Exception exception)
        {
            if (referenceTaken)
            {
                // If HandleLoadCleanup itself fails it throws the nested exception, and the line
                // below is not reached.
                HandleLoadCleanup(support, exception);
            }
            ThrowLoadExceptionWithInner(GetLoadErrorMessage((cia*)support), exception);
        }
        catch
        {
            if (referenceTaken)
            {
                HandleLoadCleanup(support, null);
            }
            ThrowLoadExceptionWithInner(GetLoadErrorMessage((cia*)support), null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string GetLoadErrorMessage(cia* error)
    {
        // The first 8 bytes of the cia block hold a GCHandle stored as a long. A handle allocated
        // but never set returns null; a zero slot, as after FreeHandleCia, makes FromIntPtr throw.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)error));
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe cia* SetLoadErrorMessage(cia* error, string message)
    {
        // Replaces the target of the existing handle instead of allocating a new one, so
        // AllocHandleCia must have run first.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)error));
        handle.Target = message;
        return error;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandleCia(cia* error)
    {
        // Frees the handle and zeros the slot so the freed handle value is not read again; a
        // second call then fails in FromIntPtr on the zero slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)error));
        handle.Free();
        *(long*)error = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe cia* AllocHandleCia(cia* error)
    {
        // Allocates a normal, unpinned handle with no target and writes it into the first 8 bytes;
        // SetLoadErrorMessage fills in the target later.
        IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)error = pointer.ToInt64();
        return error;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Widens count to ulong and calls the ulong overload; a negative count would become a huge
        // number, so count must be zero or more.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetNativeTarget()
    {
        // grz holds the handle as a pointer value; null returns null, otherwise the GCHandle built
        // from it is returned boxed as a ValueType.
        if (grz != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(grz));
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetNativeTarget(object value)
    {
        // Clears grz before handing value to irc.
        grz = null;
        irc(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        return ird() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLockScope()
    {
        // The first scope creates a new object through SetNativeTarget and restarts the counter at
        // 0, so the increment below leaves gsa at 1.
        if (!HasLockObject())
        {
            SetNativeTarget(new object());
            gsa = 0;
        }
        gsa = gsa + 1;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLockScope()
    {
        // Each ExitLockScope must match an earlier EnterLockScope: two enters give 2, two exits
        // bring it back to 0, and ire runs at that point.
        gsa = gsa - 1;
        if (gsa == 0)
        {
            ire();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterMonitor()
    {
        Monitor.Enter(ird());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitMonitor()
    {
        Monitor.Exit(ird());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        // Reports whether the monitor was entered, so callers should call TryExitLock only after
        // true; with no lock object, neither method touches the monitor.
        bool entered = false;
        if (HasLockObject())
        {
            EnterMonitor();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (HasLockObject())
        {
            ExitMonitor();
            exited = true;
        }
        return exited;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireLockCount()
    {
        // Enters a scope, then reports whether a lock object now exists; the count rises even when
        // this returns false, and ReleaseLockCount is the matching exit.
        EnterLockScope();
        return HasLockObject();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLockCount()
    {
        ExitLockScope();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (AcquireLockCount())
        {
            // 256 bytes of unmanaged memory give 32 slots of 8 bytes, matching the capacity stored
            // in gry; gsb starts equal to grx.
            IntPtr buffer = Marshal.AllocHGlobal(256);
            grx = (delegate*<void>*)EncodePointer(buffer.ToPointer());
            gsb = grx;
            gry = 32ul;
            // Returns 1 only when the scope reported a lock object; otherwise it returns 0 and
            // allocates nothing.
            result = 1;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        // Unlike _initatexit_m, this returns 1 even when nothing was allocated.
        if (AcquireLockCount())
        {
            IntPtr buffer = Marshal.AllocHGlobal(256);
            // Begin and end hold the same encoded pointer, so the list starts empty with room for
            // the 32 entries recorded below.
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(buffer.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Uses the module that declares the ThisModule type, so tokens resolve against that
        // module.
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The incoming value is never called: its low 32 bits are read as a metadata token,
        // resolved to a method in this module, and that method's native entry point is returned. A
        // value that is not a method token of this module makes ResolveMethodHandle throw.
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        IntPtr pointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
