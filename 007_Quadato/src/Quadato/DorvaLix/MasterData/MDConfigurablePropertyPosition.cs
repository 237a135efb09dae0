/*
 * Wraps a native DMPartUserFreePropertyPosition record as a child data object of a parts database
 * item. It hands the raw pointer to internal callers through Data and calls Free on both disposal
 * paths before the base class runs its own disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDConfigurablePropertyPosition : MDPartsDatabaseItemChildData
    {
        /// <summary>
        /// Returns the stored pointer as it is, with no check for null or for an already disposed
        /// object.
        /// </summary>
        internal unsafe DMPartUserFreePropertyPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// The return inside the try still runs the finally, so base.Dispose(true) always follows
        /// Free, even if Free throws. The false path does the same with base.Dispose(false).
        /// MarshalAs U1 marshals the flag as one byte.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Free();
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

        
        private unsafe DMPartUserFreePropertyPosition* m_pData;
    }
}

#pragma warning restore 1591
