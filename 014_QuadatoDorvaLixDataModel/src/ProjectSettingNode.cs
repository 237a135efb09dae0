/*
 * Specializes SettingNode for project settings by cutting everything up to and including the first
 * dot from both node-path getters. GetNodeHandle resolves a node only for a non-null, valid
 * project, passing the id read from its handle to the base overload, and yields null otherwise.
 * Dispose chains to the base like the other data-model classes.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Class settings node projects.</summary>
    public partial class ProjectSettingNode : SettingNode
    {
        /// <summary>
        /// Starts at 65535, the largest ushort.
        /// </summary>
        private ushort m_dbID = ushort.MaxValue;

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

        /// <summary>Get the node path.</summary>
        public override string GetNodePath()
        {
            // Both path getters share stripDBId, so they trim in the same way.
            return this.stripDBId(base.GetNodePath());
        }

        /// <summary>Get the node path, with dot separators.</summary>
        public override string GetNodePathDot()
        {
            return this.stripDBId(base.GetNodePathDot());
        }

        private string stripDBId(string strPath)
        {
            if (strPath != null)
            {
                // Example: "A.B.C" gives "B.C", because only the text up to the first dot is
                // removed.
                int dotIndex = strPath.IndexOf('.');
                if (dotIndex >= 0)
                    return strPath.Substring(dotIndex + 1);
            }
            // A null path and a path with no dot both come back as an empty string, not as the
            // input.
            return "";
        }

        private unsafe SSettingNode* GetNodeHandle(Project pProject, string strNodePath)
        {
            // A null or invalid project yields a null node pointer, which callers must check.
            if (pProject != null && pProject.IsValid)
                return this.GetNodeHandle(Module1.rro((DMHandleBase*)pProject.getHandle()), strNodePath);
            return null;
        }

    }
}
