/*
 * Exposes a user-defined accessory occurrence in the workdesk API through its stored ID, which
 * HpdAccessBegin resolves to the core OccCustomAttachedPartEC. Before returning the object, it
 * checks that the API is initialized, that the object exists with that type, and that it is still
 * registered with its parent organizer. User-defined properties are read and written through the
 * shared extension helpers.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    #region Public types

    public class OccWdUserDefinedAccessoryAccessory : BaseWdAccessoryOccurrence, IOccUserDefinedAccessoryAccessory
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        internal OccWdUserDefinedAccessoryAccessory(string id)
            : base(id)
        {
        }

        internal OccCustomAttachedPartEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // An ID that resolves to an occurrence of another type fails the as cast and is
            // reported with the same "does not exist" message as a missing ID.
            OccCustomAttachedPartEC hpdObject = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(_ID) as OccCustomAttachedPartEC;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Found but unregistered objects count as deleted, so a stale wrapper fails here
            // instead of reading a detached object.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }
    } // End of class

    #endregion // Public types
} // End of namespace
