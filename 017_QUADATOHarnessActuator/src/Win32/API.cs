// Written for the build: the Win32 calls that 017's operators make through `API` (no file of the
// first commit holds them). On Windows they go to user32; elsewhere (Mono on Linux) there is no
// Win32 message queue to look into, so PeekMessage finds no message.
using System;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.Actuator
{
    /// <summary>Window message codes the operators look for.</summary>
    public enum WM_CODES : uint
    {
        WM_MOUSEMOVE = 0x0200
    }

    /// <summary>How PeekMessage treats the message it finds.</summary>
    public enum PeekMessageFlag : uint
    {
        PM_NOREMOVE = 0x0000,
        PM_REMOVE = 0x0001
    }

    /// <summary>Win32 helpers (user32).</summary>
    public static class API
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int ptX;
            public int ptY;
        }

        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        private static extern bool PeekMessageWin32(ref MSG msg, IntPtr hWnd, uint filterMin, uint filterMax, uint removeMsg);

        /// <summary>Takes (with PM_REMOVE) the next message of the window in the filter range; false when there is none.</summary>
        public static bool PeekMessage(ref MSG msg, IntPtr hWnd, uint filterMin, uint filterMax, uint removeMsg)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;
            return PeekMessageWin32(ref msg, hWnd, filterMin, filterMax, removeMsg);
        }

        /// <summary>The low word of a message parameter as a signed value (a mouse message's x).</summary>
        public static int SignedLOWORD(IntPtr value) => (short)((long)value & 0xFFFF);

        /// <summary>The high word of a message parameter as a signed value (a mouse message's y).</summary>
        public static int SignedHIWORD(IntPtr value) => (short)(((long)value >> 16) & 0xFFFF);
    }
}
