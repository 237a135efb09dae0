/*
 * Exposes the user-defined properties of a splice table occurrence by resolving the stored ID to
 * the core OccNSpliceTable object on each access. Every read or write is bracketed by
 * HpdAccessBegin, which checks API state, existence and registration, and HpdAccessEnd, which
 * refreshes the stored ID. The getter wraps the core properties in a new BindingList and attaches
 * ChangeUserDefinedProperties to its change events. The setter rejects duplicates, replaces the
 * core list and raises a property grid update. All failures pass through ExceptionResolver.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents an occurrence of a splice table in Cable Drawing project.
    /// </summary>
    public class OccCdSpliceTable : OccCdBaseComponentTable, IOccSpliceTable
    {
        /// <summary>
        /// Overriden <see cref="IUserDefinedProperties.UserDefinedProperties"/> for splice table since <see cref="BindingList{T}"/> needs to be overriden for a splice table.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    var props = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty carrying its name and a
                    // factory-made API property, and a new list is built on every read.
                    result = new BindingList<UserDefinedProperty>(props.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    result.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so it sees only later
                    // edits by the caller.
                    result.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(props);
                }
                catch (Exception ex)
                {
                    // This also covers validation failures thrown by HpdAccessBegin.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    // A duplicate needs both the same name and the same property type. Two entries
                    // named "Length" of one type give a count of 2 and throw, while the same name
                    // with different types is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var props = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var pList = new PropertyList();
                    // Each API entry is converted to its core form before the whole list replaces
                    // the occurrence's properties.
                    pList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    props.Properties = pList;
                    // The event carries the parent organizer and the name "Properties".
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { props?.ParentOrganizer, nameof(props.Properties) });
                    HpdAccessEnd(props);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is kept, and the core object is looked up again on every access.
        /// </summary>
        internal OccCdSpliceTable(string id) : base(id)
        {
        }

        internal OccNSpliceTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // If the ID belongs to an occurrence of another type, the cast yields null and the
            // next check reports it as invalid.
            OccNSpliceTable hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSpliceTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hostingOccurrence = hpdObject;
            // An object that still exists but is no longer registered with its organizer counts as
            // deleted.
            if (hpdObject != null && !hostingOccurrence.ParentOrganizer.IsOccRegistered(hostingOccurrence) && !(hostingOccurrence is OccBaseNailStatic))
            {   // don't check NailStatic occurence, because it is not registered in any project collection
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        internal void HpdAccessEnd(OccNSpliceTable hpdObject)
        {
            // Keep the ID up to date with the actual hpd object.
            if (hpdObject != null)
            {
                // Keeps _ID in step with the core object's current ID.
                _ID = hpdObject.ID;
            }
        }
    }
}
