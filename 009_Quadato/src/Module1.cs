/*
 * Lets native module code and the managed runtime share objects and lifecycle state. Managed
 * delegates, strings and objects stay reachable from native records because a GCHandle value is
 * stored in the record's first 8 bytes, with Get, Free and Assign helpers for each handle type.
 * Delete helpers run a native destructor and free the object's exact byte size when bit 0 of flags
 * is set. LoadNativeModule takes a reference on cka; OnAppDomainUnload and ReleaseOnLoadFailure
 * drop it and call ddu when it reaches zero. Static fields pinned with FixedAddressValueType hold
 * the shared state.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using boost;
using boost.gg;
using QuadatoBaseNet;
using m.__l3;
using std;

internal partial class Module1
{
	/// <summary>
	/// Casts the module pointer to AfModule and passes it to DestroyAfModule. Unlike the Delete
	/// helpers further down, no sized delete follows in this method.
	/// </summary>
	internal unsafe static void ReleaseModule(QuadatoBaseNetModule* e)
	{
		Module1.DestroyAfModule((AfModule*)e);
	}

	/// <summary>
	/// CanStartModule, CanLoadModule and CanUnloadModule all return true whatever pointer they
	/// receive, so none of these checks can refuse a start, load or unload. The U1 return
	/// marshaling gives native callers a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanStartModule(QuadatoBaseNetModule* e)
	{
		return true;
	}

	/// <summary>
	/// Same unconditional true as CanStartModule. The module pointer is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanLoadModule(QuadatoBaseNetModule* e)
	{
		return true;
	}

	/// <summary>
	/// Same unconditional true. An unload is therefore never refused at this point.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanUnloadModule(QuadatoBaseNetModule* e)
	{
		return true;
	}

	/// <summary>
	/// OnModuleInit and OnModuleDone have empty bodies, so these notifications change no state in
	/// this class.
	/// </summary>
	internal unsafe static void OnModuleInit(QuadatoBaseNetModule* e)
	{
	}

	internal unsafe static void OnModuleDone(QuadatoBaseNetModule* e)
	{
	}

	/// <summary>
	/// Acquire half of a guard. The guard's first byte records whether this call is the one that
	/// turned suppression on. It is written as 0 first, so the guard is valid even when suppression
	/// was already active. Example: an outer guard finds suppression off, turns it on and records
	/// 1; a nested guard then finds it on and records 0.
	/// </summary>
	internal unsafe static EBackgroundWorker.ESuppressBackgroundWorking* SuspendBackgroundWorking(EBackgroundWorker.ESuppressBackgroundWorking* e)
	{
		*(byte*)e = 0;
		// Only the caller that sees suppression off takes ownership, which keeps nested guards
		// from claiming a state they did not create.
		if (!Module1.IsBackgroundWorkingSuppressed())
		{
			Module1.SetBackgroundWorkingSuppressed(true);
			*(byte*)e = 1;
		}
		// Returns the same guard pointer so the call can be used as an initializer.
		return e;
	}

	/// <summary>
	/// Turns suppression off only if this guard turned it on. In the nested example, the inner
	/// guard's 0 leaves suppression on and the outer guard's 1 clears it. Releasing the outer guard
	/// before the inner one would end suppression while the inner guard is still live.
	/// </summary>
	internal unsafe static void ResumeBackgroundWorking(EBackgroundWorker.ESuppressBackgroundWorking* e)
	{
		if (*(byte*)e != 0)
		{
			Module1.SetBackgroundWorkingSuppressed(false);
		}
	}

	/// <summary>
	/// Forwards the arguments unchanged to ScheduleNativeWork and adds no checks. pbRescheduled is
	/// passed as a raw pointer to a one-byte bool, so it must point at writable storage for the
	/// length of the call.
	/// </summary>
	internal unsafe static void ScheduleWork(std.df* oWork, [MarshalAs(UnmanagedType.U1)] bool bAllowAsyncExecution, [MarshalAs(UnmanagedType.U1)] bool bForceReschedule, bool* pbRescheduled)
	{
		Module1.ScheduleNativeWork(oWork, bAllowAsyncExecution, bForceReschedule, pbRescheduled);
	}

	/// <summary>
	/// Thin forwarder: the progress object and the work function go to RunNativeProgressWork as
	/// they are.
	/// </summary>
	internal unsafe static void RunProgressWork(EProgress* e, std.df* oWork)
	{
		Module1.RunNativeProgressWork(e, oWork);
	}

	/// <summary>
	/// Copies a background work delegate by treating e as a delegate handle slot. The 8 bytes at e
	/// receive a new GCHandle to the same target that r holds, so e and r then own separate handles
	/// that must each be freed. Returns e so the call reads like an assignment.
	/// </summary>
	internal unsafe static i.__l5.eg* AssignBackgroundWork(i.__l5.eg* e, ef* r)
	{
		Module1.AssignBackgroundProgressWorkDel((ef*)e, r);
		return e;
	}

	/// <summary>
	/// Frees the handle in e's slot and zeroes the slot. A second call on the same slot reads a
	/// zero value, and the GCHandle conversion then throws InvalidOperationException.
	/// </summary>
	internal unsafe static void FreeBackgroundWork(i.__l5.eg* e)
	{
		Module1.FreeBackgroundProgressWorkDel((ef*)e);
	}

	/// <summary>
	/// Identity: returns its argument unchanged, so any worker state stays in memory that the
	/// caller already holds.
	/// </summary>
	internal unsafe static QuadatoMainThreadWorker* GetMainThreadWorker(QuadatoMainThreadWorker* e)
	{
		return e;
	}

	/// <summary>
	/// Main-thread counterpart of AssignBackgroundWork. e is viewed as an
	/// ExecuteInQuadatoMainThreadDel slot and gets its own handle to r's target.
	/// </summary>
	internal unsafe static m.__l3.ei* AssignMainThreadWork(m.__l3.ei* e, eh* r)
	{
		Module1.AssignExecuteInMainThreadDel((eh*)e, r);
		return e;
	}

	/// <summary>
	/// Frees and zeroes the main-thread delegate slot at e. The same single-free rule applies as
	/// for FreeBackgroundWork.
	/// </summary>
	internal unsafe static void FreeMainThreadWork(m.__l3.ei* e)
	{
		Module1.FreeExecuteInMainThreadDel((eh*)e);
	}

	/// <summary>
	/// The slot layout below is shared by every Get, Free and Assign trio in this class: the first
	/// 8 bytes of the native record hold a GCHandle's IntPtr stored as a long. Get converts that
	/// value back and casts Target to the delegate type. A target of another type throws
	/// InvalidCastException, and a zero slot throws InvalidOperationException during the
	/// conversion.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Quadato.Net.ExecuteInQuadatoMainThreadDel2 GetExecuteInMainThreadDel2(em* e)
	{
		// Reads the full 64 bits, so the slot must be 8 bytes wide and hold a value written by one
		// of the Assign methods.
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Quadato.Net.ExecuteInQuadatoMainThreadDel2)gchandle.Target;
	}

	/// <summary>
	/// Releases the handle so the delegate can be collected, then writes 0 so the slot reads as
	/// empty.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeExecuteInMainThreadDel2(em* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		// Must come before the zeroing below, because the handle value is lost once the slot is
		// overwritten.
		gchandle.Free();
		*(long*)e = 0L;
	}

	/// <summary>
	/// Copy-assignment: allocates a fresh Normal handle to r's target instead of copying r's handle
	/// value, so freeing one slot leaves the other valid. The previous contents of e are
	/// overwritten without being read, so any handle e held must already be freed.
	/// </summary>
	[SpecialName]
	internal unsafe static em* AssignExecuteInMainThreadDel2(em* e, em* r)
	{
		IntPtr intPtr = (IntPtr)(*(long*)r);
		IntPtr value;
		GCHandle gchandle = (GCHandle)intPtr;
		// GCHandleType.Normal keeps the target reachable for the GC but does not pin it. Native
		// code can therefore hold the handle value, not the object's address.
		value = (IntPtr)GCHandle.Alloc(gchandle.Target, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// Stores a managed delegate in the slot, and the handle keeps t alive until the slot is freed
	/// even when no managed reference remains. Passing null yields a valid handle with a null
	/// target, which the matching Get then returns as null.
	/// </summary>
	internal unsafe static em* AssignExecuteInMainThreadDel2(em* e, Quadato.Net.ExecuteInQuadatoMainThreadDel2 t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// Same slot layout but untyped: Target is returned as object with no cast, so this method
	/// cannot throw InvalidCastException, and callers cast the result themselves.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static object GetObjectFromHandle(ek* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return gchandle.Target;
	}

	/// <summary>
	/// Frees and zeroes a general object slot. Reading the slot afterwards throws during the
	/// GCHandle conversion.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeObjectHandle(ek* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)e = 0L;
	}

	/// <summary>
	/// Slot-to-slot copy for general objects. As with the delegate slots, the destination ends up
	/// with its own handle to the same target.
	/// </summary>
	[SpecialName]
	internal unsafe static ek* AssignObjectHandle(ek* e, ek* r)
	{
		IntPtr intPtr = (IntPtr)(*(long*)r);
		IntPtr value;
		GCHandle gchandle = (GCHandle)intPtr;
		value = (IntPtr)GCHandle.Alloc(gchandle.Target, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// A struct passed as t is boxed at the call, so the slot refers to that box. Later changes to
	/// the caller's struct are not seen through the slot.
	/// </summary>
	internal unsafe static ek* AssignObjectHandle(ek* e, object t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// This trio repeats the Del2 pattern for ExecuteInQuadatoMainThreadDel1. A slot filled through
	/// one delegate type must be read through the same type, or the cast in Get throws.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Quadato.Net.ExecuteInQuadatoMainThreadDel1 GetExecuteInMainThreadDel1(ej* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Quadato.Net.ExecuteInQuadatoMainThreadDel1)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeExecuteInMainThreadDel1(ej* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)e = 0L;
	}

	[SpecialName]
	internal unsafe static ej* AssignExecuteInMainThreadDel1(ej* e, ej* r)
	{
		IntPtr intPtr = (IntPtr)(*(long*)r);
		IntPtr value;
		GCHandle gchandle = (GCHandle)intPtr;
		value = (IntPtr)GCHandle.Alloc(gchandle.Target, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	internal unsafe static ej* AssignExecuteInMainThreadDel1(ej* e, Quadato.Net.ExecuteInQuadatoMainThreadDel1 t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// This trio backs the main-thread work helpers above, which reach it through eh* casts. Its
	/// Free and Assign therefore decide when every main-thread work slot's handle is released.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Quadato.Net.ExecuteInQuadatoMainThreadDel GetExecuteInMainThreadDel(eh* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Quadato.Net.ExecuteInQuadatoMainThreadDel)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeExecuteInMainThreadDel(eh* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)e = 0L;
	}

	[SpecialName]
	internal unsafe static eh* AssignExecuteInMainThreadDel(eh* e, eh* r)
	{
		IntPtr intPtr = (IntPtr)(*(long*)r);
		IntPtr value;
		GCHandle gchandle = (GCHandle)intPtr;
		value = (IntPtr)GCHandle.Alloc(gchandle.Target, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	internal unsafe static eh* AssignExecuteInMainThreadDel(eh* e, Quadato.Net.ExecuteInQuadatoMainThreadDel t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// This trio backs the background work helpers, which reach it through ef* casts. A background
	/// work record therefore begins with this 8-byte handle slot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Quadato.Net.BackgroundProgressWorkDel GetBackgroundProgressWorkDel(ef* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Quadato.Net.BackgroundProgressWorkDel)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeBackgroundProgressWorkDel(ef* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)e = 0L;
	}

	[SpecialName]
	internal unsafe static ef* AssignBackgroundProgressWorkDel(ef* e, ef* r)
	{
		IntPtr intPtr = (IntPtr)(*(long*)r);
		IntPtr value;
		GCHandle gchandle = (GCHandle)intPtr;
		value = (IntPtr)GCHandle.Alloc(gchandle.Target, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	internal unsafe static ef* AssignBackgroundProgressWorkDel(ef* e, Quadato.Net.BackgroundProgressWorkDel t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// Slot-to-slot overload. Both records are viewed as ef slots, so the effect is a new handle to
	/// source's target in e. CopyBackgroundWork has an identical body.
	/// </summary>
	[SpecialName]
	internal unsafe static i.__l5.eg* AssignBackgroundWork(i.__l5.eg* e, i.__l5.eg* source)
	{
		Module1.AssignBackgroundProgressWorkDel((ef*)e, (ef*)source);
		return e;
	}

	/// <summary>
	/// Slot-to-slot overload for main-thread work, with the same body as CopyMainThreadWork.
	/// </summary>
	[SpecialName]
	internal unsafe static m.__l3.ei* AssignMainThreadWork(m.__l3.ei* e, m.__l3.ei* source)
	{
		Module1.AssignExecuteInMainThreadDel((eh*)e, (eh*)source);
		return e;
	}

	/// <summary>
	/// Deleting destructor for a 32-byte object. The destructor runs before any release, so members
	/// are torn down while their storage is still valid. Example: flags 1 destroys and frees, flags
	/// 0 destroys only.
	/// </summary>
	internal unsafe static void* DeleteErObject(std.er* e, uint flags)
	{
		// Runs unconditionally, so a caller wanting only destruction still passes through here.
		Module1.DestroyErObject(e);
		// Bit 0 of flags selects whether the memory is released after destruction. When it is clear,
		// only the destructor runs and the storage stays with the caller.
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 32UL);
		}
		// The same address is returned in both cases. After a free it is only a number and must
		// not be dereferenced.
		return e;
	}

	/// <summary>
	/// Same shape with a 24-byte size. Only bit 0 is tested, so flags 3 frees as well and flags 2
	/// does not.
	/// </summary>
	internal unsafe static void* DeleteEsObject(std.es* e, uint flags)
	{
		Module1.DestroyEsObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 24UL);
		}
		return e;
	}

	/// <summary>
	/// 16-byte variant. The size handed to delete is fixed per object type and must match the size
	/// the object was allocated with.
	/// </summary>
	internal unsafe static void* DeleteEtObject(std.et* e, uint flags)
	{
		Module1.DestroyEtObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 16UL);
		}
		return e;
	}

	/// <summary>
	/// Also 16 bytes, but destroyed through DestroyEuObject, so this helper cannot be swapped with
	/// DeleteEtObject.
	/// </summary>
	internal unsafe static void* DeleteEuObject(std.eu* e, uint flags)
	{
		Module1.DestroyEuObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 16UL);
		}
		return e;
	}

	/// <summary>
	/// Views the record's first 8 bytes as a main-thread delegate slot and frees that handle,
	/// zeroing the slot. It must run at most once per filled slot.
	/// </summary>
	internal unsafe static void FreeMainThreadWorkSlot(std.fh* e)
	{
		Module1.FreeExecuteInMainThreadDel((eh*)e);
	}

	/// <summary>
	/// Background work counterpart of FreeMainThreadWorkSlot, with the same zero-after-free
	/// behaviour.
	/// </summary>
	internal unsafe static void FreeBackgroundWorkSlot(std.fj* e)
	{
		Module1.FreeBackgroundProgressWorkDel((ef*)e);
	}

	/// <summary>
	/// Same body as the slot-to-slot AssignMainThreadWork: e ends up owning a separate handle to
	/// source's target.
	/// </summary>
	internal unsafe static m.__l3.ei* CopyMainThreadWork(m.__l3.ei* e, m.__l3.ei* source)
	{
		Module1.AssignExecuteInMainThreadDel((eh*)e, (eh*)source);
		return e;
	}

	/// <summary>
	/// Same body as the slot-to-slot AssignBackgroundWork.
	/// </summary>
	internal unsafe static i.__l5.eg* CopyBackgroundWork(i.__l5.eg* e, i.__l5.eg* source)
	{
		Module1.AssignBackgroundProgressWorkDel((ef*)e, (ef*)source);
		return e;
	}

	/// <summary>
	/// Passes the record to ReleaseRefCount as a std::_Ref_count_base, so the record must begin
	/// with that base. ReleaseSharedCountB does the same for a second record type.
	/// </summary>
	internal unsafe static void ReleaseSharedCountA(std.gq* e)
	{
		Module1.ReleaseRefCount((std._Ref_count_base*)e);
	}

	/// <summary>
	/// Stores the raw GetTimeValue result in azv. The three Init methods each call GetTimeValue
	/// separately, so their values can differ if the time value changes between calls.
	/// </summary>
	internal static void InitFirstTimeValue()
	{
		Module1.azv = Module1.GetTimeValue();
	}

	/// <summary>
	/// Stores an unmodified GetTimeValue result in app.
	/// </summary>
	internal static void InitSecondTimeValue()
	{
		Module1.app = Module1.GetTimeValue();
	}

	/// <summary>
	/// The subtraction happens in uint and is then truncated to ushort, so it wraps. A time value
	/// of 10 gives 9, while 0 gives 0 - 1U = 4294967295, which truncates to 65535.
	/// </summary>
	internal static void InitThirdTimeValue()
	{
		Module1.asl = (ushort)(Module1.GetTimeValue() - 1U);
	}

	/// <summary>
	/// DestroyStringA, DestroyStringB and DestroyStringC all view their record as the string buffer
	/// union and pass it to DestroyStringBuffer, so each record type must start with that buffer.
	/// </summary>
	internal unsafe static void DestroyStringA(std.nu* e)
	{
		Module1.DestroyStringBuffer((std.oa._Bxty*)e);
	}

	internal unsafe static void DestroyStringB(std.nx* e)
	{
		Module1.DestroyStringBuffer((std.oa._Bxty*)e);
	}

	internal unsafe static void DestroyStringC(std.oa* e)
	{
		Module1.DestroyStringBuffer((std.oa._Bxty*)e);
	}

	/// <summary>
	/// Empty body: destroying a registrator base through this helper releases nothing.
	/// </summary>
	internal unsafe static void DestroyStaticDataRegistrator(EStaticDataInModuleRegistratorBase* e)
	{
	}

	/// <summary>
	/// Destructor-only: hands the record to cyi as XEDownloadServiceImpl and frees no storage,
	/// unlike the Delete helpers that pair destruction with a sized delete.
	/// </summary>
	internal unsafe static void DestroyDownloadService(Record144* e)
	{
		Module1.cyi((XEDownloadServiceImpl*)e);
	}

	/// <summary>
	/// 136-byte registrator: runs DestroyInterfaceRegistrator, then frees 136 bytes when bit 0 is
	/// set. The proxy, managed-proxy and upload registrators repeat this pair with the same size.
	/// </summary>
	internal unsafe static void* DeleteDownloadRegistrator(Record136A* e, uint flags)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 136UL);
		}
		return e;
	}

	/// <summary>
	/// Destroy-only twin of DeleteDownloadRegistrator, for records whose storage is owned
	/// elsewhere.
	/// </summary>
	internal unsafe static void DestroyDownloadRegistrator(Record136A* e)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
	}

	/// <summary>
	/// 56-byte object. The destructor runs first, and the free depends on bit 0 as in the other
	/// Delete helpers.
	/// </summary>
	internal unsafe static void* DeleteZsObject(std.zs* e, uint flags)
	{
		Module1.DestroyZsObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 56UL);
		}
		return e;
	}

	/// <summary>
	/// 24-byte object, the same size as DeleteEsObject but with its own destructor.
	/// </summary>
	internal unsafe static void* DeleteZyObject(std.zy* e, uint flags)
	{
		Module1.DestroyZyObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 24UL);
		}
		return e;
	}

	/// <summary>
	/// 112-byte object. DeleteAbdObject, DeleteAcaObject and DeleteAcxObject use the same size with
	/// their own destructors.
	/// </summary>
	internal unsafe static void* DeleteZzObject(std.zz* e, uint flags)
	{
		Module1.DestroyZzObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 112UL);
		}
		return e;
	}

	/// <summary>
	/// Destructor-only: hands the record to czu as XEProxyServiceImpl and frees no storage.
	/// </summary>
	internal unsafe static void DestroyProxyService(Record24A* e)
	{
		Module1.czu((XEProxyServiceImpl*)e);
	}

	/// <summary>
	/// Proxy registrator delete, with the same 136-byte size and bit 0 rule as the download
	/// registrator.
	/// </summary>
	internal unsafe static void* DeleteProxyRegistrator(Record136B* e, uint flags)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 136UL);
		}
		return e;
	}

	internal unsafe static void DestroyProxyRegistrator(Record136B* e)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
	}

	/// <summary>
	/// Releases a reference through the same ReleaseRefCount path as ReleaseSharedCountA.
	/// </summary>
	internal unsafe static void ReleaseSharedCountB(std.abc* e)
	{
		Module1.ReleaseRefCount((std._Ref_count_base*)e);
	}

	/// <summary>
	/// 112-byte delete for std.abd, destroyed through DestroyAbdObject.
	/// </summary>
	internal unsafe static void* DeleteAbdObject(std.abd* e, uint flags)
	{
		Module1.DestroyAbdObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 112UL);
		}
		return e;
	}

	/// <summary>
	/// The native service pointer is ignored. Both overloads forward to static EProxyService
	/// methods, so the result does not depend on which service instance is asked.
	/// </summary>
	internal unsafe static IWebProxy GetDefaultProxy(XEProxyServiceManagedImpl* e)
	{
		return EProxyService.GetDefaultProxy();
	}

	/// <summary>
	/// The destination URL is passed through unchanged, so a null or empty URL reaches
	/// EProxyService as it is.
	/// </summary>
	internal unsafe static IWebProxy GetDefaultProxy(XEProxyServiceManagedImpl* e, string sDestinationUrl)
	{
		return EProxyService.GetDefaultProxy(sDestinationUrl);
	}

	/// <summary>
	/// Ignores e and calls the static EProxyService.setDefaultProxy, so it affects the shared
	/// default rather than one instance.
	/// </summary>
	internal unsafe static void SetDefaultProxy(XEProxyServiceManagedImpl* e)
	{
		EProxyService.setDefaultProxy();
	}

	/// <summary>
	/// Destructor-only: hands the record to day as XEProxyServiceManagedImpl.
	/// </summary>
	internal unsafe static void DestroyManagedProxyService(Record24B* e)
	{
		Module1.day((XEProxyServiceManagedImpl*)e);
	}

	/// <summary>
	/// Managed-proxy registrator delete, again 136 bytes when bit 0 is set.
	/// </summary>
	internal unsafe static void* DeleteManagedProxyRegistrator(Record136C* e, uint flags)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 136UL);
		}
		return e;
	}

	internal unsafe static void DestroyManagedProxyRegistrator(Record136C* e)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
	}

	/// <summary>
	/// 112-byte delete for std.aca.
	/// </summary>
	internal unsafe static void* DeleteAcaObject(std.aca* e, uint flags)
	{
		Module1.DestroyAcaObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 112UL);
		}
		return e;
	}

	/// <summary>
	/// Destructor-only: hands the record to dcb as XEUploadServiceImpl.
	/// </summary>
	internal unsafe static void DestroyUploadService(Record32* e)
	{
		Module1.dcb((XEUploadServiceImpl*)e);
	}

	/// <summary>
	/// Upload registrator delete, again 136 bytes when bit 0 is set.
	/// </summary>
	internal unsafe static void* DeleteUploadRegistrator(Record136D* e, uint flags)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 136UL);
		}
		return e;
	}

	internal unsafe static void DestroyUploadRegistrator(Record136D* e)
	{
		Module1.DestroyInterfaceRegistrator((AfInterfaceRegistrator*)e);
	}

	/// <summary>
	/// 112-byte delete for std.acx.
	/// </summary>
	internal unsafe static void* DeleteAcxObject(std.acx* e, uint flags)
	{
		Module1.DestroyAcxObject(e);
		bool freeMemory = (flags & 1U) != 0U;
		if (freeMemory)
		{
			Module1.delete(e, 112UL);
		}
		return e;
	}

	/// <summary>
	/// Always throws. It keeps both the failure that stopped the load and the one raised while
	/// cleaning up, so neither is lost. nestedException is null when the cleanup threw a
	/// non-Exception object.
	/// </summary>
	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws. The message is the failure text chosen by the caller, which in
	/// LoadNativeModule is the text in the handle at the moment of failure.
	/// </summary>
	internal static void ThrowModuleLoadFailure(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	/// <summary>
	/// Overload that keeps the original exception as the inner exception. innerException may be
	/// null when the failure was not an Exception.
	/// </summary>
	internal static void ThrowModuleLoadFailure(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the module uninitializer's list. OnUnloadRegistrationFailed uses it to
	/// register OnAppDomainUnload.
	/// </summary>
	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns false while the native DllMain reason is 0 or 1, the Windows process-detach and
	/// process-attach codes, and true for any larger reason. The int and byte steps only turn that
	/// comparison into a bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int value;
		if (__scrt_native_dllmain_reason <= 1U)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		return (byte)value != 0;
	}

	/// <summary>
	/// Returns 0 whatever cookie it gets. The cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Checks two cases in order. If dcz() is true and cjz is still false, startup is pending.
	/// Otherwise, if dda() is true and ckf is false, it is pending only while the native startup
	/// state is uninitialized. In every other case it returns false.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupPending()
	{
		int value;
		if (Module1.dcz() && !Module1.cjz)
		{
			value = 1;
		}
		else
		{
			if (Module1.dda() && !Module1.ckf)
			{
				value = ((Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized) ? 1 : 0);
			}
			else
			{
				value = 0;
			}
		}
		return (byte)value != 0;
	}

	/// <summary>
	/// Reports the cjx flag directly, with no other check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupComplete()
	{
		return Module1.cjx;
	}

	/// <summary>
	/// OnAppDomainUnload does nothing while initCount is 0, so resetting it here turns off the
	/// unload teardown until initCount becomes non-zero again.
	/// </summary>
	internal static void ResetInitCount()
	{
		Module1.initCount = 0;
	}

	/// <summary>
	/// Returning unloadState to 0 lets the next OnAppDomainUnload win the Interlocked.Exchange
	/// again and rerun the exit callback.
	/// </summary>
	internal static void ResetUnloadState()
	{
		Module1.unloadState = 0;
	}

	/// <summary>
	/// Clears isSuspended. No method in this class reads it.
	/// </summary>
	internal static void ClearSuspendedFlag()
	{
		Module1.isSuspended = false;
	}

	/// <summary>
	/// The four progress fields are reset independently to NotStarted. None of these helpers reads
	/// another field, so their call order does not matter.
	/// </summary>
	internal static void ClearProgressC()
	{
		Module1.progressC = b.Progress.NotStarted;
	}

	internal static void ClearProgressA()
	{
		Module1.progressA = b.Progress.NotStarted;
	}

	internal static void ClearProgressD()
	{
		Module1.progressD = b.Progress.NotStarted;
	}

	internal static void ClearProgressB()
	{
		Module1.progressB = b.Progress.NotStarted;
	}

	/// <summary>
	/// Replaces the failure text in the handle before calling ddd. A failure reported from this
	/// handle after this point therefore carries the app-domain message instead of the generic one.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void OnAppDomainLoadFailed(b.LanguageSupport* e)
	{
		Module1.SetHandleString((TimeBlock*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.ddd();
	}

	/// <summary>
	/// Sets the failure text first and then registers OnAppDomainUnload. If registration throws, a
	/// failure reported from this handle names the unload-event stage.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(b.LanguageSupport* e)
	{
		Module1.SetHandleString((TimeBlock*)e, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUnloadHandler(new EventHandler(Module1.OnAppDomainUnload));
	}

	/// <summary>
	/// Single call site for _app_exit_callback, shared by OnAppDomainUnload and
	/// ReleaseOnLoadFailure.
	/// </summary>
	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and then clears cjz, so the first case of IsStartupPending can no longer
	/// hold. ckf is cleared last on both paths. The cookie is not read, and the result is always 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int RunExitCallbacks(void* cookie)
	{
		Module1._exit_callback();
		Module1.cjz = false;
		// Only when ckc is set does it call _cexit and return the native startup state to
		// uninitialized. Clearing ckc makes a second call skip this block.
		if (Module1.ckc)
		{
			Module1._cexit();
			Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			Module1.ckc = false;
		}
		Module1.ckf = false;
		return 0;
	}

	/// <summary>
	/// Runs the unload teardown at most once until unloadState is reset, and only after initCount
	/// has become non-zero. The decrement of cka happens before the exit callback, but ddu runs
	/// after it.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnAppDomainUnload(object sender, EventArgs e)
	{
		// The && short-circuits: with initCount 0 the Exchange never runs and unloadState stays 0.
		// Otherwise only the caller that swaps 0 to 1 sees true, so concurrent unload events
		// cannot both proceed.
		bool firstUnload = Module1.initCount != 0 && Interlocked.Exchange(ref Module1.unloadState, 1) == 0;
		if (firstUnload)
		{
			// Example: cka at 2 drops to 1 and ddu is skipped. cka at 1 drops to 0 and ddu runs
			// after the exit callback.
			bool lastReference = Interlocked.Decrement(ref Module1.cka) == 0;
			Module1.RunAppExitCallback();
			// The result was captured before the callback ran, so a change to cka inside the
			// callback does not alter this decision.
			if (lastReference)
			{
				Module1.ddu();
			}
		}
	}

	/// <summary>
	/// Undoes the reference taken in LoadNativeModule, using the same decrement, callback and ddu
	/// sequence as OnAppDomainUnload but without the initCount and unloadState gates. A failure
	/// during this cleanup becomes a ModuleLoadExceptionHandlerException that still carries the
	/// original load failure.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ReleaseOnLoadFailure(b.LanguageSupport* e, Exception innerException)
	{
		try
		{
			// This decrement matches the single Interlocked.Increment in LoadNativeModule, so the
			// helper must run once per counted load.
			bool lastReference = Interlocked.Decrement(ref Module1.cka) == 0;
			Module1.RunAppExitCallback();
			if (lastReference)
			{
				Module1.ddu();
			}
		}
		catch (Exception nestedException)
		{
			// ThrowNestedLoadFailure always throws, so control leaves this method here instead of
			// returning to LoadNativeModule.
			Module1.ThrowNestedLoadFailure(innerException, nestedException);
		}
		catch
		{
			// Catches thrown objects that are not Exceptions. They carry no object, so the nested
			// exception is passed as null.
			Module1.ThrowNestedLoadFailure(innerException, null);
		}
	}

	/// <summary>
	/// Must run before LoadNativeModule. It allocates the Normal handle with a null target that
	/// SetHandleString later fills, and SetHandleString cannot create a handle itself.
	/// </summary>
	[SecurityCritical]
	internal unsafe static b.LanguageSupport* CreateLanguageSupportHandle(b.LanguageSupport* e)
	{
		Module1.AllocNullHandle((TimeBlock*)e);
		return e;
	}

	/// <summary>
	/// Frees the string handle and zeroes its slot. GetHandleString or SetHandleString on the same
	/// block afterwards throws during the GCHandle conversion.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void DisposeLanguageSupportHandle(b.LanguageSupport* e)
	{
		Module1.FreeHandleString((TimeBlock*)e);
	}

	/// <summary>
	/// Loads in three steps: store the generic failure text, take a reference on cka, then call
	/// ddr. On failure it releases the reference only if it was taken, then throws
	/// ModuleLoadException with whatever text the handle holds at that moment.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LoadNativeModule(b.LanguageSupport* e)
	{
		bool countTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Set before anything can fail, so every failure path below has a message to report.
			Module1.SetHandleString((TimeBlock*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and countTaken are set inside a finally of a constrained region, so
				// an asynchronous abort cannot land between them. The catch blocks then release
				// the count only when it was actually taken.
				Interlocked.Increment(ref Module1.cka);
				countTaken = true;
			}
			// The only step after the reference is taken. If it throws, the catch blocks see
			// countTaken true and undo the increment.
			Module1.ddr(e);
		}
		catch (Exception innerException)
		{
			// If the failure happened before the increment, no reference exists to release, and
			// ReleaseOnLoadFailure is skipped.
			if (countTaken)
			{
				Module1.ReleaseOnLoadFailure(e, innerException);
			}
			// Reached only when the cleanup succeeded or was skipped, because ReleaseOnLoadFailure
			// throws on its own failures. The text is read after the cleanup, so it reflects the
			// latest stage recorded.
			Module1.ThrowModuleLoadFailure(Module1.GetHandleString((TimeBlock*)e), innerException);
		}
		catch
		{
			if (countTaken)
			{
				Module1.ReleaseOnLoadFailure(e, null);
			}
			// Non-Exception throws end here, so the resulting ModuleLoadException has no inner
			// exception.
			Module1.ThrowModuleLoadFailure(Module1.GetHandleString((TimeBlock*)e), null);
		}
	}

	/// <summary>
	/// Casts Target to string. Between CreateLanguageSupportHandle and the first SetHandleString it
	/// returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleString(TimeBlock* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		return (string)gchandle.Target;
	}

	/// <summary>
	/// Changes the target of the existing handle in place, so the slot value stays the same and no
	/// new handle is allocated. The slot must already hold a live handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static TimeBlock* SetHandleString(TimeBlock* e, string t)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		// gchandle is a local copy of the struct, but setting Target updates the runtime's handle
		// entry, so the change is seen through the slot.
		gchandle.Target = t;
		return e;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, the same pattern as the delegate Free methods.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandleString(TimeBlock* e)
	{
		IntPtr intPtr = (IntPtr)(*(long*)e);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)e = 0L;
	}

	/// <summary>
	/// Creates a valid handle with a null target, so the slot can later have its target replaced
	/// instead of being reallocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static TimeBlock* AllocNullHandle(TimeBlock* e)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null, GCHandleType.Normal);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	/// <summary>
	/// count is widened through long, so it is sign-extended. 3 stays 3, but -1 becomes
	/// 18446744073709551615, so callers must pass a non-negative count.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		Module1.__ehvec_dtor(ptr, size, (ulong)((long)count), destructor);
	}

	/// <summary>
	/// Returns null when tlsHandleValue is null. Otherwise it wraps that pointer as a GCHandle and
	/// returns the handle boxed, not the handle's target.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetModuleValue()
	{
		IntPtr intPtr;
		ValueType result;
		if (Module1.tlsHandleValue != null)
		{
			intPtr = new IntPtr(Module1.tlsHandleValue);
			result = GCHandle.FromIntPtr(intPtr);
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Clears tlsHandleValue before handing value to deh. GetModuleValue therefore reads null until
	/// the field is set again.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetModuleValue(object value)
	{
		Module1.tlsHandleValue = null;
		Module1.deh(value);
	}

	/// <summary>
	/// Decides from dei(), the same object that EnterModuleLock and ExitModuleLock lock on. A true
	/// result means those methods have an object to lock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasModuleValue()
	{
		int value;
		if (Module1.dei() == null)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		return (byte)value != 0;
	}

	/// <summary>
	/// On the first entry, when no module value exists, it installs a new object and restarts
	/// tlsRefCount at 0 before counting, so the first caller leaves the count at 1. Later callers
	/// only increment, so three entries give 3.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterModuleRefCount()
	{
		if (!Module1.HasModuleValue())
		{
			// A fresh object is enough, since it is used only as a lock target.
			Module1.SetModuleValue(new object());
			Module1.tlsRefCount = 0;
		}
		Module1.tlsRefCount++;
	}

	/// <summary>
	/// Decrements and calls dej when the count reaches exactly 0. One exit too many takes the count
	/// to -1, which skips dej, so entries and exits must pair.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitModuleRefCount()
	{
		Module1.tlsRefCount--;
		if (Module1.tlsRefCount == 0)
		{
			Module1.dej();
		}
	}

	/// <summary>
	/// Locks the object returned by dei(). Monitor.Enter throws ArgumentNullException when that
	/// object is null, so use TryEnterModuleLock when the value may be missing.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterModuleLock()
	{
		Monitor.Enter(Module1.dei());
	}

	/// <summary>
	/// Must follow an Enter on the same thread. Monitor.Exit throws SynchronizationLockException
	/// when the lock is not held.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitModuleLock()
	{
		Monitor.Exit(Module1.dei());
	}

	/// <summary>
	/// Takes the lock only when a module value exists and returns whether it did. A caller that
	/// gets true must later call ExitModuleLock or TryExitModuleLock.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterModuleLock()
	{
		bool result = false;
		if (Module1.HasModuleValue())
		{
			Module1.EnterModuleLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Releases only when a module value exists. Calling it without a matching Enter still throws
	/// inside Monitor.Exit.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitModuleLock()
	{
		bool result = false;
		if (Module1.HasModuleValue())
		{
			Module1.ExitModuleLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Enters the reference count first, which creates the module value when absent, then reports
	/// whether a value exists. The count is incremented whatever the result, so each call needs a
	/// matching EndModuleInit.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool BeginModuleInit()
	{
		Module1.EnterModuleRefCount();
		return Module1.HasModuleValue();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EndModuleInit()
	{
		Module1.ExitModuleRefCount();
	}

	/// <summary>
	/// Allocates the exit-function list only when BeginModuleInit returns true. 256 bytes of
	/// unmanaged memory hold 32 eight-byte function pointers, hence the size of 32. Returns 1 on
	/// success and 0 when no module value exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (Module1.BeginModuleInit())
		{
			// Marshal.AllocHGlobal throws OutOfMemoryException on failure, so a null list is never
			// stored here.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The pointer is stored encoded, and begin and end get the same value, which marks an
			// empty list. Code reading cmg or cmk must pass them through DecodePointer before use.
			long num = (long)(Module1.cmg = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer()));
			long cmk = num;
			Module1.cmk = (delegate*<void>*)cmk;
			Module1.cmh = 32UL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same layout as _initatexit_m, but for the app-domain list fields: 256 bytes, 32 entries,
	/// begin equal to end.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (Module1.BeginModuleInit())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			long num = (long)(Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer()));
			long appDomain = num;
			Module1.__onexitend_app_domain = (delegate*<void>*)appDomain;
			Module1.__exit_list_size_app_domain = 32UL;
		}
		// Returns 1 even when BeginModuleInit was false and the list was left unallocated, unlike
		// _initatexit_m.
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines the type used here. ResolveMethodPointer
	/// resolves its tokens against this module.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The argument's value is cast to int and used as a metadata token of this module, so only its
	/// low 32 bits matter. The token is resolved to a method handle and that method's function
	/// pointer is returned. A token this module does not define makes ResolveMethodHandle throw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)Module1.GetThisModuleHandle().ResolveMethodHandle((int)(IntPtr)((void*)methodToken)).GetFunctionPointer().ToPointer();
	}

	/// <summary>
	/// DecodePointer reverses EncodePointer within the same process. Values stored encoded by the
	/// _initatexit methods must pass through it before being followed.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Returns an encoded form of the pointer that is not itself a usable address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Each DllImport is bound by its EntryPoint text at the first call, not at load, so a wrong
	/// EntryPoint shows up as EntryPointNotFoundException only then. U1 on bool parameters and
	/// returns marshals a one-byte bool, matching C++ bool rather than the four-byte Win32 BOOL.
	/// </summary>
	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dev@QuadatoBaseNet@@YAXPEBVEBaseException@1@AEBVEString@1@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReportException(EBaseException* p0, EString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dew@QuadatoBaseNet@@YAXPEBVEBaseException@1@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LogException(EBaseException* p0, EString* p1);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dex@QuadatoBaseNet@@YAXPEBVEBaseException@1@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TraceException(EBaseException* p0, EString* p1);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dey@QuadatoBaseNet@@YA?AVEString@1@AEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* ConstructString(EString* p0, EString* p1);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dez@QuadatoBaseNet@@YA?AVEString@1@PEBVEBaseException@1@AEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* GetExceptionText(EBaseException* p0, EString* p1);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfa@QuadatoBaseNet@@YAPEAVEBaseException@1@PEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EBaseException* CloneException(EBaseException* p0);

	[DllImport("zz_files", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfb@QuadatoBaseNet@@YAXPEAVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyString(EString* p0);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dey@QuadatoBaseNet@@YA?AVEString@1@PEBVEBaseException@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* ConstructString(EString* p0);

	[DllImport("zz_files", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfc@QuadatoBaseNet@@YA_NAEBVEFileName@1@0@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool FileNamesEqual(EFileName* p0, EFileName* p1);

	[DllImport("zz_files", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfd@QuadatoBaseNet@@YA_NAEBVEFileName@1@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CheckFileName(EFileName* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Win32 Sleep takes milliseconds. An argument of 0 gives up the rest of the current time
	/// slice.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Sleep")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("zz_files", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfe@QuadatoBaseNet@@YA_NAEBVEFileName@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasFileName(EFileName* p0);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dff@QuadatoBaseNet@@YA?AVEString@1@AEBV21@PEB_W@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* AppendString(EString* p0, char* p1);

	[DllImport("zz_ebasenet", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfg@QuadatoBaseNet@@YAXPEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OutputString(EString* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?__CxxUnregisterExceptionObject")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?__CxxQueryExceptionSize")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?__CxxDetectRethrow")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?__CxxRegisterExceptionObject")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?__CxxExceptionFilter")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("zz_local_diag", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfh@QuadatoBaseNet@@YAPEB_WAEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetStringChars(EString* p0);

	/// <summary>
	/// The progress imports take a native EProgress pointer that the caller must keep valid for the
	/// call. Step counts are passed as unsigned 64-bit values.
	/// </summary>
	[DllImport("zz_graphics", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfi@QuadatoBaseNet@@YA_NPEAVEProgress@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsProgressCancelled(EProgress* p0);

	[DllImport("zz_graphics", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfj@QuadatoBaseNet@@YAXPEAVEProgress@1@_K@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetProgressSteps(EProgress* p0, ulong p1);

	[DllImport("zz_graphics", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfk@QuadatoBaseNet@@YAXPEAVEProgress@1@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetProgressText(EProgress* p0, EString* p1);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dey@QuadatoBaseNet@@YA?AVEString@1@AEBV21@PEB_W_K@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* ConstructString(EString* p0, char* p1, ulong p2);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfl@QuadatoBaseNet@@YAXAEAVEString@1@AEBV21@1_N2@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReplaceString(EString* p0, EString* p1, EString* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfn@QuadatoBaseNet@@YA_KAEBVEString@1@IPEB_W@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong FindString(EString* p0, uint p1, char* p2);

	[DllImport("zz_drawing2d", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?eu0@QuadatoBaseNet@@YA?AVEString@1@AEBV21@0@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* ConcatStrings(EString* p0, EString* p1);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dff@QuadatoBaseNet@@YA?AVEString@1@AEBV21@0@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* AppendString(EString* p0, EString* p1);

	/// <summary>
	/// These imports follow the WinHTTP signatures: handles are void*, strings are UTF-16 char*,
	/// and a zero int return is failure. Because SetLastError is true, the error code can be read
	/// with Marshal.GetLastWin32Error afterwards.
	/// </summary>
	[DllImport("zz_winhttp", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?WinHttpCloseHandle")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WinHttpCloseHandle(void* p0);

	[DllImport("zz_winhttp", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?WinHttpGetProxyForUrl")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WinHttpGetProxyForUrl(void* p0, char* p1, WINHTTP_AUTOPROXY_OPTIONS* p2, WINHTTP_PROXY_INFO* p3);

	[DllImport("zz_winhttp", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?WinHttpOpen")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* WinHttpOpen(char* p0, uint p1, char* p2, char* p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ck* ConcatNarrowString(std.ck* p0, char* p1, std.ck* p2);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dey@QuadatoBaseNet@@YA?AVEString@1@AEBV21@AEBV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* ConstructString(EString* p0, std.ck* p1);

	[DllImport("zz_diag_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfp@QuadatoBaseNet@@YAXAEAVEAssertAndTrace@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAssertAndTrace(EAssertAndTrace* p0);

	[DllImport("zz_diag_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfq@QuadatoBaseNet@@YAXAEBV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyNarrowString(std.ck* p0);

	[DllImport("zz_diag_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfr@QuadatoBaseNet@@YAAEAVEAssertAndTrace@1@AEAV21@AEBVEString@1@1H@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EAssertAndTrace* CreateAssertAndTrace(EAssertAndTrace* p0, EString* p1, EString* p2, int p3);

	[DllImport("zz_diag_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfs@QuadatoBaseNet@@YAXAEAVEAssertAndTrace@1@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TraceMessage(EAssertAndTrace* p0, EString* p1);

	/// <summary>
	/// Takes a pointer and a byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeBlock(void* p0, ulong p1);

	/// <summary>
	/// Takes the pointer and its byte size. Every Delete helper in this class passes the fixed size
	/// of its own object type here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[DllImport("zz_module_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfu@QuadatoBaseNet@@YAPEA_JPEAVAfModule@1@PEB_W_ND@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AfModule* CreateAfModule(AfModule* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2, double p3);

	[DllImport("zz_module_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dfv@QuadatoBaseNet@@YAXPEAVAfModule@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAfModule(AfModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyWorkFunction(std.df* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.df* WrapBackgroundWork(std.df* p0, i.__l5.eg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.df* WrapMainThreadWork(std.df* p0, m.__l3.ei* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.df* WrapUiWork(std.df* p0, Ui.Layer3.LayerThreeUiRecord* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.df* WrapExtraWork(std.df* p0, l.__l3.en* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyErObject(std.er* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyEsObject(std.es* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyEtObject(std.et* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyEuObject(std.eu* p0);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?eg@QuadatoBaseNet@@YA?AVEBaseException@1@AEBV21@0_N1@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EBaseException* CreateBaseException(EBaseException* p0, EBaseException* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxThrowException")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("zz_refcount_internal", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgg@QuadatoBaseNet@@YAXPEBVEBaseException@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBaseException(EBaseException* p0);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgf@QuadatoBaseNet@@YAPEAVEBaseException@1@PEAV21@AEBVEString@1@11HAEBV21@H@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EBaseException* CreateBaseException(EBaseException* p0, EString* p1, EString* p2, EString* p3, int p4, EString* p5, int p6);

	[DllImport("zz_progress", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgh@QuadatoBaseNet@@YA_NPEAVEProgress@1@$$QEAV_Func_impl@df@std@@1@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RunNativeProgressWork(EProgress* p0, std.df* p1);

	[DllImport("zz_misc", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgi@QuadatoBaseNet@@YAXPEAV?$_Func_impl@df@std@@@std@@_N11AE_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ScheduleNativeWork(std.df* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2, bool* p3);

	/// <summary>
	/// The native flag behind SuspendBackgroundWorking and ResumeBackgroundWorking. Those guards
	/// read and change it only through this import and IsBackgroundWorkingSuppressed.
	/// </summary>
	[DllImport("zz_misc", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgj@QuadatoBaseNet@@YAX_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetBackgroundWorkingSuppressed([MarshalAs(UnmanagedType.U1)] bool p0);

	[DllImport("zz_misc", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgk@QuadatoBaseNet@@YA_NXZ")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsBackgroundWorkingSuppressed();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySlotRecordFourteen(SlotRecordFourteen* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRecord48E(Record48E* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IEProxyService* GetProxyService(Record48E* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IEProxyService* PeekProxyService(Record48E* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasProxyConfiguration(SlotRecordNine* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EProxyConfiguration* GetProxyConfiguration(SlotRecordNine* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySlotRecordNine(SlotRecordNine* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SlotRecordNine* AssignSlotRecordNine(SlotRecordNine* p0, SlotRecordNine* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AfInterfaceManager* GetInterfaceManager(boost.gg.instance_proxy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TryGetSetting(SSettingsRO* p0, EString* p1, EString* p2, ulong* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Record48E* FindInterface(AfInterfaceManager* p0, Record48E* p1, EString* p2, EString* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseRefCount(std._Ref_count_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySlotRecordSeventeen(SlotRecordSeventeen* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgy@QuadatoBaseNet@@YAXPEAVEBaseException@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowBaseException(EBaseException* p0);

	[DllImport("zz_ebasenet", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dgz@QuadatoBaseNet@@YAPEAVinstance_proxy@boost@gg@@XZ")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern boost.gg.instance_proxy* GetInstanceProxy();

	[DllImport("zz_ebasenet", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dha@QuadatoBaseNet@@YAPEAVSSettings@1@XZ")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SSettings* GetSettings();

	/// <summary>
	/// Returns a ushort. InitFirstTimeValue and InitSecondTimeValue store it as it is, and
	/// InitThirdTimeValue wraps it after subtracting one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ushort GetTimeValue();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* CopyStdException(std.exception* p0, std.exception* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStdException(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadAlloc(std.bad_alloc* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyExceptionPtr(std.exception_ptr* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception_ptr* CopyExceptionPtr(std.exception_ptr* p0, std.exception_ptr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLogicError(std.logic_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyOutOfRange(std.out_of_range* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRuntimeError(std.runtime_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.runtime_error* CopyRuntimeError(std.runtime_error* p0, std.runtime_error* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBoostException(boost.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyCloneBase(boost.exception_detail.clone_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySystemError(boost.system.system_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyThreadException(boost.thread_exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyThreadResourceError(boost.thread_resource_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadWeakPtr(boost.bad_weak_ptr* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadWeekday(boost.gregorian.bad_weekday* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadDayOfYear(boost.gregorian.bad_day_of_year* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadDayOfMonth(boost.gregorian.bad_day_of_month* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadYear(boost.gregorian.bad_year* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBadMonth(boost.gregorian.bad_month* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern boost.posix_time.time_duration* CopyTimeDuration(boost.posix_time.time_duration* p0, boost.posix_time.time_duration* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EModuleFlags* CreateModuleFlags(EModuleFlags* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyModuleFlags(EModuleFlags* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyJgObject(std.jg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.jg* CopyJgObject(std.jg* p0, std.jg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLqObject(boost.exception_detail.lq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySlotRecordEight(SlotRecordEight* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySlotRecordSeven(SlotRecordSeven* p0);

	[DllImport("zz_std", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?die@QuadatoBaseNet@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@AEBV32@0@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ck* CopyNarrowString(std.ck* p0, std.ck* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyIcObject(std.ic* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ic* CopyIcObject(std.ic* p0, std.ic* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStringBuffer(std.oa._Bxty* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUzObject(boost.exception_detail.uz* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyVaObject(boost.exception_detail.va* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUyObject(boost.uy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUwObject(boost.exception_detail.uw* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUxObject(boost.exception_detail.ux* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUvObject(boost.uv* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUtObject(boost.exception_detail.ut* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUuObject(boost.exception_detail.uu* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUsObject(boost.us* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUqObject(boost.exception_detail.uq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUrObject(boost.exception_detail.ur* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUpObject(boost.up* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUnObject(boost.exception_detail.un* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUoObject(boost.exception_detail.uo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUmObject(boost.um* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUkObject(boost.exception_detail.uk* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUlObject(boost.exception_detail.ul* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUjObject(boost.uj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUhObject(boost.exception_detail.uh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUiObject(boost.exception_detail.ui* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUgObject(boost.ug* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUeObject(boost.exception_detail.ue* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUfObject(boost.exception_detail.uf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUdObject(boost.ud* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUbObject(boost.exception_detail.ub* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUcObject(boost.exception_detail.uc* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyUaObject(boost.ua* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTyObject(boost.exception_detail.ty* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTzObject(boost.exception_detail.tz* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTxObject(boost.tx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern boost.exception_detail.lq* CopyLqObject(boost.exception_detail.lq* p0, boost.exception_detail.lq* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStaticBlockOne(StaticBlockOne* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRecord8A(Record8A* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyZpObject(std.zp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.zp* CreateZpObject(std.zp* p0, Data.Layer3.LayerThreeRecord p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsZqObjectSet(std.zq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.df* CreateWorkFunction(std.df* p0, Core.Layer2.LayerTwoRecord p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyZsObject(std.zs* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyZyObject(std.zy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyZzObject(std.zz* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?djx@QuadatoBaseNet@@YAXPEAVAfInterfaceRegistrator_uuid_base@exception_detail@boost@@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyInterfaceRegistrator(AfInterfaceRegistrator* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?djy@QuadatoBaseNet@@YAXPEAVtag_current_exception_set@exception_detail@boost@@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyProgress(EProgress* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?djz@QuadatoBaseNet@@YA?AVEString@1@PEBV21@AEBV21@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* FormatFileName(EFileName* p0, EString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dka@QuadatoBaseNet@@YAXPEBVEProgress@1@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CreateProgress(EProgress* p0, EString* p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkb@QuadatoBaseNet@@YAXPEBVEProgress@1@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetProgressState(EProgress* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkc@QuadatoBaseNet@@YAXPEBVEProgress@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StepProgress(EProgress* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkd@QuadatoBaseNet@@YAAEAVEProgress@1@APEBV21@AEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EProgress* SetProgressCaption(EProgress* p0, EString* p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dke@QuadatoBaseNet@@YA?AVEFileName@1@PEBV21@AEBV21@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EFileName* CopyFileName(EFileName* p0, EFileName* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkf@QuadatoBaseNet@@YAXPEBVEProgress@1@_K@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AdvanceProgress(EProgress* p0, ulong p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkg@QuadatoBaseNet@@YA_NPEBVEString@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsStringEmpty(EString* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkh@QuadatoBaseNet@@YA_NPEAVEFileName@1@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TestFileNameA(EFileName* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dki@QuadatoBaseNet@@YA_NPEAVEFileName@1@_N@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TestFileNameB(EFileName* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkj@QuadatoBaseNet@@YAXPEAVEFileName@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyFileName(EFileName* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkk@QuadatoBaseNet@@YAAEAVEFileName@1@APEAV21@AEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EFileName* AssignFileName(EFileName* p0, EFileName* p1);

	[DllImport("zz_std", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?euh@QuadatoBaseNet@@YA?AVEString@1@AEBV21@0@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* CombineStrings(EString* p0, EString* p1);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkl@QuadatoBaseNet@@YAXPEAVEObject@1@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyObject(EObject* p0);

	[DllImport("zz_except", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkm@QuadatoBaseNet@@YAPEAVEObject@1@PEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EObject* CloneObject(EObject* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAfInterface(IAfInterface* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStaticBlockTwo(StaticBlockTwo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRecord8B(Record8B* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SlotRecordNine* AssignSlotRecordNine(SlotRecordNine* p0, EProxyConfiguration* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAbdObject(std.abd* p0);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dks@QuadatoBaseNet@@YA_NAEBVEString@1@PEB_W@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool StringEquals(EString* p0, char* p1);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkt@QuadatoBaseNet@@YA_NAEBVEString@1@PEAF@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TryParseInt(EString* p0, int* p1);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dku@QuadatoBaseNet@@YA?AVEString@1@AEBV21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* TrimString(EString* p0);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkv@QuadatoBaseNet@@YA?AVEString@1@AEBVSSettings@1@AEBV21@PEAI@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EString* GetSettingString(SSettingsRO* p0, EString* p1, EString* p2, ulong* p3);

	[DllImport("zz_strings", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?dkw@QuadatoBaseNet@@YA?AUEProxyConfiguration@1@AEBU21@@Z")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EProxyConfiguration* CopyProxyConfiguration(EProxyConfiguration* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStaticBlockThree(StaticBlockThree* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRecord8C(Record8C* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAcaObject(std.aca* p0);

	[DllImport("zz_ebasenet", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_purecall")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _purecall();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStaticBlockFour(StaticBlockFour* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRecord8D(Record8D* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyAcxObject(std.acx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// _cexit runs the C runtime's exit-time cleanup without ending the process. RunExitCallbacks
	/// calls it only while ckc is set.
	/// </summary>
	[DllImport("api-ms-win-crt-runtime-l1-1-0.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// abort and terminate end the process without returning.
	/// </summary>
	[DllImport("api-ms-win-crt-runtime-l1-1-0.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("api-ms-win-crt-runtime-l1-1-0.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// FixedAddressValueType keeps each of these static fields at one address for its whole
	/// lifetime, so native code can hold pointers to them without the GC moving them.
	/// </summary>
	[FixedAddressValueType]
	internal static a.hd ModuleSlotA;

	[FixedAddressValueType]
	internal static a.hd ModuleSlotB;

	[FixedAddressValueType]
	internal static a.hd ModuleSlotC;

	/// <summary>
	/// 0 until the first qualifying OnAppDomainUnload swaps it to 1 with Interlocked.Exchange.
	/// ResetUnloadState puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadState;

	/// <summary>
	/// The four Progress fields start at whatever their owners set and are returned to NotStarted
	/// by the Clear methods.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress progressA;

	[FixedAddressValueType]
	internal static b.Progress progressB;

	/// <summary>
	/// Gate for OnAppDomainUnload: while it is 0 no unload teardown runs. ResetInitCount is the
	/// only writer in this class.
	/// </summary>
	[FixedAddressValueType]
	internal static int initCount;

	[FixedAddressValueType]
	internal static bool isSuspended;

	[FixedAddressValueType]
	internal static b.Progress progressC;

	[FixedAddressValueType]
	internal static b.Progress progressD;

	/// <summary>
	/// End of the app-domain exit list. _initatexit_app_domain sets it to the same encoded value as
	/// the begin pointer, so begin equal to end means empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Read by GetModuleValue as a GCHandle value. SetModuleValue sets it to null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* tlsHandleValue;

	/// <summary>
	/// Counts EnterModuleRefCount calls minus ExitModuleRefCount calls. Reaching 0 on exit triggers
	/// dej.
	/// </summary>
	[FixedAddressValueType]
	internal static int tlsRefCount;

	/// <summary>
	/// Capacity in entries, not bytes: 32 entries for the 256 bytes allocated.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored encoded, so it must be decoded with DecodePointer
	/// before use.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
}
