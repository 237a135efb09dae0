/*
 * Wraps a native DMPartAssemblyModulePosition record as a child data object of a parts database
 * item. Disposal releases it through Destroy or Free, then always runs the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartAssemblyPosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// The finally clauses make sure base.Dispose runs with the matching flag even if the
        /// release step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.Free();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Points to the same native record type, DMPartAssemblyModulePosition, that
        /// MDPartModulePosition.Data exposes. No null check is made.
        /// </summary>
        internal unsafe DMPartAssemblyModulePosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        
        private unsafe DMPartAssemblyModulePosition* m_pData;
    }
}

#pragma warning restore 1591
