using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> For the naming of conductors, cross-references and connectors for 3D structure diagrams. </summary>
    public partial class NameService3D : IDisposable
    {
        void DisposeManaged()
        {
            // Managed cleanup goes through the unmanaged release, so the tools pointer is freed on
            // this path too.
            ReleaseUnmanaged();
            return;
        }

        /// <summary>
        /// Native pointer owned by this service; it is released on both disposal paths.
        /// </summary>
        unsafe EsFunctionPlacementTools* m_EsFuncPlTool;

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either way the native tools pointer is released; disposing only changes who made the
            // call.
            if (disposing)
            {
                ReleaseUnmanaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
            return;
        }
        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Finalization is suppressed after release so the native pointer is not freed a second
            // time.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
