/*
 * Wraps a capacitor table occurrence for API callers, keeping only its ID and finding the
 * OccNCapacitorTable core object again on each access to UserDefinedProperties. Reads turn the
 * core property list into a bound list whose later edits go to ChangeUserDefinedProperties. Writes
 * reject duplicates, replace the stored list and raise PropGrid_Update. Every access is bracketed
 * by HpdAccessBegin and HpdAccessEnd, and errors are converted by ExceptionResolver.
 */
using System;
using System.Linq;
using System.ComponentModel;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdCapacitorTable : OccCdBaseComponentTable, IOccCapacitorTable
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> udps = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNCapacitorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A fresh list is built per read, each entry pairing the core PropertyName
                    // with a wrapper from ApiObjectFactory.
                    udps = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    udps.RaiseListChangedEvents = true;
                    // Subscribing after construction means the initial items raise no change
                    // events; only the caller's later edits are forwarded.
                    udps.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return udps;
            }
            set
            {
                try
                {
                    // Fails when any two entries have equal Name and the same Property runtime
                    // type; equal names with different property types are accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    OccNCapacitorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    // Assigning here overwrites the whole stored list, so the new list must hold
                    // every property that should remain.
                    hpdObject.Properties = propertyList;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        internal OccCdCapacitorTable(string id) : base(id) { }
        /// <summary>
        /// Throws instead of returning null: HpdApiNotInitializedException for an uninitialized
        /// API, ObjectInvalidException for an unknown ID or a non-OccNCapacitorTable object, and
        /// OccurrenceDeletedException for an occurrence its organizer no longer registers, unless
        /// it is an OccBaseNailStatic.
        /// </summary>
        internal OccNCapacitorTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            OccNCapacitorTable hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNCapacitorTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
            OccBaseNailStatic occNailStatic = occurrence as OccBaseNailStatic;
            if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && (occNailStatic == null))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Keeps _ID in step with the core object after a successful access so that the next lookup
        /// uses its current ID.
        /// </summary>
        internal void HpdAccessEnd(OccNCapacitorTable hpdObject)
        {
            if (hpdObject != null)
            {
                //reset ID, if ID changes
                _ID = hpdObject.ID;
            }
        }
    }
}
