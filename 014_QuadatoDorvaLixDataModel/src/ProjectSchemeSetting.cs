/*
 * Holds a project database id next to the SchemeSetting base. Both constructors assign the id
 * before calling Set and dispose the base if Set throws, so a failed construction leaves nothing
 * half open. Init(string, Project) overwrites the id from the project's handle and only then
 * delegates to Init(string), so that call sees the new id. Dispose chains to the base like the
 * other data-model classes.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Class global (project) settings schema.</summary>
    public partial class ProjectSchemeSetting : SchemeSetting
    {
        /// <summary>
        /// Holds ushort.MaxValue after the default constructor, the caller's value after the
        /// internal one, or the project's value after Init.
        /// </summary>
        private ushort m_DbID;

        internal ProjectSchemeSetting(ushort dbID)
        {
            this.m_DbID = dbID;
            // The flag turns true only after Set returns, so base.Dispose(true) runs only when Set
            // threw, and the exception still propagates.
            bool succeeded = false;
            try
            {
                this.Set();
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Default constructor for internal use only. Instantiation of ProjectSchemaSetting from developers code
        /// is being actively discouraged!
        /// </summary>
        public ProjectSchemeSetting()
        {
            // The default constructor starts with 65535, the largest ushort, as its id.
            this.m_DbID = ushort.MaxValue;
            bool succeeded = false;
            try
            {
                this.Set();
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        /// <summary>Get to a specified settings schema.</summary>
        /// @parm [in] strScheme
        /// @parm [in] oProj
        public virtual unsafe void Init(string strScheme, Project oProj)
        {
            // A null oProj throws NullReferenceException here, before m_DbID changes.
            this.m_DbID = Module1.rro((DMHandleBase*)oProj.getHandle());
            this.Init(strScheme);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void DisposeManaged()
        {
            // Explicit disposal runs both cleanup steps, while the finalizer path runs only
            // DisposeUnmanaged.
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }
    }
}
