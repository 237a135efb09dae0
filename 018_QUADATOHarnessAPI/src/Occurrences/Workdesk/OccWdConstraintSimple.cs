/*
 * Wraps a simple constraint occurrence that is known only by its string ID. HpdAccessBegin looks
 * the core OccConstraintSimple up afresh on each access. It first checks that the API is
 * initialized, then that the ID resolves, then that the object is still registered with its parent
 * organizer. HpdAccessEnd copies the core object's ID back into _ID. User-defined properties go
 * through the shared extension helper, and Toggle hands the flip to ToggleConstraint.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents simple constraints.
    /// </summary>
    public class OccWdConstraintSimple : BaseWdConstraint, IOccConstraintSimple
    {
        #region Properties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors pass this wrapper to the extension helper, which does the reading and
            // writing.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the ID is stored. Every later access depends on that ID still resolving to a
        /// registered constraint.
        /// </summary>
        internal OccWdConstraintSimple(string id) : base(id)
        {
        }

        #endregion

        #region Functions

        internal OccConstraintSimple HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes before any lookup, so nothing is searched while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast turns an object of another type under this ID into null, so it is
            // reported exactly like a missing one.
            var retVal = OccConstraintSimple.FindInstance(_ID) as OccConstraintSimple;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A found object is still rejected when its parent organizer no longer registers it.
            // That case raises the deleted exception instead of the does-not-exist one.
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return retVal;
        }

        /// <summary>
        /// A null argument leaves _ID untouched. Otherwise _ID follows whatever ID the core object
        /// now reports.
        /// </summary>
        internal void HpdAccessEnd(OccConstraintSimple hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        ///     Sets the value of the simple Constraint to the opposite of the current value. 
        ///     If the value was before <c>false</c> then this function sets it to <c>true</c>. 
        /// </summary>
        public void Toggle()
        {
            // The flip itself happens in ToggleConstraint; this method adds no checks around it.
            this.ToggleConstraint();
        }

        #endregion
    }
}
