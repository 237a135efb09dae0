/*
 * Ties this API part accessory handle to its OccPartEC object in the project core through the _ID
 * it keeps. HpdAccessBegin checks in order that the API is initialized, that _ID resolves to an
 * OccPartEC, and that the part is still registered with its organizer, and throws a different
 * exception for each failure. HpdAccessEnd copies the object's ID back into _ID after an access.
 * User defined properties are read and written through a shared extension helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
	/// OccWdPartAccessory class. OccWdPartAccessory represents an occurrence of a part accessory
    /// (for example, a heat shrink tubing) on a cable
	/// </summary>
    /// <since>2.6</since>
    public class OccWdPartAccessory : BaseWdAccessoryOccurrence, IOccPartAccessory
    {
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <since>2.9</since>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing are both handed to the shared helper together with this handle.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #region Protected Constructors

        /// <summary>
        /// Initializes a new instance of the OccWdPartAccessory class.
        /// </summary>
        /// <param name="id"></param>
        internal OccWdPartAccessory(string id)
            : base(id)
        {
        }

        #endregion Protected Constructors

        #region Hpd Private Methods

        internal OccPartEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A missing ID and an object of another type both come back as null from the as cast.
            OccPartEC hpdOccPart = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccPartEC;
            if (hpdOccPart == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A part removed from the document can still be found by ID, which is why registration
            // is checked as well.
            if (hpdOccPart.ParentOrganizer.IsOccRegistered(hpdOccPart) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccPart;
        }

        internal void HpdAccessEnd(OccPartEC hpdObject)
        {
            if (hpdObject != null)
            {
                // Only a non-null object updates _ID.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
