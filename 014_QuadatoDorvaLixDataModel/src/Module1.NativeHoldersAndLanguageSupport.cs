/*
 * Provides the managed-side lifecycle helpers for native structures: construct, destroy, copy and
 * release wrappers that mostly forward to a base routine, roots that let native memory hold a
 * managed object through a GCHandle, one-time initializers for cached limit values, and the load
 * and unload sequence for the mixed module. Each Delete helper runs the destructor first, then
 * frees the memory with its fixed byte size only when bit 0 of the flags argument is set. Each
 * root keeps a GCHandle as a 64-bit value in its first eight bytes; Construct allocates it, Get
 * and Set read or replace its target, and Free releases it and zeroes the slot. Module loading
 * increments a shared reference count in InitializeLanguageSupport, and OnDomainUnload or
 * CleanupOnLoadFailure decrements it, running cleanup only when it reaches zero. A shared string
 * root holds a message naming the current load stage, which is reported if loading throws.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Filters;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.Internal;
using ModuleRuntime;
using NativeLayouts;

internal partial class Module1
{
    internal unsafe static ELockingSetHandleVector* GetLockingSetHandleVector()
    {
        if (cachedLockingSetHandleVector == null) {
            ELockingSetHandleVector* ptr = (ELockingSetHandleVector*)@new(48uL);
            // flag2 becomes true only after construction returns normally; if
            // ConstructLockingSetHandleVector throws, the finally below frees the 48-byte block so
            // it does not leak, and the exception propagates with the cache unchanged.
            bool flag2 = false;
            ELockingSetHandleVector* pr;
            try {
                if (ptr != null) {
                    pr = ConstructLockingSetHandleVector(ptr);
                }
                else {
                    pr = null;
                }

                flag2 = true;
            } finally {
                if (!flag2) {
                    // The size passed here must match the 48 bytes requested from @new above.
                    delete((void*)ptr, 48uL);
                }
            }

            // Assigned only after construction succeeds, so the cache never holds a half-built
            // vector.
            cachedLockingSetHandleVector = pr;
        }

        return cachedLockingSetHandleVector;
    }

    /// <summary>
    /// Runs the destructor in place, then frees the 24-byte block only if bit 0 of A_1 is set; with
    /// A_1 = 0 the memory stays allocated and only its contents are torn down. The same pointer is
    /// returned either way.
    /// </summary>
    internal unsafe static void* DeleteOpaqueBlock14(OpaqueBlock14* A_0, uint A_1)
    {
        DestroyOpaqueBlock14(A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 24uL);
        }

        return (void*)A_0;
    }

    /// <summary>
    /// The derived string shares the base layout, so destroying it means destroying the EString
    /// part through a pointer cast.
    /// </summary>
    internal unsafe static void DestroyStringFromString(EStringFromString* A_0)
    {
        DestroyEString((EString*)A_0);
    }

    internal unsafe static void DestroyFilterNode(FilterNode* A_0)
    {
        DestroyFilterNodeBase((FilterNodeBase*)A_0);
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern as DeleteOpaqueBlock14, with a 12-byte block; e.g. A_1
    /// = 1 destroys and frees, A_1 = 0 destroys only, A_1 = 2 also destroys only because only bit 0
    /// is tested.
    /// </summary>
    internal unsafe static void* DeleteDbObjectId(DbObjectId* A_0, uint A_1)
    {
        DestroyDbObjectId(A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 12uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyHandleArrayOwner(HandleArrayOwner* A_0)
    {
        DestroyHandleArrayBase((HandleArrayBase*)A_0);
    }

    /// <summary>
    /// Like the other NativeHolder destroyers, this casts to the base type and lets the base
    /// destructor do all the work.
    /// </summary>
    internal unsafe static void DestroyNativeHolder01(NativeHolder01* A_0)
    {
        DestroyNativeHolder01Base((NativeHolder01Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder02(NativeHolder02* A_0)
    {
        DestroyNativeHolder02Base((NativeHolder02Base*)A_0);
    }

    /// <summary>
    /// Each InitCachedLimit method fills one cached field from one of the LimitOfType functions;
    /// they must run before the matching field is read.
    /// </summary>
    internal static void InitCachedLimit01()
    {
        cachedLimit01 = LimitOfTypeC();
    }

    internal static void InitCachedLimit02()
    {
        cachedLimit02 = LimitOfTypeC();
    }

    internal static void InitCachedLimit03()
    {
        // Stores one less than the type C limit, truncated to ushort; e.g. a limit of 256 gives
        // 255.
        cachedLimit03 = (ushort)(LimitOfTypeC() - 1);
    }

    internal static void InitCachedLimit04()
    {
        cachedLimit04 = LimitOfTypeG();
    }

    internal static void InitCachedLimit05()
    {
        cachedLimit05 = LimitOfTypeB();
    }

    internal static void InitCachedLimit06()
    {
        cachedLimit06 = LimitOfTypeB();
    }

    internal static void InitCachedLimit07()
    {
        cachedLimit07 = LimitOfTypeB();
    }

    internal static void InitCachedLimit08()
    {
        cachedLimit08 = LimitOfTypeB();
    }

    internal static void InitCachedLimit09()
    {
        cachedLimit09 = LimitOfTypeB();
    }

    internal static void InitCachedLimit10()
    {
        cachedLimit10 = LimitOfTypeB();
    }

    internal static void InitCachedLimit11()
    {
        cachedLimit11 = LimitOfTypeA();
    }

    internal static void InitCachedLimit12()
    {
        cachedLimit12 = LimitOfTypeA();
    }

    internal static void InitCachedLimit13()
    {
        cachedLimit13 = LimitOfTypeA();
    }

    internal static void InitCachedLimit14()
    {
        cachedLimit14 = LimitOfTypeA();
    }

    internal static void InitCachedLimit15()
    {
        cachedLimit15 = LimitOfTypeB();
    }

    internal static void InitCachedLimit16()
    {
        cachedLimit16 = LimitOfTypeC();
    }

    internal static void InitCachedLimit17()
    {
        cachedLimit17 = LimitOfTypeC();
    }

    internal static void InitCachedLimit18()
    {
        cachedLimit18 = LimitOfTypeC();
    }

    internal static void InitCachedLimit19()
    {
        cachedLimit19 = LimitOfTypeC();
    }

    internal static void InitCachedLimit20()
    {
        cachedLimit20 = LimitOfTypeC();
    }

    internal static void InitCachedLimit21()
    {
        cachedLimit21 = LimitOfTypeE();
    }

    internal static void InitCachedLimit22()
    {
        cachedLimit22 = LimitOfTypeC();
    }

    internal static void InitCachedLimit23()
    {
        cachedLimit23 = LimitOfTypeB();
    }

    internal static void InitCachedLimit24()
    {
        cachedLimit24 = LimitOfTypeC();
    }

    internal static void InitCachedLimit25()
    {
        cachedLimit25 = LimitOfTypeD();
    }

    internal static void InitCachedLimit26()
    {
        cachedLimit26 = LimitOfTypeD();
    }

    internal static void InitCachedLimit27()
    {
        cachedLimit27 = LimitOfTypeD();
    }

    internal static void InitCachedLimit28()
    {
        cachedLimit28 = LimitOfTypeF();
    }

    internal static void InitCachedLimit29()
    {
        cachedLimit29 = LimitOfTypeG();
    }

    internal static void InitCachedLimit30()
    {
        cachedLimit30 = LimitOfTypeC();
    }

    internal static void InitCachedLimit31()
    {
        cachedLimit31 = LimitOfTypeC();
    }

    internal static void InitCachedLimit32()
    {
        cachedLimit32 = LimitOfTypeE();
    }

    internal static void InitProgressTicks()
    {
        // Keeps the smaller of the two tick limits; e.g. 100 and 250 give 100, and when they are
        // equal the value from TickLimitB is used, which is the same number.
        if (TickLimitA() < TickLimitB()) progressTicks = (long)TickLimitA();
        else progressTicks = (long)TickLimitB();
    }

    internal static void InitProgressOffset()
    {
        // Stores the type D limit less 40 as an unsigned offset; e.g. a limit of 1000 gives 960.
        progressOffset = LimitOfTypeD() - 40u;
    }

    internal unsafe static void DestroyRusticHolder(RusticHolder* A_0)
    {
        DestroyRusticBlock((RusticBlock*)A_0);
    }

    /// <summary>
    /// Returns the same pointer it was given so the call can be used as an expression, as the other
    /// Construct helpers do.
    /// </summary>
    internal unsafe static RusticHolder* ConstructRusticHolder(RusticHolder* A_0)
    {
        ConstructRusticBlock((RusticBlock*)A_0);
        return A_0;
    }

    internal unsafe static void DestroySatinHolder(SatinHolder* A_0)
    {
        DestroySatinBlock((SatinBlock*)A_0);
    }

    internal unsafe static SatinHolder* ConstructSatinHolder(SatinHolder* A_0)
    {
        ConstructSatinBlock((SatinBlock*)A_0);
        return A_0;
    }

    /// <summary>
    /// Always reports that the module can load; the load and unload hooks below do nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ModuleCanLoad(Module* this_)
    {
        return true;
    }

    internal unsafe static void ModuleOnLoad(Module* A_0)
    {
    }

    internal unsafe static void ModuleOnUnload(Module* A_0)
    {
    }

    internal unsafe static void DestroyNativeHolder23(NativeHolder23* A_0)
    {
        DestroyNativeHolder23Base((NativeHolder23Base*)A_0);
    }

    internal unsafe static void DestroyMatchTypesCondition(DmgMatchTypesCondition* A_0)
    {
        DestroyObjectContainer((ObjectContainer*)A_0);
    }

    /// <summary>
    /// Every ReleaseNativeBlock helper casts its block to the shared reference-count base and
    /// forwards to ReleaseRefCount, so all of them share one release path.
    /// </summary>
    internal unsafe static void ReleaseNativeBlock24A05(NativeBlock24A05* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A16(NativeBlock24A16* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A25(NativeBlock24A25* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    /// <summary>
    /// Reads the stored pointer without changing the holder, so the holder still owns it
    /// afterwards.
    /// </summary>
    internal unsafe static DMPlaObjectHandle* GetPlaObjectHandle(PlaObjectHandlePtr* A_0)
    {
        return *(DMPlaObjectHandle**)A_0;
    }

    /// <summary>
    /// Returns the stored pointer and clears the slot, passing ownership to the caller; a later Get
    /// on the same holder returns null.
    /// </summary>
    internal unsafe static DMPlaObjectHandle* DetachPlaObjectHandle(PlaObjectHandlePtr* A_0)
    {
        DMPlaObjectHandle* result = *(DMPlaObjectHandle**)A_0;
        *(DMPlaObjectHandle**)A_0 = null;
        return result;
    }

    /// <summary>
    /// Stores the given pointer as the holder's only content; the caller's variable is passed by
    /// value, so clearing the source is up to the caller.
    /// </summary>
    internal unsafe static PlaObjectHandlePtr* ConstructPlaObjectHandlePtr(PlaObjectHandlePtr* A_0, DMPlaObjectHandle* moveFrom)
    {
        *(DMPlaObjectHandle**)A_0 = moveFrom;
        return A_0;
    }

    internal unsafe static void* DeleteOpaqueBlock32(OpaqueBlock32* A_0, uint A_1)
    {
        DestroyOpaqueBlock32(A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 32uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void ReleaseNativeBlock24A08(NativeBlock24A08* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B01(NativeBlock24B01* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void* DeleteBrambleBlock(BrambleBlock* A_0, uint A_1)
    {
        DestroyBrambleBlock(A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 24uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void* DeleteAcornBlock(AcornBlock* A_0, uint A_1)
    {
        DestroyAcornBlock(A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 24uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void ReleaseNativeBlock24A03(NativeBlock24A03* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B02(NativeBlock24B02* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A20(NativeBlock24A20* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B03(NativeBlock24B03* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder03(NativeHolder03* A_0)
    {
        DestroyNativeHolder03Base((NativeHolder03Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder24(NativeHolder24* A_0)
    {
        DestroyNativeHolder24Base((NativeHolder24Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder04(NativeHolder04* A_0)
    {
        DestroyNativeHolder04Base((NativeHolder04Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder05(NativeHolder05* A_0)
    {
        DestroyNativeHolder05Base((NativeHolder05Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder25(NativeHolder25* A_0)
    {
        DestroyNativeHolder25Base((NativeHolder25Base*)A_0);
    }

    /// <summary>
    /// Copies the base part from A_1 into A_0 and returns the destination, so calls can be chained.
    /// </summary>
    internal unsafe static NativeHolder25* CopyNativeHolder25(NativeHolder25* A_0, NativeHolder25* A_1)
    {
        CopyNativeHolder25Base((NativeHolder25Base*)A_0, (NativeHolder25Base*)A_1);
        return A_0;
    }

    /// <summary>
    /// Destroys the block through its LocationHandle part, then frees 32 bytes only when bit 0 of
    /// A_1 is set.
    /// </summary>
    internal unsafe static void* DeleteLocationBlock(LocationBlock32* A_0, uint A_1)
    {
        DestroyLocationHandle((LocationHandle*)A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 32uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyLocationBlock(LocationBlock32* A_0)
    {
        DestroyLocationHandle((LocationHandle*)A_0);
    }

    /// <summary>
    /// Ignores every message; msgId is not read.
    /// </summary>
    internal unsafe static void OnInternalMessage(InternalMessageHandler* this_, DbObjectId* msgId)
    {
    }

    [SecuritySafeCritical]
    internal unsafe static ProjectEventsProvider GetProjectEventsProvider(ProjectEventsProviderRoot* A_0)
    {
        // The root's first eight bytes hold the GCHandle value; converting a zero value back to a
        // GCHandle throws InvalidOperationException, so the root must be constructed and not yet
        // freed.
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ProjectEventsProvider)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeProjectEventsProviderRoot(ProjectEventsProviderRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // After Free the slot is zeroed, so a later Get or Free on the same root fails at the
        // conversion instead of reusing a released handle.
        gCHandle.Free();
        *(long*)A_0 = 0L;
    }

    internal unsafe static ProjectEventsProviderRoot* ConstructProjectEventsProviderRoot(ProjectEventsProviderRoot* A_0, ProjectEventsProvider t)
    {
        // A normal GCHandle keeps t reachable for the garbage collector until the root is freed; t
        // may be null.
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    internal unsafe static void DestroyNativeHolder06(NativeHolder06* A_0)
    {
        DestroyNativeHolder06Base((NativeHolder06Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder07(NativeHolder07* A_0)
    {
        DestroyNativeHolder07Base((NativeHolder07Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B04(NativeBlock24B04* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A07(NativeBlock24A07* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B05(NativeBlock24B05* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A06(NativeBlock24A06* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder08(NativeHolder08* A_0)
    {
        DestroyNativeHolder08Base((NativeHolder08Base*)A_0);
    }

    [SecuritySafeCritical]
    internal unsafe static ContextParameterBlock GetContextParameterBlock(ContextParameterBlockRoot* A_0)
    {
        // Same layout and rule as the other roots: the handle value sits in the first eight bytes,
        // and the target is cast to ContextParameterBlock.
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ContextParameterBlock)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ContextParameterBlockRoot* SetContextParameterBlock(ContextParameterBlockRoot* A_0, ContextParameterBlock t)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Replaces the target of the existing handle instead of allocating a new one, so the root
        // must already hold a live handle from ConstructContextParameterBlockRoot.
        gCHandle.Target = t;
        return A_0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeContextParameterBlockRoot(ContextParameterBlockRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)A_0 = 0L;
    }

    internal unsafe static ContextParameterBlockRoot* ConstructContextParameterBlockRoot(ContextParameterBlockRoot* A_0, ContextParameterBlock t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    internal unsafe static int GetContextFactoryKind(StorableObjectContextFactory* A_0)
    {
        // Always returns 2, whatever factory is passed.
        return 2;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeContextRoot(ContextRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Releases the handle that ConstructContextRoot allocated; the Context object may then be
        // collected if nothing else refers to it.
        gCHandle.Free();
        *(long*)A_0 = 0L;
    }

    internal unsafe static ContextRoot* ConstructContextRoot(ContextRoot* A_0, Context t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    internal unsafe static void OnStaticDataRegistered(EStaticDataInModuleRegistratorBase* this_)
    {
    }

    internal unsafe static void DestroyContextFactoryImpl(StorableObjectContextFactoryImpl* A_0)
    {
        DestroyStorableObjectContextFactory((StorableObjectContextFactory*)A_0);
    }

    internal unsafe static void* DeleteInterfaceRegistratorImpl(InterfaceRegistratorImpl* A_0, uint A_1)
    {
        // Destroys the AfInterfaceRegistrator part, then frees the 136-byte block only if bit 0 of
        // A_1 is set.
        DestroyAfInterfaceRegistrator((AfInterfaceRegistrator*)A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 136uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyInterfaceRegistratorImpl(InterfaceRegistratorImpl* A_0)
    {
        DestroyAfInterfaceRegistrator((AfInterfaceRegistrator*)A_0);
    }

    internal unsafe static void* DeleteOpaqueBlock112(OpaqueBlock112* A_0, uint A_1)
    {
        DestroyOpaqueBlock112(A_0);
        if ((A_1 & 1) != 0) {
            // Frees 112 bytes, matching the size used for this block type.
            delete((void*)A_0, 112uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyNativeHolder09(NativeHolder09* A_0)
    {
        DestroyNativeHolder09Base((NativeHolder09Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B06(NativeBlock24B06* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A09(NativeBlock24A09* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B07(NativeBlock24B07* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder26(NativeHolder26* A_0)
    {
        DestroyNativeHolder26Base((NativeHolder26Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder10(NativeHolder10* A_0)
    {
        DestroyNativeHolder10Base((NativeHolder10Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A14(NativeBlock24A14* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A23(NativeBlock24A23* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static ShowXPamDialogGuard* ConstructPamDialogGuard(ShowXPamDialogGuard* A_0)
    {
        *(sbyte*)A_0 = 0;
        // The first byte records whether the dialog was already allowed when the guard was made: 1
        // for yes, 0 for no.
        byte b = (byte)(IsPamDialogAllowed() ? 1u : 0u);
        *(byte*)A_0 = b;
        // Only a guard that found the dialog disallowed turns it on, so it is the only one that
        // later turns it back off.
        if (b == 0) {
            SetPamDialogAllowed(allow: true);
        }

        return A_0;
    }

    internal unsafe static void DestroyPamDialogGuard(ShowXPamDialogGuard* A_0)
    {
        // Restores the disallowed state only when this guard enabled it; e.g. with the dialog off,
        // construction stores 0 and enables it, and destruction disables it again, while a guard
        // built with the dialog already on stores 1 and leaves it on.
        if (*(byte*)A_0 == 0) {
            SetPamDialogAllowed(allow: false);
        }
    }

    internal unsafe static void ReleaseNativeBlock24A17(NativeBlock24A17* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void* DeleteStringBlock48(StringBlock48* A_0, uint A_1)
    {
        // The 48-byte block is destroyed as an EString, then freed only if bit 0 of A_1 is set.
        DestroyEString((EString*)A_0);
        if ((A_1 & 1) != 0) {
            delete((void*)A_0, 48uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyStringBlock48(StringBlock48* A_0)
    {
        DestroyEString((EString*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A10(NativeBlock24A10* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static CategoryOtherThan* ConstructCategoryOtherThan(CategoryOtherThan* A_0, short cat)
    {
        *(short*)A_0 = cat;
        return A_0;
    }

    internal unsafe static string StringFromEString(EString* estr)
    {
        // Builds a new managed string from the characters returned by GetEStringChars, so the
        // result does not depend on the native string once it is made.
        return new string(GetEStringChars(estr));
    }

    internal unsafe static void DestroyNativeHolder11(NativeHolder11* A_0)
    {
        DestroyNativeHolder11Base((NativeHolder11Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A28(NativeBlock24A28* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A27(NativeBlock24A27* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A18(NativeBlock24A18* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void* DeleteConnectionInfo(XTPConnectionInfo* A_0, uint A_1)
    {
        DestroyConnectionInfo(A_0);
        if ((A_1 & 1) != 0) {
            // Frees 304 bytes, the size used for a connection info block.
            delete((void*)A_0, 304uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyNativeHolder22(NativeHolder22* A_0)
    {
        DestroyNativeHolder22Base((NativeHolder22Base*)A_0);
    }

    internal static Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds getBridgeKind(short brType, XTPTripleState fIsExter)
    {
        // Extern is the default and is kept for any bridge that is not small and not marked as
        // internal.
        Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds result = Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds.Extern;
        // A small bridge type gives Small no matter what fIsExter says.
        if (IsSmallBridgeType(brType)) {
            result = Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds.Small;
        }
        else {
            Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds result2;
            // Only an explicit False gives Intern; True and any other tri-state value give Extern,
            // e.g. a non-small type with an undetermined state yields Extern.
            if (fIsExter == XTPTripleState.False) {
                result2 = Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.Kinds.Intern;
            }
            else {
                result2 = result;
            }

            result = result2;
        }

        return result;
    }

    internal unsafe static NativeHolder22* ConstructNativeHolder22(NativeHolder22* A_0)
    {
        // Builds the base part in place and returns the same pointer.
        ConstructNativeHolder22Base((NativeHolder22Base*)A_0);
        return A_0;
    }

    internal unsafe static void ReleaseNativeBlock24B08(NativeBlock24B08* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void* DeleteOpaqueBlock60(OpaqueBlock60* A_0, uint A_1)
    {
        DestroyOpaqueBlock60(A_0);
        if ((A_1 & 1) != 0) {
            // Although the type name mentions 60, this helper frees 24 bytes, the same as
            // DeleteOpaqueBlock14.
            delete((void*)A_0, 24uL);
        }

        return (void*)A_0;
    }

    internal unsafe static NativeHolder30* CopyNativeHolder30(NativeHolder30* A_0, NativeHolder30* A_1)
    {
        CopyNativeHolder30Base((NativeHolder30Base*)A_0, (NativeHolder30Base*)A_1);
        return A_0;
    }

    internal unsafe static void DestroyNativeHolder12(NativeHolder12* A_0)
    {
        DestroyNativeHolder12Base((NativeHolder12Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A13(NativeBlock24A13* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A35(NativeBlock24A35* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B09(NativeBlock24B09* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static boost.objectPool.instance_proxy.lease_* ConstructLeaseProxy(boost.objectPool.instance_proxy.lease_* A_0)
    {
        // Builds the lease part in place and returns the proxy pointer it was given.
        ConstructLease((boost.objectPool.lease*)A_0);
        return A_0;
    }

    internal unsafe static void DestroyNativeHolder27(NativeHolder27* A_0)
    {
        DestroyNativeHolder27Base((NativeHolder27Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A15(NativeBlock24A15* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void* DeleteOpaqueBlock43(OpaqueBlock43* A_0, uint A_1)
    {
        DestroyOpaqueBlock43(A_0);
        if ((A_1 & 1) != 0) {
            // Same destroy-then-maybe-free pattern with a 24-byte block.
            delete((void*)A_0, 24uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyNativeHolder13(NativeHolder13* A_0)
    {
        DestroyNativeHolder13Base((NativeHolder13Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder28(NativeHolder28* A_0)
    {
        DestroyNativeHolder28Base((NativeHolder28Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder14(NativeHolder14* A_0)
    {
        DestroyNativeHolder14Base((NativeHolder14Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder15(NativeHolder15* A_0)
    {
        DestroyNativeHolder15Base((NativeHolder15Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B10(NativeBlock24B10* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A34(NativeBlock24A34* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder16(NativeHolder16* A_0)
    {
        DestroyNativeHolder16Base((NativeHolder16Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B11(NativeBlock24B11* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A24(NativeBlock24A24* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A32(NativeBlock24A32* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder17(NativeHolder17* A_0)
    {
        DestroyNativeHolder17Base((NativeHolder17Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A02(NativeBlock24A02* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder18(NativeHolder18* A_0)
    {
        DestroyNativeHolder18Base((NativeHolder18Base*)A_0);
    }

    internal unsafe static void DestroyNativeHolder29(NativeHolder29* A_0)
    {
        DestroyNativeHolder29Base((NativeHolder29Base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24A04(NativeBlock24A04* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static void ReleaseNativeBlock24B12(NativeBlock24B12* A_0)
    {
        ReleaseRefCount((_Ref_count_base*)A_0);
    }

    internal unsafe static newPropertyValueWith* ConstructPropertyValueWith(newPropertyValueWith* A_0, UniversalPropertyList pPropertyList)
    {
        // The block stores a GCHandle to the property list in its first eight bytes, the same
        // layout as UniversalPropertyListRoot, which is why GetPropertyValue and
        // DestroyPropertyValueWith cast it to that type.
        IntPtr value = (IntPtr)GCHandle.Alloc(pPropertyList);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    internal unsafe static PropertyValue GetPropertyValue(newPropertyValueWith* A_0, ushort id)
    {
        // Wraps the raw id in AnyPropertyId and indexes the list; e.g. id 7 looks up the value
        // stored under property 7.
        return GetUniversalPropertyList((UniversalPropertyListRoot*)A_0)[new AnyPropertyId(id)];
    }

    internal unsafe static newPropertyIdWith* ConstructPropertyIdWith(newPropertyIdWith* A_0, ushort nDbId)
    {
        *(ushort*)A_0 = nDbId;
        return A_0;
    }

    internal unsafe static ushort GetPropertyDescriptorId(PropertyDescriptorBlock* x)
    {
        // Reads the id through the EPropDescr layout that the block shares.
        return GetEPropDescrId((EPropDescr*)x);
    }

    internal unsafe static void DestroyObjectContainerHolder(ObjectContainerHolder* A_0)
    {
        DestroyObjectContainer((ObjectContainer*)A_0);
    }

    internal unsafe static void DestroyNativeHolder19(NativeHolder19* A_0)
    {
        DestroyNativeHolder19Base((NativeHolder19Base*)A_0);
    }

    internal unsafe static void DestroyPropertyValueWith(newPropertyValueWith* A_0)
    {
        // Frees the handle made in ConstructPropertyValueWith and zeroes the slot; after this
        // GetPropertyValue on the block throws.
        FreeUniversalPropertyListRoot((UniversalPropertyListRoot*)A_0);
    }

    internal unsafe static ObjectContainerHolder* ConstructObjectContainerHolder(ObjectContainerHolder* A_0)
    {
        ConstructObjectContainer((ObjectContainer*)A_0);
        return A_0;
    }

    [SecuritySafeCritical]
    internal unsafe static UniversalPropertyList GetUniversalPropertyList(UniversalPropertyListRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Fails with InvalidOperationException if the root was never constructed or has been
        // freed, because the stored value is then zero.
        return (UniversalPropertyList)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeUniversalPropertyListRoot(UniversalPropertyListRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)A_0 = 0L;
    }

    internal unsafe static UniversalPropertyListRoot* ConstructUniversalPropertyListRoot(UniversalPropertyListRoot* A_0, UniversalPropertyList t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    internal unsafe static void* DeletePropertyValue(EPropertyValue* A_0, uint A_1)
    {
        DestroyPropertyValue(A_0);
        if ((A_1 & 1) != 0) {
            // Frees 40 bytes, the size used for a property value block.
            delete((void*)A_0, 40uL);
        }

        return (void*)A_0;
    }

    internal unsafe static void DestroyNativeHolder21(NativeHolder21* A_0)
    {
        DestroyNativeHolder21Base((NativeHolder21Base*)A_0);
    }

    internal unsafe static NativeHolder21* ConstructNativeHolder21(NativeHolder21* A_0)
    {
        ConstructNativeHolder21Base((NativeHolder21Base*)A_0);
        return A_0;
    }

    internal unsafe static void DestroyNativeHolder20(NativeHolder20* A_0)
    {
        DestroyNativeHolder20Base((NativeHolder20Base*)A_0);
    }

    internal unsafe static void DestroyStringFromIds(EStringFromIDS* A_0)
    {
        DestroyEString((EString*)A_0);
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // Always throws; it carries both the exception that stopped loading and the one raised
        // while cleaning up.
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        // Always throws, so code after a call to it never runs.
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        // The handler is called when the module is uninitialized; RegisterUnloadEvents uses it for
        // OnDomainUnload.
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // True only when the recorded native entry reason is greater than 1; reasons 0 and 1 give
        // false.
        return ((__scrt_native_dllmain_reason > 1) ? 1 : 0) != 0;
    }

    [SecuritySafeCritical]
    internal unsafe static int TouchDefaultDomain(void* cookie)
    {
        // The cookie is ignored and the result is always 0; the KeepAlive call is the only work
        // done.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsDefaultDomainInitialization()
    {
        // True in two cases: native exit handling is required and no app exit is pending, or
        // managed startup is required, not pending, and native startup is still uninitialized;
        // e.g. after ExitCallback clears both pending flags and resets the state, a later check
        // can ask for setup again.
        return (byte)((((NativeExitRequired() && !appExitPending) || (ManagedStartupRequired() && !managedStartupPending && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)) ? 1 : 0) != 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeLoadSucceeded()
    {
        // Returns the stored flag; it is not set in this code.
        return nativeLoadSucceeded;
    }

    internal static void ResetNativeStartupState()
    {
        // Zero here makes OnDomainUnload return without doing anything.
        nativeStartupState = 0;
    }

    internal static void ResetExitInProgress()
    {
        exitInProgress = 0;
    }

    internal static void ResetUnloadHandled()
    {
        unloadHandled = false;
    }

    internal static void ResetUnloadProgressA()
    {
        // Each of the four unload progress fields can be reset on its own to NotStarted.
        unloadProgressA = Progress.NotStarted;
    }

    internal static void ResetUnloadProgressB()
    {
        unloadProgressB = Progress.NotStarted;
    }

    internal static void ResetUnloadProgressC()
    {
        unloadProgressC = Progress.NotStarted;
    }

    internal static void ResetUnloadProgressD()
    {
        unloadProgressD = Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultDomain(LanguageSupport* A_0)
    {
        // InitializeLanguageSupport reports whatever text the root holds when it catches an
        // exception, so writing this message first ties a failure in the next call to this stage.
        SetStringRootValue((StringRoot*)A_0, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        DoInitializeDefaultDomain();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* A_0)
    {
        // Same pattern: the stage message is written before registering, so a failure while
        // registering is reported with it.
        SetStringRootValue((StringRoot*)A_0, "The C++ module failed to load during registration for the unload events.\n");
        // After this, module uninitialization calls OnDomainUnload.
        RegisterModuleUninitializer(OnDomainUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int ExitCallback(void* cookie)
    {
        // Runs the exit callback before clearing appExitPending, so the pending flag stays set
        // until the callback has returned.
        _exit_callback();
        appExitPending = false;
        // The runtime exit runs only once: crtInitialized is cleared afterwards, and the startup
        // state is reset so NeedsDefaultDomainInitialization sees it as uninitialized.
        if (crtInitialized) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            crtInitialized = false;
        }

        managedStartupPending = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnDomainUnload(object A_0, EventArgs A_1)
    {
        // Skips the work when native startup never ran or another caller has already started
        // exiting; Interlocked.Exchange lets exactly one caller move exitInProgress from 0 to 1,
        // e.g. of two unload events the second sees 1 and returns.
        if (nativeStartupState == 0 || Interlocked.Exchange(ref exitInProgress, 1) != 0) {
            return;
        }

        // The app exit callback runs on every pass that gets this far, but cleanup runs only when
        // this decrement takes the load count to zero, i.e. for the last loaded reference.
        bool result = Interlocked.Decrement(ref loadReferenceCount) == 0;
        RunAppExitCallback();
        if (result) {
            CleanupAfterUnload();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void CleanupOnLoadFailure(LanguageSupport* A_0, Exception innerException)
    {
        // Undoes the reference that InitializeLanguageSupport added, with the same decrement and
        // cleanup rule as OnDomainUnload.
        try {
            bool result = Interlocked.Decrement(ref loadReferenceCount) == 0;
            RunAppExitCallback();
            if (result) {
                CleanupAfterUnload();
            }
        }
        catch (Exception nestedException) {
            // Any failure during cleanup is rethrown together with the load failure that led here.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch {
            // Thrown objects that are not Exception instances are reported with a null nested
            // exception.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* A_0)
    {
        // LanguageSupport begins with a StringRoot, so constructing it allocates a handle with no
        // target that the load stages fill with messages.
        ConstructStringRoot((StringRoot*)A_0);
        return A_0;
    }

    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(LanguageSupport* A_0)
    {
        // Frees the message handle; the root cannot be read afterwards.
        FreeStringRoot((StringRoot*)A_0);
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void InitializeLanguageSupport(LanguageSupport* A_0)
    {
        // flag records whether the load count was incremented, so the catch blocks undo the
        // increment only when it really happened and the count stays balanced.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetStringRootValue((StringRoot*)A_0, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag sit in the finally of an empty try inside a constrained
            // region, so they run together and cannot be separated by an asynchronous interruption
            // between them.
            try {
            }
            finally {
                Interlocked.Increment(ref loadReferenceCount);
                flag = true;
            }

            // Any exception from the core setup is caught below; the root then holds the message
            // of the last stage that wrote one.
            InitializeLanguageSupportCore(A_0);
        }
        catch (Exception nestedException)
        {
            if (flag) {
                // If cleanup itself throws, that nested exception propagates instead of the one
                // thrown below.
                CleanupOnLoadFailure(A_0, nestedException);
            }
            // Always throws, using the stage message from the root and the original exception as
            // the inner exception.
            ThrowModuleLoadException(GetStringRootValue((StringRoot*)A_0), nestedException);
        }
        catch
        {
            if (flag) {
                CleanupOnLoadFailure(A_0, null);
            }
            // Same reporting for thrown objects that are not Exception instances, with no inner
            // exception.
            ThrowModuleLoadException(GetStringRootValue((StringRoot*)A_0), null);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string GetStringRootValue(StringRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static StringRoot* SetStringRootValue(StringRoot* A_0, string t)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Replaces the target of the existing handle, so ConstructStringRoot must have run first.
        gCHandle.Target = t;
        return A_0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStringRoot(StringRoot* A_0)
    {
        IntPtr intPtr = new IntPtr(*(long*)A_0);
        GCHandle gCHandle = (GCHandle)intPtr;
        // The slot is zeroed after Free, so a later read of this root fails instead of using a
        // released handle.
        gCHandle.Free();
        *(long*)A_0 = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static StringRoot* ConstructStringRoot(StringRoot* A_0)
    {
        // The handle starts with a null target so SetStringRootValue can fill it later without
        // allocating another handle.
        IntPtr value = (IntPtr)GCHandle.Alloc((object)null);
        *(long*)A_0 = value.ToInt64();
        return A_0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Widens count to ulong and forwards to the overload that takes a ulong count.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetLockHandle()
    {
        // A stored value of zero means no handle has been stored, and null is returned.
        if (managedValueHandle != 0L) {
            IntPtr intPtr = new IntPtr(managedValueHandle);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void SetLockHandle(object value)
    {
        // The old handle value is cleared before StoreLockHandle runs.
        managedValueHandle = 0L;
        StoreLockHandle(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return (byte)((GetLockObject() != null) ? 1 : 0) != 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockReference()
    {
        // The first reference creates a new lock object and starts the depth at 0; every call,
        // including that first one, then adds one.
        if (!IsLockInitialized()) {
            SetLockHandle(new object());
            managedScopeDepth = 0;
        }

        managedScopeDepth++;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockReference()
    {
        // Releases the lock object when the depth returns to zero; e.g. three AddLockReference
        // calls followed by three RemoveLockReference calls give depths 1, 2, 3, then 2, 1, 0, and
        // only the last one releases.
        managedScopeDepth--;
        if (managedScopeDepth == 0) {
            ReleaseLockObject();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        // Blocks until the monitor is held; AddLockReference must have created the lock object
        // first, because Monitor.Enter throws ArgumentNullException if GetLockObject returns null.
        Monitor.Enter(GetLockObject());
    }
}
