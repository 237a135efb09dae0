/*
 * Wraps a loom occurrence from the project core behind the API and exposes its user-defined
 * properties. Each accessor first calls HpdAccessBegin, which checks the API state, finds the core
 * object by the stored _ID and rejects deleted occurrences. It then calls HpdAccessEnd, which
 * copies the object's ID back into _ID. Any exception from these steps is passed through
 * ExceptionResolver before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a nail board loom
    /// </summary>
    public class OccNbLoom : BaseNbSurfaceProtection
    {
        /// <summary>
        /// Gets or sets the user-defined properties associated with the occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var propertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLoom occNLoom = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a name paired with an API property wrapper. The
                    // list is built fresh on every get, so edits made to it reach the loom only
                    // through the ListChanged handler attached below.
                    propertyList = new BindingList<UserDefinedProperty>(occNLoom.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList()
                        .ToList());
                    // With list-change events on, adding, removing or replacing an item fires
                    // ListChanged, which ChangeUserDefinedProperties then receives.
                    propertyList.RaiseListChangedEvents = true;
                    propertyList.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occNLoom);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return propertyList;
            }
            set
            {
                try
                {
                    // Two entries clash only when both name and property type match. For example,
                    // "Length" as a length property and "Length" as a string property pass, but
                    // two "Length" length properties throw.
                    if (value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    OccNLoom occNLoom =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The loom's whole property list is replaced, not merged, so any existing
                    // property missing from value is dropped.
                    var newPropList = new PropertyList();
                    newPropList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    occNLoom.Properties = newPropList;

                    // Fire Event that properties of the document has been changed.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] { occNLoom?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(occNLoom);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// No core object is held here; every accessor looks it up again from _ID.
        /// </summary>
        internal OccNbLoom(string id) : base(id)
        {

        }

        /// <summary>
        /// Checks run in order: API state, then lookup by _ID, then registration. The dataRequest
        /// argument is not read.
        /// </summary>
        internal OccNLoom HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Validation of API State
            HpdApi instance = HpdApi.GetInstance();
            if (instance.Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Validate occurrence ID
            OccNLoom occNLoom = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLoom;
            if (occNLoom == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // Check if Occurrence is active and registered with ParentOrganizer.
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence obj = occNLoom;
            // An occurrence that its organizer no longer registers counts as deleted, except an
            // OccBaseNailStatic, which passes unregistered.
            if (occNLoom != null &&
                !obj.ParentOrganizer.IsOccRegistered(obj) && !(
                    obj is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return occNLoom;
        }

        /// <summary>
        /// Later HpdAccessBegin calls look the object up by the ID it carries now. A null argument
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNLoom hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
