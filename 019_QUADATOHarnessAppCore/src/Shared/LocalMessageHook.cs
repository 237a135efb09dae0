using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Shared
{
	/// <summary>
	/// Monitors the message queue of the thread
	/// </summary>
	public class LocalMessageHook : Hook
	{
		public event MessageCallback MessageOccurred;

		/// <summary>
		/// Creates a message hook callback
		/// </summary>
		/// <param name="callback">Callback</param>
		public LocalMessageHook(MessageCallback callback)
			: this()
		{
			// Assigning replaces any handlers added earlier. Only this constructor starts the
			// hook; the parameterless one leaves it stopped.
			MessageOccurred = callback;
			StartHook();
		}

		public LocalMessageHook() : base(HookType.WH_GETMESSAGE , false)
		{
			Callback += MessageHookCallback;
		}

		/// <summary>
		/// MessageHook called when message occurred
		/// </summary>
		private int MessageHookCallback(int code , IntPtr lParam , IntPtr wParam , ref bool callNext)
		{
			// Only HC_ACTION codes are turned into a Message and passed to MessageOccurred.
			if ( code == HC_ACTION )
			{
				var msg = (Message)Marshal.PtrToStructure(wParam , typeof(Message));

				MessageOccurred?.Invoke(msg);
			}

			// Always returns 0 and leaves callNext untouched.
			return 0;
		}

		/// <summary>
		/// Delegate for function in callback
		/// </summary>
		public delegate void MessageCallback(Message msg);
	}
}
