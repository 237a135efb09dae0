/*
 * Wraps a native DMPartPartConstructionPosition record as a child data object of a parts database
 * item. Disposal releases it through Destroy or Free and then always calls the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartPartConstructionPosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// Returns the raw record pointer to internal callers without a null or disposal check.
        /// </summary>
        internal unsafe DMPartPartConstructionPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// The finally blocks order the calls so the release happens first and base.Dispose with
        /// the same flag happens second, whatever the release does.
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

        
        private unsafe DMPartPartConstructionPosition* m_pData;
    }
}

#pragma warning restore 1591
