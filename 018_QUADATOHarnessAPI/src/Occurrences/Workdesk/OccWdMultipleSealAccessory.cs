/*
 * Ties this API seal accessory handle to its multiple pin seal object in the project core through
 * the _ID it keeps. HpdAccessBegin first checks that the API is initialized, then looks up _ID,
 * then checks that the object is still registered with its organizer, and each failed check throws
 * its own exception. HpdAccessEnd writes the object's current ID back into _ID, so callers pair
 * the two calls around each access. User defined properties are read and written through a shared
 * extension helper.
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
	/// OccWdMultipleSealAccessory class. OccWdMultipleSealAccessory represents a multiple pin seal accessory occurrence
    /// (for example, a gasket or an O ring) at each entry point of an assembly.
	/// </summary>
    /// <since>2.6</since>
    public class OccWdMultipleSealAccessory : BaseWdAccessoryOccurrence, IOccMultipleSealAccessory
    {
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <since>2.9</since>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors hand this handle to the shared helper, which does all the reading and
            // writing.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #region Protected Constructors

        /// <summary>
        /// Initializes a new instance of the OccWdMultipleSealAccessory class.
        /// </summary>
        /// <param name="id"></param>
        internal OccWdMultipleSealAccessory(string id)
            : base(id)
        {
        }

        #endregion Protected Constructors

        #region Hpd Private Methods

        internal OccMultiplePinSealEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no object has this ID and when the object found is
            // of another occurrence type, so both cases end in the same exception.
            OccMultiplePinSealEC hpdOccMultiplePinSeal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccMultiplePinSealEC;
            if (hpdOccMultiplePinSeal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object can still be found by ID after it has been removed from the document, so
            // the organizer's registration is checked separately.
            if (hpdOccMultiplePinSeal.ParentOrganizer.IsOccRegistered(hpdOccMultiplePinSeal) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccMultiplePinSeal;
        }

        internal void HpdAccessEnd(OccMultiplePinSealEC hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps the handle's ID in step with the core object; a null argument leaves _ID
                // as it was.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
