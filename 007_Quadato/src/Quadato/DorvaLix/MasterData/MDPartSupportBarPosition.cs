/*
 * Wraps a native DMPartSupportBarPosition record as a child data object of a parts database item.
 * Disposal releases it through Destroy or Free, then always calls the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartSupportBarPosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// Gives internal callers the stored pointer unchanged, with no check.
        /// </summary>
        internal unsafe DMPartSupportBarPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// A return inside the try does not skip the finally, so base.Dispose(true) still follows
        /// Destroy. The false path pairs Free with base.Dispose(false).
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

        
        private unsafe DMPartSupportBarPosition* m_pData;
    }
}

#pragma warning restore 1591
