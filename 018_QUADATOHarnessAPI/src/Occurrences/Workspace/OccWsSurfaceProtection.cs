using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using System.Linq;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class that models the, for Designer, visible surface protection occurrence.
    /// </summary>
    public class OccWsSurfaceProtection : BaseWsSurfaceProtection
    {
        #region IUserDefinedProperties

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        #endregion

        internal OccWsSurfaceProtection(string id) : base(id) { }

        #region internal methods
        /// <summary>
        /// Same checks as for special components, in the same order: API state, lookup by ID, then
        /// registration; dataRequest is not used in this body.
        /// </summary>
        internal OccSurfaceProtection HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            //// ########## Get occurrence instance ##########

            var hpdOccurrence = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccSurfaceProtection);

            //// ########## Check occurrence ##########

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A deleted occurrence may still be found by ID, so membership in its organizer is
            // what decides validity.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Refreshes the cached ID from the core object; a null argument leaves it as it was.
        /// </summary>
        internal void HpdAccessEnd(OccSurfaceProtection hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
