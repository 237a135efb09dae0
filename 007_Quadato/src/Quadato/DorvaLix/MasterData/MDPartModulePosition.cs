/*
 * Wraps a native DMPartAssemblyModulePosition record as a child data object of a parts database
 * item. Disposal releases it through Destroy or Free and then always calls the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartModulePosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// The return in the first try still runs its finally, so base.Dispose(true) always comes
        /// after Destroy, even if Destroy throws.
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
        /// Shares its native record type, DMPartAssemblyModulePosition, with
        /// MDPartAssemblyPosition.Data. The pointer is returned without a check.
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
