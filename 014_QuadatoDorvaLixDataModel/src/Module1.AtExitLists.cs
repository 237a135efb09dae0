/*
 * Prepares unmanaged lists of parameterless function pointers, guarded by a Monitor held on the
 * object rpd() returns. Each _initatexit method allocates a 256-byte unmanaged buffer, stores it
 * through EncodePointer as both start and end of its list, and records a capacity of 32, but only
 * when CheckLockAvailable reports true. ResolveFunctionPointer turns a method token of this module
 * into a native entry point.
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
	/// Set equal to __onexitbegin_app_domain on setup, so start equal to end means the list has no
	/// entries yet.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Win32 EncodePointer; list pointers are stored encoded, so they must go through DecodePointer
	/// before being dereferenced.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseMonitorLock()
	{
		Monitor.Exit(rpd());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryInitAtExit()
	{
		bool result = false;
		if (rpf())
		{
			rpi();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryReleaseLock()
	{
		bool result = false;
		if (rpf())
		{
			ReleaseMonitorLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CheckLockAvailable()
	{
		// rpg is called first and its result ignored; only rpf decides the return value.
		rpg();
		return rpf() ? true : false;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ResetLockState()
	{
		rph();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		if (CheckLockAvailable() == true)
		{
			IntPtr lpMem = Marshal.AllocHGlobal(256);
			odg = (delegate*<void>*)EncodePointer(lpMem.ToPointer());
			odk = odg;
			// Capacity counts entries, not bytes: 256 bytes divided into 8-byte function-pointer
			// slots gives 32.
			odh = 32uL;
			return 1;
		}
		return 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (CheckLockAvailable() == true)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Returns 1 even when CheckLockAvailable is false and nothing was allocated, whereas
		// _initatexit_m returns 0 in that case.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(j.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer value is cast to int and used as a metadata token of this module, so only
		// its low 32 bits count.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
