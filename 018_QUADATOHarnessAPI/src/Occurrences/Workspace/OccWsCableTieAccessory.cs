/*
 * Wraps a cable tie occurrence in the workspace as a read-only API object that stores only an
 * occurrence ID. Every getter follows the same steps: HpdAccessBegin resolves the ID to the core
 * tie object, the getter reads one value into a LengthProperty or ColorProperty, and HpdAccessEnd
 * copies the object's current ID back into _ID. Any exception raised along the way is passed to
 * ExceptionResolver.ResolveAllExceptions, and whatever that returns is thrown. Width and maximal
 * diameter only have getters here.
 */
using System.Collections.Generic;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents Cable Tie in Workspace
    /// </summary>
    public class OccWsCableTieAccessory : BaseWsAccessoryOccurrence, Interfaces.IOccCableTieAccessory
    {
        /// <summary>
        /// Only the id is handed to the base constructor; the core object is looked up again from
        /// _ID on every property access, so no core reference is held between calls.
        /// </summary>
        internal OccWsCableTieAccessory(string id)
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

        #region Properties
        /// <summary>
        /// Gets the width of the cable tie.
        /// In Workspace width isn't editable since it is already fixed in library part.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty returnValue;
                // The lookup is inside the try, so a failure to resolve the ID reaches the caller
                // in the same way as a failure while reading the value.
                try
                {
                    HPD.OccTieEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new LengthProperty(hpdObject.Width_VH);
                    // Called after the read so that _ID follows the core object if its ID has
                    // changed. It is skipped when the read throws, which leaves _ID as it was.
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets the color
        /// </summary>
        public ColorProperty Color
        {
            get
            {
				ColorProperty returnValue;
                try
                {
                    HPD.OccTieEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets the Maximal Diameter of the cable tie.
        /// In Workspace Maximal is not editable since it is already determined by library part.
        /// </summary>
        public LengthProperty MaximalDiameter
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    HPD.OccTieEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new LengthProperty(hpdObject.MaxDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
        }
        #endregion

        #region HPD Access Methods

        /// <summary>
        /// Runs three checks in a fixed order: the API must be initialized, the ID must resolve to
        /// a tie object, and that object must still be registered with its organizer. The
        /// dataRequest argument is not read in this body.
        /// </summary>
        internal HPD.OccTieEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized )
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Because of the "as" cast, an ID that points to an occurrence of another type also
            // gives null and leads to ObjectInvalidException.
            HPD.OccTieEC returnValue = SelfControler<HpdOccurrence.BaseOccurrence>.FindInstance(this._ID) as HPD.OccTieEC;

            if (returnValue == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            // An object can still be found by ID after it has been removed from the document, so
            // the registration check is what separates a deleted occurrence from a live one.
            if (!(returnValue.ParentOrganizer.IsOccRegistered(returnValue)))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return returnValue;
        }

        internal void HpdAccessEnd(HPD.OccTieEC hpdObject)
        {
            // this method updates the ID of the occurrence object
            // ID may change as a result of various commands.

            if (hpdObject == null ) return;
            // The next HpdAccessBegin then searches with the new ID. Without this copy, a command
            // that renumbers the occurrence would make later lookups fail.
            this._ID = hpdObject.ID;
        }

        #endregion
    }
}
