internal partial class Module1
{
    /// <summary>
    /// Treats the block as a reference-count base and drops one reference. The block must begin
    /// with that layout, because the address is passed on unchanged. Each Release...RefCount helper
    /// in this class follows this pattern for its own block type.
    /// </summary>
    internal static unsafe void ReleaseGrRefCount(NativeLayouts.UnmanagedBlock23* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Forwards to the transaction's own Commit and adds nothing else. Passing a null transaction
    /// throws NullReferenceException here.
    /// </summary>
    internal static void CommitTransaction(Quadato.DorvaLix.DataModel.ITransaction pTransaction)
    {
        pTransaction.Commit();
    }

    /// <summary>
    /// Reads the 64-bit value stored at the slot, turns it back into a GCHandle and returns the
    /// handle's target as IDisposable. The slot must hold a handle written by SetDisposableHandle,
    /// or copied from one, that has not been freed yet. A target of any other type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.IDisposable GetDisposableFromHandle(DisposableRoot* a)
    {
        // The first 8 bytes of the slot are read as a raw long. The slot layout is therefore one
        // handle value, and every ...Root slot type below is read the same way.
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (System.IDisposable)handle.Target;
    }

    /// <summary>
    /// Allocates a new GCHandle for t and writes its value into the slot. The object then stays
    /// reachable by the garbage collector while only unmanaged memory refers to it. The handle
    /// lives until FreeDisposableHandle runs, so each Set needs exactly one matching Free. The same
    /// address is returned so calls can be chained.
    /// </summary>
    internal static unsafe DisposableRoot* SetDisposableHandle(DisposableRoot* a, System.IDisposable t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the handle held in the slot and then resets the slot to zero. After this the object
    /// may be collected, and a later GetDisposableFromHandle on the same slot no longer finds a
    /// live handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeDisposableHandle(DisposableRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // The handle value was read from the slot above, so freeing must come before the slot is
        // cleared. The zero written afterwards keeps the slot from holding a value that looks like
        // a handle but no longer is one.
        handle.Free();
        *(long*)a = default;
    }

    /// <summary>
    /// Does for a Disposer slot what SetDisposableHandle does for a DisposableRoot slot. A fresh
    /// GCHandle to pDisp is stored in the first 8 bytes, and the same address is returned.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.DataModel.Disposer* SetDisposerHandle(Quadato.DorvaLix.DataModel.Disposer* a, System.IDisposable pDisp)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(pDisp);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Destroys the block in place by treating it as UnmanagedBlock2, so both types must share
    /// their layout from offset zero. The method itself releases no memory.
    /// </summary>
    internal static unsafe void DisposeIl(UnmanagedBlock1* a)
    {
        DestroyUnmanagedBlock2((UnmanagedBlock2*)a);
    }

    /// <summary>
    /// Same pattern as DisposeIl: the block is torn down as UnmanagedBlock25 and its storage is
    /// left to the caller.
    /// </summary>
    internal static unsafe void DisposeIm(NativeLayouts.UnmanagedBlock24* a)
    {
        DestroyUnmanagedBlock25((NativeLayouts.UnmanagedBlock25*)a);
    }

    /// <summary>
    /// Drops one reference, with the block treated as a reference-count base like in
    /// ReleaseGrRefCount.
    /// </summary>
    internal static unsafe void ReleaseJuRefCount(NativeBlock24A19* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Moves ownership out of the owner. It returns the stored function-handle pointer and leaves
    /// zero in its place. For example, if the owner holds pointer p, the call returns p and the
    /// owner then reads as null.
    /// </summary>
    internal static unsafe DMFunctionHandle* TakeFunctionHandle(Quadato.DorvaLix.DataModel.Internal.FunctionHandleOwner* a)
    {
        var result = *(long*)a;
        *(long*)a = default;
        return (DMFunctionHandle*)result;
    }

    /// <summary>
    /// Stores k in the owner without releasing what the owner held before. TakeFunctionHandle
    /// should be used first if an earlier handle must still be cleaned up.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.DataModel.Internal.FunctionHandleOwner* SetFunctionHandle(Quadato.DorvaLix.DataModel.Internal.FunctionHandleOwner* a, DMFunctionHandle* k)
    {
        *(long*)a = (long)k;
        return a;
    }

    /// <summary>
    /// Destroys the block as UnmanagedBlock4. CopyAssignLl below uses the same inner type, so
    /// copying and teardown stay consistent.
    /// </summary>
    internal static unsafe void DisposeLl(UnmanagedBlock3* a)
    {
        DestroyUnmanagedBlock4((UnmanagedBlock4*)a);
    }

    /// <summary>
    /// Copy assignment is delegated to the inner block's assign routine with source __that. It
    /// returns the destination, following the assign-then-return-self convention.
    /// </summary>
    internal static unsafe UnmanagedBlock3* CopyAssignLl(UnmanagedBlock3* a, UnmanagedBlock3* __that)
    {
        AssignUnmanagedBlock4((UnmanagedBlock4*)a, (UnmanagedBlock4*)__that);
        return a;
    }

    /// <summary>
    /// One more reference-count release for a differently typed block. The layout rule from
    /// ReleaseGrRefCount applies.
    /// </summary>
    internal static unsafe void ReleaseMiRefCount(NativeBlock24A31* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Reads the stored function-handle pointer but does not clear it, so the owner keeps
    /// ownership. TakeFunctionHandle differs in that it empties the owner.
    /// </summary>
    internal static unsafe DMFunctionHandle* GetFunctionHandle(Quadato.DorvaLix.DataModel.Internal.FunctionHandleOwner* a)
    {
        return (DMFunctionHandle*)*(long*)a;
    }

    /// <summary>
    /// Reference-count release. This helper and the two that follow differ only in the pointer type
    /// they accept.
    /// </summary>
    internal static unsafe void ReleaseQmRefCount(NativeBlock24A29* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    internal static unsafe void ReleaseQnRefCount(NativeBlock24A30* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    internal static unsafe void ReleaseQoRefCount(NativeBlock24A33* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Reference-count release for another block type. As with the others, the cast relies on the
    /// count base sitting at offset zero.
    /// </summary>
    internal static unsafe void ReleaseQqRefCount(NativeBlock24A22* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Deleting destructor. It always destroys the contents as a function-3D handle. Only when bit
    /// 0 of __flags is set does it also free the 32-byte block itself. With __flags = 1 the memory
    /// is released; with __flags = 0 only the contents are torn down, as for an object whose
    /// storage someone else owns. After a freeing call the returned address must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* DeleteRl(NativeLayouts.UnmanagedBlock26* a, uint __flags)
    {
        DestroyFunction3DHandle((DMFunction3DHandle*)a);
        if ((__flags & 0x1) != 0)
            delete(a, 32);
        return a;
    }

    /// <summary>
    /// Runs the same content teardown as DeleteRl but never frees the memory. It fits blocks whose
    /// storage is owned elsewhere.
    /// </summary>
    internal static unsafe void FinalizeRl(NativeLayouts.UnmanagedBlock26* a)
    {
        DestroyFunction3DHandle((DMFunction3DHandle*)a);
    }

    /// <summary>
    /// The creator pointer a is not read. The managed Function is built from handle x alone by
    /// InternalObjectFactory.CreateFunction.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.DataModel.Function CreateFunctionObject(createFunction* a, DMFunctionHandle* x)
    {
        return Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateFunction(x);
    }

    /// <summary>
    /// DisposeSa and DisposeSb accept different pointer types but both tear down through
    /// DestroyUnmanagedBlock28. Both types must therefore start with that layout.
    /// </summary>
    internal static unsafe void DisposeSa(Quadato.DorvaLix.Internal.UnmanagedBlock21* a)
    {
        DestroyUnmanagedBlock28((NativeLayouts.UnmanagedBlock28*)a);
    }

    internal static unsafe void DisposeSb(NativeLayouts.UnmanagedBlock27* a)
    {
        DestroyUnmanagedBlock28((NativeLayouts.UnmanagedBlock28*)a);
    }

    /// <summary>
    /// Takes no source value: it runs the UnmanagedBlock27 initializer in place on the given
    /// address and returns that address.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.Internal.UnmanagedBlock21* AssignSa(Quadato.DorvaLix.Internal.UnmanagedBlock21* a)
    {
        InitializeUnmanagedBlock27((NativeLayouts.UnmanagedBlock27*)a);
        return a;
    }

    /// <summary>
    /// Tears down the block as UnmanagedBlock30. The helpers for Th, Tj and Tk each forward to
    /// their own destroy routine.
    /// </summary>
    internal static unsafe void DisposeTh(NativeLayouts.UnmanagedBlock29* a)
    {
        DestroyUnmanagedBlock30((NativeLayouts.UnmanagedBlock30*)a);
    }

    internal static unsafe void DisposeTj(NativeLayouts.UnmanagedBlock31* a)
    {
        DestroyUnmanagedBlock32((NativeLayouts.UnmanagedBlock32*)a);
    }

    internal static unsafe void DisposeTk(NativeLayouts.UnmanagedBlock33* a)
    {
        DestroyUnmanagedBlock34((NativeLayouts.UnmanagedBlock34*)a);
    }

    /// <summary>
    /// Reference-count release. This helper and the next follow the same cast-and-decrement
    /// pattern.
    /// </summary>
    internal static unsafe void ReleaseYbRefCount(NativeBlock24A12* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    internal static unsafe void ReleaseYcRefCount(NativeBlock24A21* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Destroys the block in place as UnmanagedBlock36, with no memory freed here.
    /// </summary>
    internal static unsafe void DisposeXv(NativeLayouts.UnmanagedBlock35* a)
    {
        DestroyUnmanagedBlock36((NativeLayouts.UnmanagedBlock36*)a);
    }

    /// <summary>
    /// Copies the three coordinates of a native point into a managed PointD3D. Z and Y are read
    /// first and X last, and the constructor receives them as (x, y, z). For example, a native
    /// point with x = 1, y = 2, z = 3 yields PointD3D(1, 2, 3). Only the values are copied, so
    /// later changes to the native point do not reach the result.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.Base.PointD3D ToPointD3D(EPoint3D* ePoint3D)
    {
        Quadato.DorvaLix.Base.PointD3D result;
        double* dptr;
        double t;
        double r = *GetPointZ(ePoint3D);
        t = *GetPointY(ePoint3D);
        dptr = GetPointX(ePoint3D);
        result = new Quadato.DorvaLix.Base.PointD3D(*dptr, t, r);
        return result;
    }

    /// <summary>
    /// Reference-count release. The next helper does the same for its own block type.
    /// </summary>
    internal static unsafe void ReleaseAauRefCount(NativeBlock24A36* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    internal static unsafe void ReleaseAavRefCount(NativeBlock24A37* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Creates one shared ELockingUpdateConnection on first use and returns it on every later call.
    /// The first call allocates 32 bytes, runs the constructor on them and caches the result in the
    /// static field lockingUpdateConnection. No lock guards the null check, so calls from several
    /// threads at once can each run the creation path.
    /// </summary>
    internal static unsafe ELockingUpdateConnection* GetLockingUpdateConnection()
    {
        if (lockingUpdateConnection == null)
        {
            // If the allocation returns null, tmp becomes null and the field stays null. The next
            // call then tries the allocation again instead of caching a failure.
            var innerConnection = (ELockingUpdateConnection*)@new(32);
            // The success flag tells the finally block whether construction finished. If the
            // constructor throws, the flag stays false and the 32 bytes are released, so the
            // half-built object does not leak.
            var success = false;
            ELockingUpdateConnection* tmp;
            try
            {
                if (innerConnection != null)
                {
                    tmp = ConstructLockingUpdateConnection(innerConnection);
                    success = true;
                }
                else
                {
                    tmp = default;
                    success = true;
                }
            }
            finally
            {
                // This branch runs only on the exception path. On success the memory is owned by
                // the cached field and must not be deleted here.
                if (!success)
                    delete(innerConnection, 32);
            }
            // The field is assigned only after construction has finished. A throwing constructor
            // therefore leaves the cache null rather than pointing at freed memory.
            lockingUpdateConnection = tmp;
        }
        return lockingUpdateConnection;
    }

    /// <summary>
    /// Destroys the block in place as UnmanagedBlock38. The helpers from here down to DisposeAds
    /// each map one block type onto its own destroy routine.
    /// </summary>
    internal static unsafe void DisposeAaz(NativeLayouts.UnmanagedBlock37* a)
    {
        DestroyUnmanagedBlock38((NativeLayouts.UnmanagedBlock38*)a);
    }

    internal static unsafe void DisposeCd(NativeLayouts.UnmanagedBlock39* a)
    {
        DestroyUnmanagedBlock40((NativeLayouts.UnmanagedBlock40*)a);
    }

    internal static unsafe void DisposeAdj(NativeLayouts.UnmanagedBlock41* a)
    {
        DestroyUnmanagedBlock42((NativeLayouts.UnmanagedBlock42*)a);
    }

    internal static unsafe void DisposeAdl(NativeLayouts.UnmanagedBlock43* a)
    {
        DestroyUnmanagedBlock44((NativeLayouts.UnmanagedBlock44*)a);
    }

    internal static unsafe void DisposeAdm(UnmanagedBlock5* a)
    {
        DestroyUnmanagedBlock6((UnmanagedBlock6*)a);
    }

    internal static unsafe void DisposeAdn(UnmanagedBlock7* a)
    {
        DestroyUnmanagedBlock8((UnmanagedBlock8*)a);
    }

    /// <summary>
    /// DisposeAdo tears down through DestroyUnmanagedBlock46. DisposeAws at the end of the class
    /// uses the same routine for another pointer type.
    /// </summary>
    internal static unsafe void DisposeAdo(NativeLayouts.UnmanagedBlock45* a)
    {
        DestroyUnmanagedBlock46((NativeLayouts.UnmanagedBlock46*)a);
    }

    internal static unsafe void DisposeAdp(NativeLayouts.UnmanagedBlock47* a)
    {
        DestroyUnmanagedBlock48((NativeLayouts.UnmanagedBlock48*)a);
    }

    internal static unsafe void DisposeAdq(UnmanagedBlock9* a)
    {
        DestroyUnmanagedBlock10((UnmanagedBlock10*)a);
    }

    internal static unsafe void DisposeAdr(UnmanagedBlock11* a)
    {
        DestroyUnmanagedBlock12((UnmanagedBlock12*)a);
    }

    internal static unsafe void DisposeAds(UnmanagedBlock13* a)
    {
        DestroyUnmanagedBlock14((UnmanagedBlock14*)a);
    }

    /// <summary>
    /// Each Dispose helper for a Part...Record type treats the record as its matching opaque block
    /// and destroys it in place. The pairing is fixed per type and does not follow the numbering of
    /// the opaque blocks, so each pair must be checked on its own when one is changed. The method
    /// itself calls no delete.
    /// </summary>
    internal static unsafe void DisposeAdt(PartTagRecord* a)
    {
        DestroyOpaqueBlock79((OpaqueBlock79*)a);
    }

    internal static unsafe void DisposeAdu(PartCodeRecord* a)
    {
        DestroyOpaqueBlock80((OpaqueBlock80*)a);
    }

    internal static unsafe void DisposeAdv(PartWeightRecord* a)
    {
        DestroyOpaqueBlock82((OpaqueBlock82*)a);
    }

    internal static unsafe void DisposeAdw(PartOffsetRecord* a)
    {
        DestroyOpaqueBlock77((OpaqueBlock77*)a);
    }

    internal static unsafe void DisposeAdx(PartSpanRecord* a)
    {
        DestroyOpaqueBlock78((OpaqueBlock78*)a);
    }

    internal static unsafe void DisposeAdy(PartGroupRecord* a)
    {
        DestroyOpaqueBlock75((OpaqueBlock75*)a);
    }

    internal static unsafe void DisposeAdz(PartRouteRecord* a)
    {
        DestroyOpaqueBlock76((OpaqueBlock76*)a);
    }

    internal static unsafe void DisposeAea(PartAnchorRecord* a)
    {
        DestroyOpaqueBlock74((OpaqueBlock74*)a);
    }

    internal static unsafe void DisposeAeb(PartIndexRecord* a)
    {
        DestroyOpaqueBlock81((OpaqueBlock81*)a);
    }

    internal static unsafe void DisposeAec(PartLinkRecord* a)
    {
        DestroyOpaqueBlock71((OpaqueBlock71*)a);
    }

    internal static unsafe void DisposeAed(PartBindingRecord* a)
    {
        DestroyOpaqueBlock72((OpaqueBlock72*)a);
    }

    /// <summary>
    /// Part-slot records are torn down as OpaqueBlock70. The record must share that layout from
    /// offset zero.
    /// </summary>
    internal static unsafe void DisposeAee(PartSlotRecord* a)
    {
        DestroyOpaqueBlock70((OpaqueBlock70*)a);
    }

    /// <summary>
    /// Tears down UnmanagedBlock15 as UnmanagedBlock16. The next two helpers follow the same
    /// one-to-one pattern.
    /// </summary>
    internal static unsafe void DisposeAeg(UnmanagedBlock15* a)
    {
        DestroyUnmanagedBlock16((UnmanagedBlock16*)a);
    }

    internal static unsafe void DisposeAeh(UnmanagedBlock17* a)
    {
        DestroyUnmanagedBlock18((UnmanagedBlock18*)a);
    }

    internal static unsafe void DisposeAei(UnmanagedBlock19* a)
    {
        DestroyUnmanagedBlock20((UnmanagedBlock20*)a);
    }

    /// <summary>
    /// Marker records are destroyed as OpaqueBlock73, in place, with storage left to the caller.
    /// </summary>
    internal static unsafe void DisposeAej(PartMarkerRecord* a)
    {
        DestroyOpaqueBlock73((OpaqueBlock73*)a);
    }

    /// <summary>
    /// Returns the Harness kept alive by the handle in the slot. Each ...Root type in this class
    /// has the same set of helpers: Get reads the handle, Set allocates one, Free releases it,
    /// Delete frees it and maybe the slot, and CopyAssign duplicates it. Get requires a live handle
    /// whose target is a Harness, or the cast throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.Harness GetHarness(HarnessRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.Harness)handle.Target;
    }

    /// <summary>
    /// Same read-slot pattern as GetHarness, with the target cast to ArticleReference.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.ArticleReference GetArticleReference(ArticleReferenceRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.ArticleReference)handle.Target;
    }

    /// <summary>
    /// Resolves a ConnectionRoot slot to its Connection through the stored GCHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.Connection GetConnection(ConnectionRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.Connection)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.BoxedDevice GetBoxedDevice(BoxedDeviceRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.BoxedDevice)handle.Target;
    }

    /// <summary>
    /// Resolves a PageRoot slot to its Page. The slot must not have been freed yet.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.Page GetPage(PageRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.Page)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.PLC GetPlc(PlcRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.PLC)handle.Target;
    }

    /// <summary>
    /// Resolves a PlugStripRoot slot. The getters that follow do the same for Plug, TerminalStrip,
    /// Terminal, Placement, InterruptionPoint and Function.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.PlugStrip GetPlugStrip(PlugStripRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.PlugStrip)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.Plug GetPlug(PlugRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.Plug)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.TerminalStrip GetTerminalStrip(TerminalStripRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.TerminalStrip)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.EObjects.Terminal GetTerminal(TerminalRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.EObjects.Terminal)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.Placement GetPlacement(PlacementRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.Placement)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.InterruptionPoint GetInterruptionPoint(InterruptionPointRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.InterruptionPoint)handle.Target;
    }

    /// <summary>
    /// Resolves a FunctionRoot slot to the managed Function that the slot keeps alive.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quadato.DorvaLix.DataModel.Function GetFunction(FunctionRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Quadato.DorvaLix.DataModel.Function)handle.Target;
    }

    /// <summary>
    /// Frees the Harness handle and zeroes the slot. After this the Harness may be collected unless
    /// something else still refers to it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHarnessHandle(HarnessRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    /// <summary>
    /// Pins the Harness in a new GCHandle and stores the handle value in the slot. It must later be
    /// balanced by FreeHarnessHandle or DeleteHarnessHandle.
    /// </summary>
    internal static unsafe HarnessRoot* SetHarnessHandle(HarnessRoot* a, Quadato.DorvaLix.DataModel.EObjects.Harness t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Free/Set pair for ArticleReference slots, built the same way as the Harness pair.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeArticleReferenceHandle(ArticleReferenceRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe ArticleReferenceRoot* SetArticleReferenceHandle(ArticleReferenceRoot* a, Quadato.DorvaLix.DataModel.ArticleReference t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Free/Set pair for Connection slots. The slot is zeroed after the handle is freed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeConnectionHandle(ConnectionRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe ConnectionRoot* SetConnectionHandle(ConnectionRoot* a, Quadato.DorvaLix.DataModel.Connection t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeBoxedDeviceHandle(BoxedDeviceRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe BoxedDeviceRoot* SetBoxedDeviceHandle(BoxedDeviceRoot* a, Quadato.DorvaLix.DataModel.BoxedDevice t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Free/Set pair for Page slots. The Free and Set helpers for the remaining Root types below
    /// repeat this shape unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePageHandle(PageRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe PageRoot* SetPageHandle(PageRoot* a, Quadato.DorvaLix.DataModel.Page t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePlcHandle(PlcRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe PlcRoot* SetPlcHandle(PlcRoot* a, Quadato.DorvaLix.DataModel.EObjects.PLC t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePlugStripHandle(PlugStripRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe PlugStripRoot* SetPlugStripHandle(PlugStripRoot* a, Quadato.DorvaLix.DataModel.EObjects.PlugStrip t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePlugHandle(PlugRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe PlugRoot* SetPlugHandle(PlugRoot* a, Quadato.DorvaLix.DataModel.EObjects.Plug t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeTerminalStripHandle(TerminalStripRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe TerminalStripRoot* SetTerminalStripHandle(TerminalStripRoot* a, Quadato.DorvaLix.DataModel.EObjects.TerminalStrip t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeTerminalHandle(TerminalRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe TerminalRoot* SetTerminalHandle(TerminalRoot* a, Quadato.DorvaLix.DataModel.EObjects.Terminal t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePlacementHandle(PlacementRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe PlacementRoot* SetPlacementHandle(PlacementRoot* a, Quadato.DorvaLix.DataModel.Placement t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeInterruptionPointHandle(InterruptionPointRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    internal static unsafe InterruptionPointRoot* SetInterruptionPointHandle(InterruptionPointRoot* a, Quadato.DorvaLix.DataModel.InterruptionPoint t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Releases the handle to the managed Function. This method takes a FunctionRoot and differs
    /// from the DMFunctionHandle owner helpers above, which hold a native pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeFunctionHandle(FunctionRoot* a)
    {
        var intPtr = new System.IntPtr(*(long*)a);
        var handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Free();
        *(long*)a = default;
    }

    /// <summary>
    /// Stores a new GCHandle to the Function in a FunctionRoot slot and returns the slot.
    /// </summary>
    internal static unsafe FunctionRoot* SetFunctionObjectHandle(FunctionRoot* a, Quadato.DorvaLix.DataModel.Function t)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// result starts as null and is passed by ref to the factory, which chooses the object to build
    /// from handle h. Whatever the factory writes there is returned, or null if it writes nothing.
    /// The creator pointer a is not used. The next two helpers follow the same pattern for
    /// InterruptionPoint and Placement.
    /// </summary>
    internal static unsafe Quadato.DorvaLix.DataModel.Function CreateFunctionFromHandle(FunctionCreator* a, DMFunctionHandle* h)
    {
        Quadato.DorvaLix.DataModel.Function result = default;
        Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateHighestObjectFromHandle(h, ref result);
        return result;
    }

    internal static unsafe Quadato.DorvaLix.DataModel.InterruptionPoint CreateInterruptionPointFromHandle(InterruptionPointCreator* a, InterruptionPointHandle* h)
    {
        Quadato.DorvaLix.DataModel.InterruptionPoint result = default;
        Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateHighestObjectFromHandle(h, ref result);
        return result;
    }

    internal static unsafe Quadato.DorvaLix.DataModel.Placement CreatePlacementFromHandle(PlacementCreator* a, DmgInstanceHandle* h)
    {
        Quadato.DorvaLix.DataModel.Placement result = default;
        Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateHighestObjectFromHandle(h, ref result);
        return result;
    }

    /// <summary>
    /// Reference-count release for another block type, with the same layout rule as the others.
    /// </summary>
    internal static unsafe void ReleaseAvcRefCount(NativeBlock24A11* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// Frees the Harness handle and then, only when bit 0 of __flags is set, frees the 8-byte slot
    /// itself. The size 8 matches the single handle value the slot holds. The returned address must
    /// not be used after a freeing call.
    /// </summary>
    internal static unsafe void* DeleteHarnessHandle(HarnessRoot* a, uint __flags)
    {
        FreeHarnessHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    /// <summary>
    /// Deleting helper for ArticleReference slots. The handle is always freed first; the 8-byte
    /// slot is freed only under flag bit 0.
    /// </summary>
    internal static unsafe void* DeleteArticleReferenceHandle(ArticleReferenceRoot* a, uint __flags)
    {
        FreeArticleReferenceHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeleteConnectionHandle(ConnectionRoot* a, uint __flags)
    {
        FreeConnectionHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeleteBoxedDeviceHandle(BoxedDeviceRoot* a, uint __flags)
    {
        FreeBoxedDeviceHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeletePageHandle(PageRoot* a, uint __flags)
    {
        FreePageHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    /// <summary>
    /// Deleting helper for PLC slots. The helpers for PlugStrip, Plug, TerminalStrip, Terminal,
    /// Placement, InterruptionPoint and Function repeat this exactly.
    /// </summary>
    internal static unsafe void* DeletePlcHandle(PlcRoot* a, uint __flags)
    {
        FreePlcHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeletePlugStripHandle(PlugStripRoot* a, uint __flags)
    {
        FreePlugStripHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeletePlugHandle(PlugRoot* a, uint __flags)
    {
        FreePlugHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeleteTerminalStripHandle(TerminalStripRoot* a, uint __flags)
    {
        FreeTerminalStripHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeleteTerminalHandle(TerminalRoot* a, uint __flags)
    {
        FreeTerminalHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeletePlacementHandle(PlacementRoot* a, uint __flags)
    {
        FreePlacementHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    internal static unsafe void* DeleteInterruptionPointHandle(InterruptionPointRoot* a, uint __flags)
    {
        FreeInterruptionPointHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    /// <summary>
    /// Deleting helper for Function slots. Freeing the handle before the slot memory matters,
    /// because FreeFunctionHandle reads the handle value from that memory.
    /// </summary>
    internal static unsafe void* DeleteFunctionHandle(FunctionRoot* a, uint __flags)
    {
        FreeFunctionHandle(a);
        if ((__flags & 0x1) != 0)
            delete(a, 8);
        return a;
    }

    /// <summary>
    /// Copy assignment for Harness slots. It reads r's handle and allocates a second, independent
    /// handle to the same target, which it stores in a. Each slot then keeps the object alive on
    /// its own and must be freed exactly once; freeing one leaves the other valid. Any handle a
    /// held before is overwritten, so a must not hold one that still needs freeing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe HarnessRoot* CopyAssignHarnessHandle(HarnessRoot* a, HarnessRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    /// <summary>
    /// Copy assignment for ArticleReference slots. It works like CopyAssignHarnessHandle, so after
    /// the call both slots own separate handles.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ArticleReferenceRoot* CopyAssignArticleReferenceHandle(ArticleReferenceRoot* a, ArticleReferenceRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ConnectionRoot* CopyAssignConnectionHandle(ConnectionRoot* a, ConnectionRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe BoxedDeviceRoot* CopyAssignBoxedDeviceHandle(BoxedDeviceRoot* a, BoxedDeviceRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PageRoot* CopyAssignPageHandle(PageRoot* a, PageRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    /// <summary>
    /// Copy assignment for PLC slots. The CopyAssign helpers for the remaining Root types repeat
    /// this duplicate-handle pattern.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PlcRoot* CopyAssignPlcHandle(PlcRoot* a, PlcRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PlugStripRoot* CopyAssignPlugStripHandle(PlugStripRoot* a, PlugStripRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PlugRoot* CopyAssignPlugHandle(PlugRoot* a, PlugRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe TerminalStripRoot* CopyAssignTerminalStripHandle(TerminalStripRoot* a, TerminalStripRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe TerminalRoot* CopyAssignTerminalHandle(TerminalRoot* a, TerminalRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PlacementRoot* CopyAssignPlacementHandle(PlacementRoot* a, PlacementRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe InterruptionPointRoot* CopyAssignInterruptionPointHandle(InterruptionPointRoot* a, InterruptionPointRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    /// <summary>
    /// Copy assignment for Function slots. The source r must hold a live handle, since its target
    /// is read to make the new one.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe FunctionRoot* CopyAssignFunctionHandle(FunctionRoot* a, FunctionRoot* r)
    {
        var intPtr = new System.IntPtr(*(long*)r);
        System.IntPtr intPtr2;
        var obj = (System.Runtime.InteropServices.GCHandle)intPtr;
        intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(obj.Target);
        *(long*)a = (long)intPtr2.ToPointer();
        return a;
    }

    /// <summary>
    /// Reference-count release, following the same cast-and-decrement pattern as every
    /// Release...RefCount helper.
    /// </summary>
    internal static unsafe void ReleaseAvkRefCount(NativeBlock24A26* a)
    {
        DecrementRefCount((NativeLayouts._Ref_count_base*)a);
    }

    /// <summary>
    /// DisposeAwbBase, DisposeAvqBase and DisposeAvrBase all tear down their block as the
    /// string-buffer part of UnmanagedBlock50. All three types must start with that buffer layout.
    /// </summary>
    internal static unsafe void DisposeAwbBase(NativeLayouts.UnmanagedBlock50* a)
    {
        DestroyStringBuffer((NativeLayouts.UnmanagedBlock50._Bxty*)a);
    }

    internal static unsafe void DisposeAvqBase(NativeBlock32_03* a)
    {
        DestroyStringBuffer((NativeLayouts.UnmanagedBlock50._Bxty*)a);
    }

    internal static unsafe void DisposeAvrBase(NativeLayouts.UnmanagedBlock49* a)
    {
        DestroyStringBuffer((NativeLayouts.UnmanagedBlock50._Bxty*)a);
    }

    /// <summary>
    /// Uses the same destroy routine as DisposeAdo, so UnmanagedBlock22 must share
    /// UnmanagedBlock46's layout.
    /// </summary>
    internal static unsafe void DisposeAws(Quadato.DorvaLix.Internal.UnmanagedBlock22* a)
    {
        DestroyUnmanagedBlock46((NativeLayouts.UnmanagedBlock46*)a);
    }
}
