using Quadato.DorvaLix.Base;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Management of projects.</summary>
    public partial class ProjectManager : IDisposable
    {
        /// <summary>
        /// Defaults to true, so projects opened through this manager are locked unless a caller
        /// clears this first.
        /// </summary>
        private bool m_bLockProjectByDefault = true;

        /// <summary>Default constructor.</summary>
        public ProjectManager()
        {
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>Opens a project with the given open mode.</summary>
        public Project OpenProject(string linkFileName, ProjectManager.OpenMode wantedOpenMode)
        {
            // Forwards with false as the third argument; both short overloads share this default.
            return this.OpenProject(linkFileName, wantedOpenMode, false);
        }

        /// <summary>Opens a project in standard mode.</summary>
        public Project OpenProject(string linkFileName)
        {
            // Standard mode is used when no mode is given.
            return this.OpenProject(linkFileName, ProjectManager.OpenMode.Standard, false);
        }

        /// <summary>Gets the paths information.</summary>
        public PathInfo Paths
        {
            get
            {
                // Returns a new PathInfo on every read; instances are not cached or shared.
                return new PathInfo();
            }
        }

        /// <summary>Whether projects are locked by default when opened.</summary>
        public bool LockProjectByDefault
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bLockProjectByDefault;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bLockProjectByDefault = value;
            }
        }

        /// <summary>
        /// Neither branch does any work here, since both cleanup methods are empty; the pattern is
        /// kept so subclasses can override it.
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
                this.DisposeUnmanaged();
            }
        }

        /// <summary>Frees used resources.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization because explicit disposal has already run the cleanup.
            GC.SuppressFinalize(this);
        }

        /// <summary>Version of a project database.</summary>
        public partial class DatabaseVersion : IDisposable
        {
            /// <summary>
            /// Native version pointer; released through ReleaseVersion on both dispose paths.
            /// </summary>
            internal unsafe DbPtVersion* version;

            private void DisposeManaged()
            {
                this.ReleaseVersion();
            }

            /// <summary>
            /// Exposes the raw pointer without transferring ownership; the pointer is invalid once
            /// this object is disposed.
            /// </summary>
            internal unsafe DbPtVersion* inner()
            {
                return this.version;
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Both branches end in ReleaseVersion, so the native version is released whether disposal is
                // explicit or comes from the finalizer path.
                if (disposing)
                {
                    this.DisposeManaged();
                }
                else
                {
                    this.ReleaseVersion();
                }
            }

            /// <summary>Frees used resources.</summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>State of the accuracy of the data that will be exported.</summary>
            public enum Status
            {
                /// <summary>The project is imported correctly.</summary>
                NeedsUpgrade,
                /// <summary>The data is exported to the project correct.</summary>
                IsCompatible,
                /// <summary>The project cannot be imported correctly.</summary>
                IsIncompatible,
                /// <summary>This enum value is deprecated and will be removed in future versions. Enum value NeedsUpgrade is returned when update is needed.</summary>
                [Obsolete("This enum value is deprecated and will be removed in future versions. Enum value NeedsUpgrade is returned when update is needed.")]
                [EditorBrowsable(EditorBrowsableState.Never)]
                CanUpgrade,
            }
        }

        /// <summary>Copy Mode of the project</summary>
        public enum CopyMode
        {
            /// <summary>Copy all project data.</summary>
            All,
            /// <summary>Copy the data without computational data.</summary>
            WithoutEvaluation,
            /// <summary>Copy only the data project.</summary>
            OnlyProjecthead,
            /// <summary>Copy only the logical data.</summary>
            OnlyLogic,
            /// <summary>A shot of the Project. A project supports the read-access and is independent.</summary>
            Snapshot = 32768,
        }

        /// <summary>The mode of opening projects.</summary>
        public enum OpenMode
        {
            /// <summary>Standard projects are opened.</summary>
            Standard,
            /// <summary>The project is open with read-only access.</summary>
            ReadOnly,
            /// <summary>The project is opened in exclusive mode.</summary>
            Exclusive = 3,
        }
    }
}
