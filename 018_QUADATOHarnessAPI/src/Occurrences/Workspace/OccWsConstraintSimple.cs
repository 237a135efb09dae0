/*
 * Wraps a simple constraint in the workspace as an API object that holds only an occurrence ID.
 * HpdAccessBegin resolves the ID to an OccConstraintSimple after checking that the API is
 * initialized, and it rejects a missing or unregistered object. HpdAccessEnd copies the current
 * core ID back. Toggle passes the switch between offset and clamping to ToggleConstraint.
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
    ///  Represents a simple constraint.
    /// </summary>
    public class OccWsConstraintSimple : BaseWsConstraint, IOccConstraintSimple
    {
        internal OccWsConstraintSimple(string id)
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
        /// The checks run in a fixed order: API state, then lookup and type cast, then
        /// registration. The first one that fails decides which exception type is thrown.
        /// </summary>
        internal HPD.OccConstraintSimple HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Both an unknown ID and an ID belonging to another occurrence type give null here,
            // because of the "as" cast.
            HPD.OccConstraintSimple returnValue = SelfControler<HpdOccurrence.BaseOccurrence>.FindInstance(this._ID) as HPD.OccConstraintSimple;

            if (returnValue == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            if (!(returnValue.ParentOrganizer.IsOccRegistered(returnValue)))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return returnValue;

        }

        /// <summary>
        /// Keeps _ID in step with the core object, whose ID may change after commands. A null
        /// argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(HPD.OccConstraintSimple hpdObject)
        {
            // this method updates the ID of the occurrence object
            // ID may change as a result of various commands.

            if (hpdObject == null) return;
            this._ID = hpdObject.ID;
        }

        #region IOccConstraintSimple implementation
        /// <summary>
        /// Toggles the constraint (offset to clamping)
        /// </summary>
        public void Toggle()
        {
            // Does not call HpdAccessBegin itself. ToggleConstraint is responsible for how the
            // constraint is resolved and changed.
            this.ToggleConstraint();
        }
        #endregion
    }
}
