/*
 * Provides a disposable revision service whose members here are convenience and deprecated
 * overloads of CompareProjects, AddRevisionMarkers and CompletePages. Each one fills in fixed
 * values and forwards to a fuller overload. The deprecated ones accept a result database file name
 * that they never use. Disposal follows the standard pattern, with an empty virtual hook.
 */
using System;

namespace Quadato.DorvaLix.HEServices
{
    public partial class Revision : IDisposable
    {
        public Revision()
        {
        }

        public void Dispose()
        {
            // Dispose(true) runs the cleanup hook, then SuppressFinalize stops a finalizer from
            // repeating that cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty here; a derived class overrides it to release resources, and disposing is true
        /// when the call comes from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void CompareProjects(Quadato.DorvaLix.DataModel.Project oProject, Quadato.DorvaLix.DataModel.Project oRevision, string strSchemaName, bool bRemoveOldMarkers, string strRevisionMarker, bool bAppendResult)
        {
            // Passes false for the alternate-identification and deleted-object-info flags, so
            // bAppendResult is the only optional choice the caller can make here.
            CompareProjects(oProject, oRevision, strSchemaName, bRemoveOldMarkers, strRevisionMarker, false, false, bAppendResult);
        }
        
        [Obsolete("This method has been deprecated. Please use method without parameter strResultDatabaseFileName.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void CompareProjects(Quadato.DorvaLix.DataModel.Project oProject, Quadato.DorvaLix.DataModel.Project oRevision, string strResultDatabaseFileName, bool bRemoveOldMarkers, string strRevisionMarker)
        {
            // strResultDatabaseFileName is discarded; unlike the other wrappers, this one calls
            // the overload that has no schema name and passes false as its final flag.
            CompareProjects(oProject, oRevision, bRemoveOldMarkers, strRevisionMarker, false);
        }
        
        [Obsolete("This method has been deprecated. Please use method without parameter strResultDatabaseFileName.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void CompareProjects(Quadato.DorvaLix.DataModel.Project oProject, Quadato.DorvaLix.DataModel.Project oRevision, string strResultDatabaseFileName, string strSchemaName, bool bRemoveOldMarkers, string strRevisionMarker)
        {
            // Ignores strResultDatabaseFileName and forwards false for alternate identification,
            // deleted-object info and appending.
            CompareProjects(oProject, oRevision, strSchemaName, bRemoveOldMarkers, strRevisionMarker, false, false, false);
        }
        
        [Obsolete("This method has been deprecated. Please use method without parameter strResultDatabaseFileName.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void CompareProjects(Quadato.DorvaLix.DataModel.Project oProject, Quadato.DorvaLix.DataModel.Project oRevision, string strResultDatabaseFileName, string strSchemaName, bool bRemoveOldMarkers, string strRevisionMarker, bool bUseAlternateIdentification, bool bCreateDeletedObjectInfo)
        {
            CompareProjects(oProject, oRevision, strSchemaName, bRemoveOldMarkers, strRevisionMarker, bUseAlternateIdentification, bCreateDeletedObjectInfo, false);
        }
        
        [Obsolete("This method has been deprecated. Please use method without parameter strResultDatabaseFileName.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void AddRevisionMarkers(Quadato.DorvaLix.DataModel.Project oProject, string strRevisionMarker, string strResultDatabaseFileName)
        {
            AddRevisionMarkers(oProject, strRevisionMarker);
        }

        public void CompletePages(Quadato.DorvaLix.DataModel.Page[] pagesToComplete, string strIndex, string strRevDescription, string strReasonOfChange)
        {
            // Forwards with the fifth argument false; the pages, index and texts pass through
            // unchanged.
            CompletePages(pagesToComplete, strIndex, strRevDescription, strReasonOfChange, false);
        }
    }
}
