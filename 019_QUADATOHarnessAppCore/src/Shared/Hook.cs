using System;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.AppCore.Shared
{
	/// <summary>
	/// A Windows hook (SetWindowsHookEx) on the current thread or, when global, on the desktop.
	/// Used by BaseApp's help arrow and LocalMessageHook. Where user32
	/// is missing (Mono on Linux) the hook is simply not installed and the callback never runs.
	/// </summary>
	public class Hook : IDisposable
	{
		public const int HC_ACTION = 0;

		/// <summary>Called for each hooked message; set callNext to false to keep the message from the next hook.</summary>
		public delegate int HookCallback(int code, IntPtr wParam, IntPtr lParam, ref bool callNext);

		public event HookCallback Callback;

		private delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);

		private readonly HookType _hookType;
		private readonly bool _global;
		private readonly HookProc _proc;
		private IntPtr _handle = IntPtr.Zero;

		public Hook(HookType hookType, bool global)
		{
			_hookType = hookType;
			_global = global;
			_proc = CoreHookProc;
		}

		/// <summary>Creates the hook with its callback and starts it.</summary>
		public Hook(HookType hookType, HookCallback callback, bool global) : this(hookType, global)
		{
			Callback += callback;
			StartHook();
		}

		public bool IsHooked => _handle != IntPtr.Zero;

		public void StartHook()
		{
			if (IsHooked)
				return;
			try
			{
				if (_global)
					_handle = SetWindowsHookEx((int)_hookType, _proc, Marshal.GetHINSTANCE(typeof(Hook).Module), 0);
				else
					_handle = SetWindowsHookEx((int)_hookType, _proc, IntPtr.Zero, GetCurrentThreadId());
			}
			catch (DllNotFoundException)
			{
				_handle = IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				_handle = IntPtr.Zero;
			}
		}

		public void StopHook()
		{
			if (!IsHooked)
				return;
			UnhookWindowsHookEx(_handle);
			_handle = IntPtr.Zero;
		}

		public void Dispose()
		{
			StopHook();
			GC.SuppressFinalize(this);
		}

		~Hook()
		{
			StopHook();
		}

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			bool callNext = true;
			int ret = 0;
			if (code >= 0 && Callback != null)
				ret = Callback(code, wParam, lParam, ref callNext);
			return callNext ? CallNextHookEx(_handle, code, wParam, lParam) : ret;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

		[DllImport("user32.dll")]
		private static extern bool UnhookWindowsHookEx(IntPtr hhk);

		[DllImport("user32.dll")]
		private static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();
	}
}
