using System;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Shared
{
    /// <summary>
    /// Stand-in for the 3D mouse (3DxWare driver) that BaseApp opens on its window. No such device
    /// or driver exists here: Init always fails with InitializationException (BaseApp logs it and
    /// goes on) and ProcessMessage consumes no window message.
    /// </summary>
    public class SpaceMouse3DxWare
    {
        public bool IsInitialized { get; private set; }

        public void Init(IntPtr windowHandle)
        {
            IsInitialized = false;
            throw new InitializationException("No 3D mouse driver is installed.");
        }

        /// <summary>Returns true when the message came from the 3D mouse and was handled here.</summary>
        public bool ProcessMessage(ref Message msg)
        {
            return false;
        }
    }

    /// <summary>Raised when the 3D mouse cannot be opened.</summary>
    public class InitializationException : Exception
    {
        public InitializationException(string message) : base(message)
        {
        }
    }
}
