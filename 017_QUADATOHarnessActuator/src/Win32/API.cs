// The Win32 calls that 017's operators and nailboard print commands make through `API`. On Windows they go to user32, gdi32 and winspool;
// elsewhere (Mono on Linux) there is no Win32 message queue to look into, so PeekMessage finds no
// message, and there is no spooler: the print calls are not reached (DevMode.GetDefaultDevMode gives null).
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

        /// <summary>Shows the printer's settings dialog and/or reads and writes its DEVMODE; the size of the DEVMODE when fMode is 0.</summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, EntryPoint = "DocumentPropertiesW")]
        public static extern int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, string deviceName, IntPtr devModeOutput, IntPtr devModeInput, DevModeMode mode);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, EntryPoint = "CreateDCW")]
        public static extern IntPtr CreateDC(string driver, string device, string output, IntPtr devMode);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, EntryPoint = "StartDocW")]
        public static extern int StartDoc(IntPtr hdc, [In] DocInfo docInfo);

        [DllImport("gdi32.dll")]
        public static extern int EndDoc(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int StartPage(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int EndPage(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int index);

        /// <summary>The low word of a message parameter as a signed value (a mouse message's x).</summary>
        public static int SignedLOWORD(IntPtr value) => (short)((long)value & 0xFFFF);

        /// <summary>The high word of a message parameter as a signed value (a mouse message's y).</summary>
        public static int SignedHIWORD(IntPtr value) => (short)(((long)value >> 16) & 0xFFFF);
    }
}
