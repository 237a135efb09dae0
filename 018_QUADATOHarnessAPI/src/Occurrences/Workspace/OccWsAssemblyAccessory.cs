/*
 * Wraps an assembly accessory occurrence that the API holds only by its string ID, and reads its
 * data from the project core on demand. The BreakUpInBillOfMaterials getter shows the access
 * pattern. HpdAccessBegin resolves _ID to a live OccAssemblyEC, the value is read and wrapped, and
 * HpdAccessEnd copies the object's ID back into _ID. Any exception on that path is passed through
 * ExceptionResolver, and the resolved exception is thrown instead. User-defined properties are
 * handed to a shared extension helper with this wrapper as the argument.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an <see cref="OccWsAssemblyAccessory"/> occurrence.
    /// </summary>
    public class OccWsAssemblyAccessory : BaseWsAccessoryOccurrence, IOccAssemblyAccessory
    {

        /// <inheritdoc />
        public override IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        /// <inheritdoc/>
        public BooleanProperty BreakUpInBillOfMaterials
        {
            get
            {
                try
                {
                    OccAssemblyEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The explicit bool cast throws if ExpandPartNr holds no boolean value, and
                    // that exception is caught and resolved below like any other.
                    BooleanProperty result = new BooleanProperty((bool)hpdOccurrence.ExpandPartNr);
                    // This line is reached only when the read succeeds, so a failing read leaves
                    // _ID untouched.
                    HpdAccessEnd(hpdOccurrence);
                    return result;
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        //Constructor of this group
        internal OccWsAssemblyAccessory(string id)
               : base(id)
        {
        }

        /// <summary>
        /// The checks run in a fixed order: first the API state, then a lookup by _ID with an 'as'
        /// cast, then registration with the parent organizer. Because of the 'as' cast, an ID that
        /// belongs to an occurrence of another type also ends in ObjectInvalidException.
        /// </summary>
        internal OccAssemblyEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccAssemblyEC hpdObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccAssemblyEC;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object that is found but no longer registered with its parent organizer is
            // reported as deleted rather than as missing.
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
        internal void HpdAccessEnd(OccAssemblyEC hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
