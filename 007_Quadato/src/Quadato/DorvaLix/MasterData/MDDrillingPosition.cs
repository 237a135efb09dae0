/*
 * Wraps a native DMPartDrillingPosition record as a child data object of a parts database item and
 * defines the enums that classify a drilling. Disposal releases the record through Destroy or Free
 * and then always hands over to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDDrillingPosition : MDPartsDatabaseItemChildData
    {
        /// <summary>
        /// The values are implicit and run from 0 to 7 in the order written. Undefined is 0, so an
        /// uninitialized value reads as Undefined, and FreeOutline is 7.
        /// </summary>
        public enum DrillingType
        {
            Undefined,
            Drill,
            Thread,
            Rectangular,
            Oblonghole,
            Hexagon,
            Octagon,
            FreeOutline
        }

        /// <summary>
        /// Implicit values run from 0 to 3, and Undefined is again 0.
        /// </summary>
        public enum DrillingSubType
        {
            Undefined,
            Angular,
            SlantedEdge,
            Rounded
        }

        /// <summary>
        /// Called only when disposing is true. It forwards to Free, so explicit and
        /// finalizer-driven disposal release the same way.
        /// </summary>
        private void Destroy()
        {
            this.Free();
        }

        internal unsafe DMPartDrillingPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// A return inside the try does not skip the finally, so base.Dispose(true) runs after
        /// Destroy. The second try applies the same ordering to Free and base.Dispose(false).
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

        
        private unsafe DMPartDrillingPosition* m_pData;
    }
}

#pragma warning restore 1591
