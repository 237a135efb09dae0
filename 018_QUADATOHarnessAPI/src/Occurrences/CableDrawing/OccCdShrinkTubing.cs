/*
 * Exposes a shrink-tubing surface protection to API callers by ID, finding the core
 * OccCShrinkTubing again on each access through HpdAccessBegin and ending with HpdAccessEnd.
 * Reading user-defined properties yields a BindingList whose later changes go to
 * ChangeUserDefinedProperties. Writing them checks for duplicates, replaces the whole set and then
 * raises a property-grid update.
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
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccCdShrinkTubing : BaseCdSurfaceProtection
    {
        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list so the variable is assigned on every path; on success it
                // is replaced by the list built from the core properties.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCShrinkTubing objShrinkTubing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(objShrinkTubing.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName,
                            ApiObjectFactory.CreateApiProperty(p))).ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Subscribing here means edits made to the returned list are reported to
                    // ChangeUserDefinedProperties, not only whole-list assignments through the
                    // setter.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(objShrinkTubing);
                }
                catch (Exception ex)
                {
                    // Failures from HpdAccessBegin, such as an uninitialized API, an unknown ID or
                    // a deleted occurrence, come out in the form ExceptionResolver produces.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {

                    // Entries clash only when both name and runtime property type match. For
                    // example, two "Length" entries of the same property type give a count of 2
                    // and throw, while the same name with two different types is allowed. The
                    // check runs before the core object is fetched, so a rejected list changes
                    // nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType().Equals(p.Property.GetType())) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccCShrinkTubing objShrinkTubing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new PropertyList holds exactly the converted entries of value, so
                    // assigning it drops any existing property that value does not contain.
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    objShrinkTubing.Properties = propertyList;

                    // Raised only after the assignment succeeds, so the property grid of the
                    // parent organizer reloads Properties from the updated object.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                    {
                        objShrinkTubing.ParentOrganizer,
                        nameof(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.Properties)
                    });

                    HpdAccessEnd(objShrinkTubing);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccCdShrinkTubing(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Checks run in order: API state, then lookup by _ID, then registration. An ID that
        /// resolves to an object other than OccCShrinkTubing fails the cast and is reported as
        /// nonexistent. An object no longer registered with its parent organizer is treated as
        /// deleted, unless it is an OccBaseNailStatic.
        /// </summary>
        internal OccCShrinkTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCShrinkTubing hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCShrinkTubing;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var occShrinkTubing = hpdObject as BaseOccurrence;
            if (hpdObject != null && occShrinkTubing != null &&
                !occShrinkTubing.ParentOrganizer.IsOccRegistered(occShrinkTubing) && !(occShrinkTubing is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        internal void HpdAccessEnd(OccCShrinkTubing hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the object's current ID into _ID, so the next HpdAccessBegin looks it up
                // by that value.
                _ID = hpdObject.ID;
            }
        }
    }
}
