/*
 * Wraps a native user handle and reports the mode in which the user's project is open. OpenMode
 * reads the native open mode through the handle and maps its five known values onto the three
 * ProjectManager.OpenMode values. Callers must dispose the instance so the handle is released,
 * with a different release routine on each dispose path.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Data users.</summary>
    public partial class UserInfo : IDisposable
    {
        /// <summary>
        /// Protected, so derived classes can assign it; it is null after the default constructor.
        /// </summary>
        protected unsafe UserHandle* m_userHandle;

        /// <summary>Default constructor.</summary>
        public unsafe UserInfo()
        {
            this.m_userHandle = null;
        }

        /// <summary>Gets the type of opened for writing project.</summary>
        public unsafe ProjectManager.OpenMode OpenMode
        {
            get
            {
                // Standard is the result when the handle is null or the native value matches none
                // of the cases below.
                ProjectManager.OpenMode openMode = ProjectManager.OpenMode.Standard;
                UserHandle* userHandle = this.m_userHandle;
                if (userHandle != null)
                {
                    DbPtOpenMode dbOpenMode = Module1.vse(Module1.vsk(userHandle));
                    switch (dbOpenMode)
                    {
                        case DbPtOpenMode.Standard:
                            openMode = ProjectManager.OpenMode.Standard;
                            break;
                        case DbPtOpenMode.ReadOnly:
                            openMode = ProjectManager.OpenMode.ReadOnly;
                            break;
                        // Export has no managed counterpart and reports as Standard.
                        case DbPtOpenMode.Export:
                            openMode = ProjectManager.OpenMode.Standard;
                            break;
                        case DbPtOpenMode.Exclusive:
                            openMode = ProjectManager.OpenMode.Exclusive;
                            break;
                        // LocalPlanning reports as Exclusive, so callers cannot tell it apart from
                        // a real exclusive open.
                        case DbPtOpenMode.LocalPlanning:
                            openMode = ProjectManager.OpenMode.Exclusive;
                            break;
                    }
                }
                return openMode;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit disposal and finalization take different release paths, ReleaseOnDispose and ReleaseUserHandle.
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseUserHandle();
            }
        }

        /// <summary>Frees used resources.</summary>
        public void Dispose()
        {
            // Suppressing finalization after ReleaseOnDispose keeps the finalizer path from also
            // calling ReleaseUserHandle.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
