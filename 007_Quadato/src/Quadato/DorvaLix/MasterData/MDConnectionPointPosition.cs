/*
 * Wraps a native DMPartTerminalPosition record as a child data object of a parts database item and
 * adds a direction enum. Disposal releases through Destroy when disposing and through Free
 * otherwise, and then hands over to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDConnectionPointPosition : MDPartsDatabaseItemChildData
    {
        /// <summary>
        /// Automatic is the first member, so it has the value 0 and is what a default-initialized
        /// field reads as. Up through Right follow as 1 to 4.
        /// </summary>
        public enum ConnectionPointDirection
        {
            Automatic,
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Reached only from the disposing branch. It only forwards to Free, so both branches
        /// release the same way.
        /// </summary>
        private void Destroy()
        {
            this.Free();
        }

        internal unsafe DMPartTerminalPosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// In both branches the release call sits in a try, so base.Dispose runs with the same flag
        /// even when the release call throws.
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

        
        private unsafe DMPartTerminalPosition* m_pData;
    }
}

#pragma warning restore 1591
