/*
 * Wraps an offset constraint in the workspace as an API object that holds only an occurrence ID.
 * It adds the user-defined properties accessor and the pair of access methods used to resolve the
 * core object and refresh the ID. The core object is resolved as an OccConstraintPointOnFace,
 * found by ID and then checked for initialization and registration.
 */
using System.Collections.Generic;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;

using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    ///  Represents an offset constraint.
    /// </summary>
    public class OccWsConstraintOffset : BaseWsConstraint, IOccConstraintOffset
    {
        internal OccWsConstraintOffset(string id)
            : base(id)
        {
        }

        #region User defined properties
        /// <see cref="QUADATO.Harness.API.Occurrences.IUserDefinedProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion //User defined properties

        /// <summary>
        /// The core type resolved here is OccConstraintPointOnFace. An ID that maps to any other
        /// constraint type fails the cast and throws ObjectInvalidException.
        /// </summary>
        internal HPD.OccConstraintPointOnFace HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            HPD.OccConstraintPointOnFace returnValue = SelfControler<HpdOccurrence.BaseOccurrence>.FindInstance(this._ID) as HPD.OccConstraintPointOnFace;

            if (returnValue == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            // An occurrence no longer registered with its organizer is reported as deleted, even
            // though the ID lookup still found it.
            if (!(returnValue.ParentOrganizer.IsOccRegistered(returnValue)))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return returnValue;

        }

        /// <summary>
        /// Takes the same core type as HpdAccessBegin, so callers pass the object they received
        /// from it. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(HPD.OccConstraintPointOnFace hpdObject)
        {
            // this method updates the ID of the occurrence object
            // ID may change as a result of various commands.

            if (hpdObject == null) return;
            this._ID = hpdObject.ID;
        }

    }

}
