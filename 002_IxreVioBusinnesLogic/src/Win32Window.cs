/*
 * Wraps a raw integer window handle as an IWin32Window, the type WinForms accepts for owner
 * windows.
 */
using System;
using System.Windows.Forms;

namespace IxreVio.BusinnesLogic
{
    public class Win32Window : IWin32Window
    {
        private readonly IntPtr _pointer;

        public Win32Window(int windowHandle)
        {
            _pointer = new IntPtr(windowHandle);
        }

        public IntPtr Handle
        {
            get { return _pointer; }
        }
    }
}
