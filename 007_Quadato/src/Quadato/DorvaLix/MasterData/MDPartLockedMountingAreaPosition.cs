/*
 * Wraps a native DMPartBlockingSurfacePosition record as the locked mounting area of a part and
 * defines what the area is locked against. Disposal releases the record, then always runs the base
 * disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartLockedMountingAreaPosition : MDPartsDatabaseItemChildData
    {
        /// <summary>
        /// LockedForPlacing is 0 and LockedForDrilling is 1, so a default value means
        /// LockedForPlacing.
        /// </summary>
        public enum LockedMountingAreaType
        {
            LockedForPlacing,
            LockedForDrilling
        }

        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// The pointer type is DMPartBlockingSurfacePosition, not a type named after this class. It
        /// is returned unchecked.
        /// </summary>
        internal unsafe DMPartBlockingSurfacePosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// Destroy runs on the disposing path and Free on the other. A finally makes base.Dispose
        /// follow in each case.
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

        
        private unsafe DMPartBlockingSurfacePosition* m_pData;
    }
}

#pragma warning restore 1591
