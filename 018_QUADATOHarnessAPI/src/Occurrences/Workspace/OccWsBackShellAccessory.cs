/*
 * Wraps a back-shell accessory occurrence that is held by its string ID and whose core object is
 * an OccBackShellEC. Apart from construction, it offers user-defined properties, delegated to a
 * shared extension helper, and the HpdAccessBegin/HpdAccessEnd pair. HpdAccessBegin validates the
 * API state and resolves _ID to a registered core object. HpdAccessEnd copies that object's ID
 * back into _ID after an access.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an <see cref="OccWsBackShellAccessory"/> occurrence.
    /// </summary>
    public class OccWsBackShellAccessory : BaseWsAccessoryOccurrence, IOccBackShellAccessory
    {

        /// <inheritdoc />
        public override IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        //Constructor of this group
        internal OccWsBackShellAccessory(string id)
               : base(id)
        {
        }

        internal OccBackShellEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This check runs first, so nothing is looked up while the API is not in the
            // initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The 'as' cast yields null both for a missing ID and for an ID of another occurrence
            // type, and both cases end in ObjectInvalidException.
            OccBackShellEC hpdObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccBackShellEC;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Objects that are found but unregistered are reported as deleted from the document.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        /// <summary>
        /// Do some default procedures after every access procedure of the HPD object.
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(OccBackShellEC hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
