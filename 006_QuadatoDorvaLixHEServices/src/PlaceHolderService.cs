using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Provides functions for positioning and aligning placeholders /empty parts on the
    /// mounting panel. </summary>
    [Obsolete("This class was deprecated. Please use DataModel.Graphics.PlaceHolder class.")]
    public class PlaceHolderService : IDisposable
    {
        /// <summary> Constructor </summary>
        [Obsolete("This method was deprecated. Please use DataModel.Graphics.PlaceHolder object.")]
        public PlaceHolderService() { return; }
        /// <summary>
        /// The cleanup hooks carry the same deprecation as the class; both are empty.
        /// </summary>
        [Obsolete("This method was deprecated. Please use DataModel.Graphics.PlaceHolder object.")]
        void DisposeManaged() { return; }
        [Obsolete("This method was deprecated. Please use DataModel.Graphics.PlaceHolder object.")]
        void ReleaseUnmanaged() { return; }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // No state to release.
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Suppresses finalization after an explicit release.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
