/*
 * Exposes a cable-drawing splice point through the API by looking up the core OccCSplicePoint
 * occurrence by its stored ID on every access rather than keeping a reference to it. Each accessor
 * calls HpdAccessBegin to check that the API is initialized and to resolve and validate the
 * occurrence, then reads or writes it, and then calls HpdAccessEnd to copy the object's ID back
 * into _ID. Any exception raised along the way is passed to
 * ExceptionResolver.ResolveAllExceptions, and what that returns is thrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Primitives;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PropertyList = QUADATO.Harness.Core.Props.Collections.PropertyList;
using Property = QUADATO.Harness.Core.Props.Property;
using HPD_Splice = QUADATO.Harness.Core.LibEntities.Entities.Splice;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Class represents a splice point in the 2D cable drawing.
    /// </summary>
    public class OccCdSplice : BaseCdSpecialComponent, I2DSplice
    {
        //Constructors
        internal OccCdSplice(String id) : base(id)
        {
        }
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list, but it is replaced inside the try, so a failure never
                // returns this empty instance.
                var value = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each call builds a new list, one UserDefinedProperty per core property,
                    // named by PropertyName. An occurrence with no properties yields an empty
                    // list.
                    value = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p =>
                            new UserDefinedProperty(p.PropertyName,
                                ApiObjectFactory.CreateApiProperty(p))).ToList());
                    value.RaiseListChangedEvents = true;
                    // Edits made to the returned list are reported to ChangeUserDefinedProperties,
                    // so changing the list, not only assigning it, reaches the handler.
                    value.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only if they share both the name and the
                    // runtime type of Property. For example, two "Length" entries of the same
                    // property type give a count of 2 and throw, while the same name with
                    // different types passes. A null value fails at ToList and goes to the catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the whole core property list, so any property left out of value is
                    // dropped.
                    hpdObject.Properties = propertyList;
                    // Raises the PropGrid_Update event for the parent organizer with "Properties"
                    // after the list has been replaced.
                    Core.Events.EventProvider.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        // --------------- API helper methods -----------------------
        internal OccCSplicePoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The cast yields null if the ID belongs to an occurrence of another type, and that
            // case is reported as not existing.
            var occCdSplice = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCSplicePoint;
            if (occCdSplice == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }
            // An occurrence that still exists but is no longer registered with its parent
            // organizer is treated as deleted. OccBaseNailStatic instances are exempt from this
            // check.
            if (occCdSplice != null && !occCdSplice.ParentOrganizer.IsOccRegistered(occCdSplice) && !(occCdSplice is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }
            return occCdSplice;
        }

        internal void HpdAccessEnd(OccCSplicePoint hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes _ID from the live object after each access.
                _ID = hpdObject.ID;
            }
        }
        /// <summary>
        /// Gets spice type.
        /// </summary>
        public ApiSpliceType SpliceType
        {
            get
            {
                ApiSpliceType value;
                try
                {
                    ProjectCore.Occurrences.BaseOccurrence hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the numeric value held by the library entity's SpliceType, converts it
                    // to int and casts it to ApiSpliceType. A library entity that is not a Splice
                    // gives null here, and the resulting exception is caught below.
                    value = (ApiSpliceType)(int)(hpdObject.GetLibEntity() as HPD_Splice).SpliceType.ValueHolder.NumVal;
                    // The object is typed as BaseOccurrence, so the base class's HpdAccessEnd is
                    // called.
                    base.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return value;
            }
        }
    }
}
