/*
 * Exposes a cable-drawing segment to API callers by keeping only its ID and finding the core
 * OccCSegment again on each access. Each property body calls HpdAccessBegin, which checks the API
 * state, looks the object up by _ID and rejects a missing or deregistered one. It then reads or
 * writes that object and calls HpdAccessEnd, which copies the object's ID back into _ID.
 * User-defined properties are read into a BindingList wired to ChangeUserDefinedProperties, and
 * written as a full replacement followed by a property-grid update event.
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
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccCdSegment : BaseCdOccurrence
    {
        /// <inheritdoc />
        public override TextProperty Name
        {
            set
            {
                // Validation runs before SetName, so the name is set only once the argument has
                // passed the non-null check.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetName(value);
            }
            get => base.Name;
        }

        public IEnumerable<ICdControlPoint> EndPoints
        {
            get
            {
                OccCSegment objSegment = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Select is deferred, so each point is mapped through the factory when the caller
                // enumerates, which is after HpdAccessEnd has run. A point whose API object is not
                // an ICdControlPoint comes through as null.
                IEnumerable<ICdControlPoint> segmentEndPoints = objSegment.FirstAndLastPoint.Select(p => _occFactory.GetApiOccurrence(p) as ICdControlPoint);

                HpdAccessEnd(objSegment);

                return segmentEndPoints;
            }
        }

        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list so the variable is assigned on every path; on success it
                // is replaced by the filled list.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCSegment objSegment = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(objSegment.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName,
                            ApiObjectFactory.CreateApiProperty(p))).ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Because ChangeUserDefinedProperties is subscribed, later edits to the
                    // returned list are reported to that handler, not only whole-list assignments
                    // through the setter.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(objSegment);
                }
                catch (Exception ex)
                {
                    // Any failure, including the state and lookup checks in HpdAccessBegin, is
                    // rethrown in the form ExceptionResolver produces.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {

                    // Two entries are duplicates only when both name and runtime property type
                    // match. For example, two "Color" text properties give a count of 2 and throw,
                    // while "Color" as a text property and "Color" as another type pass. The check
                    // runs before the core object is touched, so a rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType().Equals(p.Property.GetType())) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccCSegment objSegment = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A fresh PropertyList replaces the segment's whole set, so properties missing
                    // from value are dropped rather than kept.
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    objSegment.Properties = propertyList;

                    // Raised after the assignment so the parent organizer's property grid
                    // refreshes its Properties entry with the new list.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                    {
                        objSegment.ParentOrganizer,
                        nameof(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.Properties)
                    });

                    HpdAccessEnd(objSegment);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccCdSegment(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Checks run in order: API state, then lookup by _ID, then registration. An ID that
        /// resolves to an object of another type fails the cast and is reported as nonexistent. An
        /// occurrence no longer registered with its parent organizer counts as deleted, unless it
        /// is an OccBaseNailStatic.
        /// </summary>
        internal OccCSegment HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCSegment hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCSegment;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var occSegment = hpdObject as BaseOccurrence;
            if (hpdObject != null && occSegment != null &&
                !occSegment.ParentOrganizer.IsOccRegistered(occSegment) && !(occSegment is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        internal void HpdAccessEnd(OccCSegment hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps _ID in step with the object's own ID; if the two differ, later lookups use
                // the object's value.
                _ID = hpdObject.ID;
            }
        }
    }
}
