/*
 * Gives access to material reference data through a disposable service.
 * GenerateCustomDrillingPatternsKiesling does no work of its own and hands every argument to
 * GenerateCustomDrillingPatternsRittalAutomation. Disposal goes from the public Dispose to the
 * virtual Dispose(true) and then suppresses finalization.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> For accessing material reference data </summary>
    public partial class Masterdata : IDisposable
    {
        /// <summary> Constructor </summary>
        public Masterdata() { return; }

        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }

        /// <summary> Obsolete: Generates drilling patterns for Rittal/Automation from a file. Please use MasterData.GenerateCustomDrillingPatternsRittalAutomation instead. </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method has been deprecated. Please use method MasterData.GenerateCustomDrillingPatternsRittalAutomation.")]
        public 
        int                                         GenerateCustomDrillingPatternsKiesling
        (
            Project                                     oProject,
            StringCollection                            oFileNames,
            string                                      strOutputDirectory,
            ref int                                     nCountoursImported
        )
        {
            // All four arguments pass through unchanged, including the ref counter, so the contour
            // count the Rittal/Automation method writes lands in this caller's variable; its int
            // result is returned as is.
            return GenerateCustomDrillingPatternsRittalAutomation(oProject, oFileNames, strOutputDirectory, ref nCountoursImported);
        }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is not read, so explicit disposal and any other call of this
            // overload reach the same immediate return.
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Passing true lets a derived class that overrides Dispose(bool) run its managed
            // cleanup; SuppressFinalize comes after, so finalization is skipped only once that
            // call has returned.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
