/*
 * Wraps one shrink tubing occurrence from the project model and reaches it only through the stored
 * ID. Every access first calls HpdAccessBegin, which checks the API state, looks up the model
 * object by ID and rejects an occurrence that has been deleted. The value is then read or written,
 * and HpdAccessEnd copies the model's ID back to _ID. User defined properties are copied out into
 * a BindingList, and edits to that list are reported to ChangeUserDefinedProperties. Assigning a
 * list replaces the model's whole property collection and raises a property grid update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents shrink tubing.
    /// </summary>
    public class OccNbShrinkTubing : BaseNbSurfaceProtection
    {
        /// <summary>
        /// Gets or sets User Defined Properties
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNShrinkTubing hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each model property is wrapped in a new UserDefinedProperty whose value
                    // comes from ApiObjectFactory, so the returned list is a fresh copy on every
                    // read.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so building the list
                    // raises no ListChanged events and only the caller's later edits do.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Failures from any step, including the state and deletion checks in
                    // HpdAccessBegin, pass through ExceptionResolver before they reach the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only when both name and property type match.
                    // For example, two "Color" entries of the same type throw, but the same name
                    // with two different types passes. The check runs before the model is touched,
                    // so a rejected list leaves the existing properties unchanged.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    OccNShrinkTubing hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The model's collection is replaced as a whole, so any property missing from
                    // value is dropped.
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

        internal OccNbShrinkTubing(string id) : base(id)
        {
        }

        internal OccNShrinkTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            var hpdObject = OccNShrinkTubing.FindInstance(_ID) as OccNShrinkTubing;
            if (hpdObject == null) throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            var basedObject = hpdObject as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
            // An object that is no longer registered with its parent organizer counts as deleted,
            // unless it is an OccBaseNailStatic.
            if (hpdObject != null && !basedObject.ParentOrganizer.IsOccRegistered(basedObject) && !(basedObject is OccBaseNailStatic)) throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNShrinkTubing hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes the stored ID from the model object, so later lookups use the ID the
                // model now reports.
                _ID = hpdObject.ID;
            }
        }
    }
}
