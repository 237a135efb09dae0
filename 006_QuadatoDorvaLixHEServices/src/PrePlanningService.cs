using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Planning;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Manages services for pre-planning. </summary>
    public partial class PrePlanningService : IDisposable
    {
        /// <summary> Constructor </summary>
        public PrePlanningService()
        {
            // No setup is needed; the service holds no state.
            return;
        }

        void DisposeManaged()
        {
            return;
        }

        /// <summary>
        /// The class declares no resources, so release does nothing.
        /// </summary>
        void ReleaseUnmanaged() { return; }

        /// <summary> Imports pre-planning data from a file </summary>
        /// <param name="bIgnoreErrors">Ignore errors during the import</param>
        /// <param name="bOverwrite">Overwrite files if file already exists</param>
        /// <param name="bUpdateOnly">Update the existing file</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ImportData(
          Project pProject,
          string strFileName,
          string strScheme,
          string strAdditionalParameter,
          [MarshalAs(UnmanagedType.U1)] bool bSkipHeader,
          PlanningSegment pSegmentPlanning,
          [MarshalAs(UnmanagedType.U1)] bool bIgnoreErrors,
          [MarshalAs(UnmanagedType.U1)] bool bOverwrite,
          [MarshalAs(UnmanagedType.U1)] bool bUpdateOnly
        )
        {
            // The two extra flags of the full overload are passed as false.
            return ImportData(
                pProject,
                strFileName,
                strScheme,
                strAdditionalParameter,
                bSkipHeader,
                pSegmentPlanning,
                bIgnoreErrors,
                bOverwrite,
                bUpdateOnly,
                false,
                false);
        }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Nothing to release, so disposal is idempotent.
            return;
        }
        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Release first, then suppress finalization, following the standard pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
