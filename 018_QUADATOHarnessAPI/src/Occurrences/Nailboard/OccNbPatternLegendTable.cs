/*
 * Gives API callers a handle to a pattern legend table on a nail board, holding just an ID and
 * finding the core table again on every access. Before touching the core object, HpdAccessBegin
 * checks that the API is initialized and that the ID names a live table of this type; after a
 * successful access, HpdAccessEnd stores the core object's ID in _ID. The user defined properties
 * property reads the core properties into a BindingList whose changes go to
 * ChangeUserDefinedProperties, and writes by swapping in a new core list followed by a property
 * grid update event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

using HpD = QUADATO.Harness.ProjectCore;
using HpDCore = QUADATO.Harness.Core;
using HpCommon = QUADATO.Harness.Common;
using HpDOccNail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>Pattern legend table in nail board.</summary>
    public class OccNbPatternLegendTable : OccNbCommonTable, IOccPatternLegendTable
    {
        /// <summary>User defined properties.</summary>
        /// <remarks>Implements a binding list of properties.</remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> props = new BindingList<UserDefinedProperty>();
                try
                {
                    // resolve core object to provide getters and setters
                    HpDOccNail.OccNPatternLegendTable patternLegendTable = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // get properties of object
                    props = new BindingList<UserDefinedProperty>((from p in (from p in patternLegendTable.Properties select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList() select p).ToList());
                    // The returned list is new on every read; only ListChanged events forwarded to
                    // ChangeUserDefinedProperties carry edits back to the core table.
                    props.RaiseListChangedEvents = true;
                    props.ListChanged += ChangeUserDefinedProperties;

                    // release resources (makes object valid)
                    HpdAccessEnd(patternLegendTable);
                }
                catch (Exception exception)
                {
                    // Failures from HpdAccessBegin, such as an uninitialized API or an invalid or
                    // deleted occurrence, are converted here; HpdAccessEnd is then skipped, so _ID
                    // stays unchanged.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return props;
            }
            set
            {
                // Setting replaces every property. The query flags any entry with another entry of
                // equal name and equal runtime property type; a null value makes the LINQ query
                // throw ArgumentNullException, which is converted in the catch below.
                try
                {
                    // Check if properties are unique (by name and type)
                    if (((from p in value select (from r in value where ((p.Name == r.Name) && (p.Property.GetType() == r.Property.GetType())) select r).Count() > 1).ToList()).Exists(p => p))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    // resolve core object to provide getters and setters
                    HpDOccNail.OccNPatternLegendTable patternLegendTable = HpdAccessBegin(ApiDataReaderRequest.Common);

                    HpDCore.Props.Collections.PropertyList propertyList = new HpDCore.Props.Collections.PropertyList();
                    propertyList.AddRange((from p in value select p.CreateHpDUserDefinedProperty()).ToList());
                    HpD.Occurrences.BaseOccurrence tmpObject = patternLegendTable;
                    // Assigning before invoking PropGrid_Update means handlers already read the
                    // new properties.
                    tmpObject.Properties = propertyList;
                    HpCommon.Singleton<HpDCore.Events.EventProvider>.Instance.Invoke(HpDCore.Events.NamedEvents.PropGrid_Update, null, new object[] { tmpObject?.ParentOrganizer, "Properties" });

                    // release resources (makes object valid)
                    HpdAccessEnd(patternLegendTable);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        internal OccNbPatternLegendTable(string id) : base(id)
        {
        }

        internal HpDOccNail.OccNPatternLegendTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes first, so an uninitialized API fails with
            // HpdApiNotInitializedException even when _ID is valid.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // resolve core object
            HpDOccNail.OccNPatternLegendTable patternLegendTable = HpD.SelfControler<HpD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpDOccNail.OccNPatternLegendTable;
            // A missing ID and an ID whose occurrence is not an OccNPatternLegendTable both end
            // here, because the as cast yields null.
            if (patternLegendTable is null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Tables no longer registered with their ParentOrganizer are rejected as deleted;
            // OccBaseNailStatic instances are exempt from this check.
            HpD.Occurrences.BaseOccurrence tmpObject = patternLegendTable;
            // check whether occurrence isn't deleted (it's valid)
            if (!(patternLegendTable is null) && !tmpObject.ParentOrganizer.IsOccRegistered(tmpObject) && !(tmpObject is HpDOccNail.OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return patternLegendTable;
        }

        /// <summary>
        /// Keeps _ID equal to the core object's ID, which the next HpdAccessBegin uses for its
        /// lookup.
        /// </summary>
        internal void HpdAccessEnd(HpDOccNail.OccNPatternLegendTable hpdObject)
        {
            // refresh object identifier (do not remove)
            if (!(hpdObject is null))
                _ID = hpdObject.ID;
        }
    }
}
