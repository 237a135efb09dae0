/*
 * Wraps a core wire terminal occurrence, found by its string ID, in an API object whose name and
 * user-defined property table can be read and written. Every accessor first calls HpdAccessBegin,
 * which checks that the API is initialized, looks up the core object by ID and rejects it if it is
 * missing or no longer registered with its organizer. The accessor then reads or changes the core
 * object and calls HpdAccessEnd, which copies the core object's ID back. Any exception is passed
 * through ExceptionResolver before being rethrown.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using hProps = QUADATO.Harness.Core.Props;
using hEvents = QUADATO.Harness.Core.Events;
using hOccs = QUADATO.Harness.ProjectCore.Occurrences;
using System;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// This class represents wire terminal in a logic diagram - traditional hD.
    /// </summary>
    public class OccCdWireTerminalNonGraph : BaseCdOccurrence
    {
        /// <summary>
        /// Name of the terminal.
        /// </summary>
        public override API.ApiProperties.TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        /// Gets or sets user defined property table
        /// </summary>
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var ret = new System.ComponentModel.BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A fresh BindingList is built from the core properties on every read, and
                    // ChangeUserDefinedProperties is subscribed so that edits to the returned list
                    // reach that handler.
                    ret = new System.ComponentModel.BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    ret.RaiseListChangedEvents = true;
                    ret.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Entries count as duplicates only when both the name and the runtime property
                    // type match. For example, two entries named "A", one text and one boolean,
                    // are accepted. The check runs before the core object is touched, so a
                    // rejected set changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var list = new hProps.Collections.PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole table is replaced, not merged, so any existing property missing
                    // from the value is dropped.
                    hpdObject.Properties = list;
                    // The property grid update is raised only after the new list is assigned.
                    Singleton<hEvents.EventProvider>.Instance.Invoke(hEvents.NamedEvents.PropGrid_Update, null,
                        hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        internal OccCdWireTerminalNonGraph(string id) : base(id)
        {
        }

        internal hOccs.CableDrawing.OccCWireTerminal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException();

            // A core object of another type also casts to null here, so it is reported as not
            // existing.
            var o = QUADATO.Harness.ProjectCore.SelfControler<hOccs.BaseOccurrence>.FindInstance(_ID) as hOccs.CableDrawing.OccCWireTerminal;

            if (o == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Check if occ is deleted (not in ObjectOrganizer)
            var bocc = o as hOccs.BaseOccurrence;
            if (o != null && !bocc.ParentOrganizer.IsOccRegistered(bocc) && !(bocc is hOccs.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return o;
        }
        internal void HpdAccessEnd(hOccs.CableDrawing.OccCWireTerminal hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshing _ID from the core object makes later lookups use the object's current
                // ID.
                _ID = hpdObject.ID;
            }
        }
    }
}
