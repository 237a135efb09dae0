using System;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public partial class OccNbGrid
    {
        /// <summary>
        /// Only the ID is kept. Every member call looks the occurrence up again through
        /// HpdAccessBegin.
        /// </summary>
        internal OccNbGrid(string id) : base(id)
        {
        }

        /// <summary>
        /// Performs all the steps required to safely get the wrapped occurrence instance for the purpose of reading the its data. 
        /// </summary>
        /// <param name="dataRequest">Type of data request.</param>
        /// <returns></returns>
        /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when occurrence is not valid (it has been deleted).</exception>
        /// <exception cref="ObjectInvalidException">Thrown when there is no HPD Occurrence with currect ID in project.</exception>
        internal OccNGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // PROLOG
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                // The API state is checked before the lookup, so an uninitialised API is reported
                // as this exception and not as a missing object.
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Get the occurrence from project core.
            OccNGrid occNGrid = OccNGrid.FindInstance(this._ID) as OccNGrid;
            // The cast also yields null when the ID belongs to an occurrence of another type, and
            // that case is reported as a missing object.
            if (occNGrid == null)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", this._ID));
            }
            else if (!occNGrid.ParentOrganizer.IsOccRegistered(occNGrid) && !(occNGrid is OccBaseNailStatic))
            {
                // Static nails are exempt from the registration check and stay usable even when
                // they are not registered with their organizer.
                throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", this._ID));                
            }
            // EOF PROLOG

            return occNGrid;
        }

        /// <summary>
        /// Performs additional steps required to end work with the wrapped occurrence.
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(OccNGrid hpdObject)
        {
            // EPILOG
            // Save ID in object for post-epilog usage.
            if (hpdObject != null)
            {
                // The ID is refreshed from the occurrence itself, so later calls use the ID the
                // occurrence reports at the end of each access.
                this._ID = hpdObject.ID;
            }
            // EOF EPILOG
        }
    }
}
