/*
 * Renumbers legend numbers and places articles by part number on a mounting panel.
 * ReorganizeLegendNumbers and each CreateArticlePlacement overload forward to a fuller worker.
 * ReorganizeLegendNumbers appends false and calls ReorganizeLegendNumbersWithSameNumbers. The
 * placement overloads fill omitted arguments with an empty part variant and macro variant 0, then
 * call doCreateArticlePlacement. The service declares no fields, so these calls need no set order;
 * Dispose follows the standard pattern.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Provides functions for manipulation of objects on a mounting panel </summary>
    public partial class MountingPanelService : IDisposable
    {
        /// <summary> Numbering direction </summary>
        public enum NumberingDirection : int
        {
            /// <summary> default </summary>
            Default,
            /// <summary> Horizontal </summary>
            Horizontal,
            /// <summary> Vertical </summary>
            Vertical
        }

        /// <summary> Constructor </summary>
        public MountingPanelService() { return; }

        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }

        /// <summary>
        /// reorganizeLegendNumbersWithSameNumbers()
        /// </summary>
        public
            void
            ReorganizeLegendNumbers(
                Function oMountingPanel,
                Int64 nStartValue,
                Int64 nStepValue,
                MountingPanelService.NumberingDirection nNumberingDirection)
        {
            // Start, step and direction reach the worker unchanged, and only the trailing false is
            // chosen here; for example, start 10 and step 5 arrive as 10, 5, the given direction,
            // false.
            ReorganizeLegendNumbersWithSameNumbers(oMountingPanel, nStartValue, nStepValue, nNumberingDirection, false);
        }


        /// <summary> Creates an article placement on the mounting panel. </summary>
        public void CreateArticlePlacement(
          Function oMountingPanel,
          string strPartNumber,
          string strPartVariant,
          int macroVariant,
          PointD pLocation,
          ref Function oArticlePlacement)
        {
            // The worker's result is assigned to the ref parameter, so whatever function the
            // caller's variable held before is replaced.
            oArticlePlacement = doCreateArticlePlacement(oMountingPanel, strPartNumber, strPartVariant, macroVariant, pLocation);
        }
        /// <summary>
        /// Like the overload above, but the part variant is fixed to an empty string.
        /// </summary>
        public void CreateArticlePlacement(
          Function oMountingPanel,
          string strPartNumber,
          int macroVariant,
          PointD pLocation,
          ref Function oArticlePlacement)
        {
            oArticlePlacement = doCreateArticlePlacement(oMountingPanel, strPartNumber, "", macroVariant, pLocation);
        }
        /// <summary>
        /// Only panel, part number and location come from the caller; the variant becomes empty and
        /// the macro variant 0.
        /// </summary>
        public void CreateArticlePlacement(
          Function oMountingPanel,
          string strPartNumber,
          PointD pLocation,
          ref Function oArticlePlacement)
        {
            oArticlePlacement = doCreateArticlePlacement(oMountingPanel, strPartNumber, "", 0, pLocation);
        }
        /// <summary>
        /// doCreateArticlePlacement()
        /// </summary>
        public void CreateArticlePlacement(
          Function oMountingPanel,
          string strPartNumber,
          PointD pLocation)
        {
            // The placement the worker returns is dropped here, so a caller that needs the new
            // function must use an overload with the ref parameter.
            doCreateArticlePlacement(oMountingPanel, strPartNumber, "", 0, pLocation);
        }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The flag is ignored and nothing is released, because this class holds no state of
            // its own.
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Calling the virtual overload first gives a derived class its cleanup before
            // finalization is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
