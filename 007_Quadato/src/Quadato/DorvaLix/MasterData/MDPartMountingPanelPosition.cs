/*
 * Wraps a native DMPartMountingPanelPosition record as a child data object of a parts database
 * item. Disposal releases it through Destroy or Free, then always runs the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartMountingPanelPosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// Gives internal callers the raw record pointer with no null or disposal check.
        /// </summary>
        internal unsafe DMPartMountingPanelPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// Each branch puts the release in a try, so base.Dispose with the matching flag runs even
        /// if the release throws.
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

        
        private unsafe DMPartMountingPanelPosition* m_pData;
    }
}

#pragma warning restore 1591
