/*
 * Wraps a leading path occurrence on the nail board for API callers, keeping only its ID and
 * resolving the core object on every access. Each getter and setter calls HpdAccessBegin, which
 * checks the API state, that the ID resolves to a leading path and that it is registered. It then
 * reads or writes the core object and calls HpdAccessEnd to refresh the stored ID. User defined
 * properties are copied into a bound list whose edits are forwarded back, and a write replaces the
 * whole list after a duplicate check. Length and outside diameter are read-only wrappers, and all
 * failures pass through the exception resolver.
 */
using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Leading path in nailboard. Child of a feature.
    /// </summary>
    public class OccNbLeadingPath : BaseNbOccurrence
    {
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="DuplicateUserDefinedPropertyException">the property collection has got duplicated properties which is not permitted at all</exception>
        /// <exception cref="HpdApiNotInitializedException">when the API is not loaded</exception>
        /// <exception cref="ObjectInvalidException">when the object with 'the ID' no longer exists in QUADATO</exception>
        /// <exception cref="OccurrenceDeletedException">when the occurrence is deleted from the document</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Initialized empty so the variable is assigned before the try; on success it
                // holds one entry per core property, in the core order.
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList()
                        );
                    result.RaiseListChangedEvents = true;
                    // Hooking ListChanged makes additions, removals and item changes on the
                    // returned list call ChangeUserDefinedProperties.
                    result.ListChanged += ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // Compares every entry with every other on name and runtime type of Property,
                    // so the work grows with the square of the list size. For three entries named
                    // A, B and A whose properties share a class, the count for A is 2 and the set
                    // is rejected before the core object is touched.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Assigning a fresh PropertyList replaces all previous user defined properties
                    // of the path.
                    hpdObject.Properties = properties;

                    // raise appropriate event
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, nameof(hpdObject.Properties));
                    // The update event has been raised after the assignment, carrying the
                    // organizer and the property name Properties.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the length of the occurrence.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core Length_VH value in a new LengthProperty on each read; the
                    // property has no setter.
                    result = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the outer diameter.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same pattern as Length, reading OutsideDiameter_VH.
                    result = new LengthProperty(hpdObject.OutsideDiameter_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        #region Internal-visible Constructor

        internal OccNbLeadingPath(string id) : base(id)
        {
            
        }

        #endregion
        
        #region helper methods

        internal OccNLeadingPath HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // A null result covers both an unknown ID and an ID belonging to a different kind of
            // occurrence, and both raise ObjectInvalidException.
            OccNLeadingPath instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLeadingPath;
            if (instance is null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.", null);

            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = instance;
            // Registration in the parent organizer is required unless the occurrence is an
            // OccBaseNailStatic; an unregistered one raises OccurrenceDeletedException.
            if (!(instance is null) && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) &&
                !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.", null);
            }

            return instance;
        }

        internal void HpdAccessEnd(OccNLeadingPath hpdObject)
        {
            if (!(hpdObject is null))
            {
                // Copies the core object's current ID back so later accesses look it up by that
                // value; a null object leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
