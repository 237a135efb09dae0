/*
 * Holds one native settings node pointer for the ISettings implementation and releases it when the
 * object is disposed. Explicit disposal reaches ReleaseNode through DisposeManaged, and the
 * finalizer path calls it directly.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Global class project settings.</summary>
    public partial class ProjectSettings : ISettings, IDisposable
    {
        /// <summary>
        /// Native node pointer; ReleaseNode runs on both dispose paths.
        /// </summary>
        private unsafe DMSSettingNode* m_phNode;

        /// <summary>
        /// Both branches end in the same release; only the route differs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNode();
            }
        }

        /// <summary>Frees used resources.</summary>
        public void Dispose()
        {
            // Suppressing finalization after the release keeps the finalizer path from calling
            // ReleaseNode a second time.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void DisposeManaged()
        {
            this.ReleaseNode();
        }
    }
}
