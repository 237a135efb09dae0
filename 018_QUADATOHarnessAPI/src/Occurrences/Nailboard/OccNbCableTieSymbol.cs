/*
 * Wraps a core nailboard tie-symbol occurrence, found by ID, and exposes its owning cable tie and
 * its user-defined properties. Each accessor first calls HpdAccessBegin, which checks the API
 * state and resolves _ID to a live core object. It then works on that object and calls
 * HpdAccessEnd to copy the object's ID back into _ID. Any exception raised along the way is passed
 * through ExceptionResolver.ResolveAllExceptions, and the result is thrown instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using System.Collections;
using HPD_ = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbCableTieSymbol : BaseNbPartSymbol
    {
        /// <summary>
        /// Takes the first parent that is an OccNbCableTie, or null when no parent has that type.
        /// </summary>
        public override BaseNbOccurrence Part => Parents.OfType<OccNbCableTie>().FirstOrDefault();

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> output = new BindingList<UserDefinedProperty>();

                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a fresh snapshot: each core property becomes a UserDefinedProperty
                    // with the same name and an API wrapper made by ApiObjectFactory, so the
                    // returned list is a new list, not the core collection.
                    output = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Raise list changed on every edit of the list (not just when the list is completelly replaced)
                    output.RaiseListChangedEvents = true;
                    // Edits the caller makes on the returned list (adding, removing or replacing
                    // entries) reach ChangeUserDefinedProperties through this handler.
                    output.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return output;
            }
            set
            {
                try
                {
                    // Test for duplicities
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // Two entries clash only when both the name and the runtime property type
                        // match. For example, two entries named Width holding the same property
                        // type give a count of 2 and land here, while Width as a length and Width
                        // as another type both pass. A null value fails earlier, inside ToList.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The core object is looked up only after validation, so a rejected list never
                    // reaches it.
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var pL = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    pL.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The core property list is assigned as a whole, built from every entry of
                    // value in its order.
                    hpdOccurrence.Properties = pL;
                    // Invoke callback for selection set changed neccessary for FF protocol to know about user defined property change
                    Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        internal OccNbCableTieSymbol(string id) : base(id) { }

        internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Fails fast when the API singleton is not initialized, before any lookup by _ID.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol hpdOccurrence = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as
                QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol;

            // A null here means either no instance came back for _ID or the found occurrence is
            // not an OccNTieSymbol; both cases are reported as a missing occurrence.
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted; static nail occurrences are exempt from this check.
            if (hpdOccurrence != null && !hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence) && !(hpdOccurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }

        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNTieSymbol hpdObject)
        {
            // Copying the ID back keeps _ID in step with the core object, so the next
            // HpdAccessBegin looks up the same occurrence under its current ID.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
