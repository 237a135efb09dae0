/*
 * Exposes an assembly occurrence through the API by finding the core OccAssembly again from its
 * stored ID on each access. HpdAccessBegin checks that the API is initialized, looks up the
 * instance and confirms that it is still registered with its parent organizer. HpdAccessEnd copies
 * the instance's ID back into _ID. In the document's other workspace classes, each property read
 * or write sits between these two calls.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Specifies occurrence class of assembly type.
    /// </summary>
    public class OccWsAssembly : BaseWsAssembly, IOccAssembly
    {
        internal OccWsAssembly(string id)
            : base(id)
        {
        }

        #region Common properties

        /// <summary>
        /// Gets or sets the list of user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion

        #region Hpd Access
        internal OccAssembly HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast gives null both when no occurrence has this ID and when the ID belongs
            // to a non-assembly occurrence, so both cases end in ObjectInvalidException.
            OccAssembly hpdInstance = BaseOccurrence.FindInstance(this._ID) as OccAssembly;

            if (hpdInstance == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            else if (hpdInstance.ParentOrganizer.IsOccRegistered(hpdInstance) == false)
            {
                // An instance found by ID but no longer registered with its parent organizer
                // counts as deleted.
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdInstance;
        }

        internal void HpdAccessEnd(OccAssembly hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the ID back keeps _ID in step with the core object; a null argument
                // leaves _ID unchanged.
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
