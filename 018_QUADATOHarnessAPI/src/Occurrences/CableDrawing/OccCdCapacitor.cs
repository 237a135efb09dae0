/*
 * Exposes a capacitor placed in a cable drawing by holding only its ID and resolving the core
 * object on every access. Each member follows the same sequence. HpdAccessBegin checks the API
 * state and finds the object, then the member reads or writes it, and HpdAccessEnd copies the core
 * ID back into _ID. Any exception is passed through ExceptionResolver.ResolveAllExceptions before
 * leaving. In this class only the user-defined properties can be written; maximum voltage and
 * capacity are read-only.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Interfaces;
using HpdApi = QUADATO.Harness.API.HpdApi;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdCapacitor : BaseCdSpecialComponent 
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var udProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps each core property as a UserDefinedProperty named by its PropertyName,
                    // with the API value built by ApiObjectFactory. Every read produces a new
                    // list.
                    udProperties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))
                        ).ToList());

                    udProperties.RaiseListChangedEvents = true;
                    // Edits made to the returned list are handed to ChangeUserDefinedProperties,
                    // since the list is a fresh copy with no other link to the core object.
                    udProperties.ListChanged += ChangeUserDefinedProperties;

                    // Reached only when reading succeeds, so _ID stays unchanged if the lookup or
                    // conversion throws.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return udProperties;
            }
            set
            {
                try
                {
                    // Rejects the whole list when two entries share both name and property type.
                    // For example, two TextProperty entries named Color give a count of 2 and
                    // throw, while a TextProperty and a DecimalProperty both named Color pass. The
                    // check runs before the core object is touched.
                    if (value.ToList().Exists(p =>
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    var baseOccurence = hpdObject as ProjectCore.Occurrences.BaseOccurrence;
                    // Replaces the full property list rather than merging, so entries missing from
                    // value are dropped from the occurrence.
                    baseOccurence.Properties = propList;
                    // Raises PropGrid_Update with the parent organizer and the name Properties
                    // after the core list has been replaced.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurence?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maximum voltage.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public VoltageProperty MaximalVoltage
        {
            get
            {
                VoltageProperty retVal;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new VoltageProperty from the core MaxVoltage value on each read;
                    // Capacity below follows the same pattern.
                    retVal = new VoltageProperty(hpdObject.MaxVoltage);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Capacity of the capacitor
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public CapacitanceProperty Capacity
        {
            get
            {
                CapacitanceProperty res;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    res = new CapacitanceProperty(hpdObject.Capacity);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return res;
            }
        }

        internal OccCdCapacitor(string id) : base(id)
        { }
        
        /// <summary>
        /// Resolves _ID to the core capacitor and throws in a fixed order. It throws
        /// HpdApiNotInitializedException when the API is not initialized, and
        /// ObjectInvalidException when no matching OccCCapacitor exists. It throws
        /// OccurrenceDeletedException when the object is no longer registered with its parent
        /// organizer.
        /// </summary>
        internal ProjectCore.Occurrences.CableDrawing.OccCCapacitor HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null for an occurrence of another type, so a mismatched ID is
            // reported the same way as a missing one.
            var occ = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.CableDrawing.OccCCapacitor;

            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var baseOccurrence = occ as ProjectCore.Occurrences.BaseOccurrence;
            // Static nailboard nail occurrences are exempt from the registration check and are
            // returned even when unregistered.
            if (baseOccurrence != null && (!baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence)
                && !(baseOccurrence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            
            return occ;
        }

        internal void HpdAccessEnd(ProjectCore.Occurrences.CableDrawing.OccCCapacitor hpdObject)
        {
            if (hpdObject != null)
            {
                // Null-safe; copies the core object's current ID into _ID so later calls look the
                // object up under that ID.
                _ID = hpdObject.ID;
            }
        }
    }
}
