/*
 * Gives API callers a handle to a nail board housing that stores only an ID and resolves the core
 * housing object on each access. Each property access calls HpdAccessBegin to validate and fetch
 * the core object, works on it, then calls HpdAccessEnd to copy the core ID back into _ID. User
 * defined properties are read as a new BindingList wired to ChangeUserDefinedProperties and
 * written by replacing the core property list and raising a property grid update. Failures leave
 * through ExceptionResolver.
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
    /// <summary>Nail board housing occurrence.</summary>
    /// <remarks>Housing is part placed in nail board.</remarks>
    public class OccNbHousing : OccNbPart, IOcc2DHousing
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
                    HpDOccNail.OccNHousing housing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // get properties of object
                    props = new BindingList<UserDefinedProperty>((from p in (from p in housing.Properties select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList() select p).ToList());
                    // Each read builds a new list from the core properties, so edits to the
                    // returned list reach the core object only through the ListChanged handler
                    // attached next.
                    props.RaiseListChangedEvents = true;
                    props.ListChanged += ChangeUserDefinedProperties;

                    // release resources (makes object valid)
                    HpdAccessEnd(housing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return props;
            }
            set
            {
                // The list is replaced as a whole, not merged. Each entry is counted against
                // entries with the same name and the same runtime property type; since an entry
                // matches itself, a count above one means a duplicate. Example: two "Length"
                // entries of one property type throw, but "Length" with two different types
                // passes. An empty list passes and clears all properties.
                try
                {
                    // Check if properties are unique (by name and type)
                    if (((from p in value select (from r in value where ((p.Name == r.Name) && (p.Property.GetType() == r.Property.GetType())) select r).Count() > 1).ToList()).Exists(p => p))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    // resolve core object to provide getters and setters
                    HpDOccNail.OccNHousing housing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    HpDCore.Props.Collections.PropertyList propertyList = new HpDCore.Props.Collections.PropertyList();
                    propertyList.AddRange((from p in value select p.CreateHpDUserDefinedProperty()).ToList());
                    HpD.Occurrences.BaseOccurrence tmpObject = housing;
                    // The new list is assigned before PropGrid_Update is raised, so its handlers,
                    // given the parent organizer and "Properties", see the replaced values.
                    tmpObject.Properties = propertyList;
                    HpCommon.Singleton<HpDCore.Events.EventProvider>.Instance.Invoke(HpDCore.Events.NamedEvents.PropGrid_Update, null, new object[] { tmpObject?.ParentOrganizer, "Properties" });

                    // release resources (makes object valid)
                    HpdAccessEnd(housing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        internal OccNbHousing(string id) : base(id)
        {
        }

        internal HpDOccNail.OccNHousing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // resolve core object
            HpDOccNail.OccNHousing housing = HpD.SelfControler<HpD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpDOccNail.OccNHousing;
            // The lookup uses an as cast, so an ID that resolves to an occurrence of another type
            // is reported as not existing, like an unknown ID.
            if (housing is null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An occurrence that its ParentOrganizer no longer registers counts as deleted, unless
            // it is an OccBaseNailStatic, which passes unregistered.
            HpD.Occurrences.BaseOccurrence tmpObject = housing;
            // check whether occurrence isn't deleted (it's valid)
            if (!(housing is null) && !tmpObject.ParentOrganizer.IsOccRegistered(tmpObject) && !(tmpObject is HpDOccNail.OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return housing;
        }

        /// <summary>
        /// Later HpdAccessBegin calls look the core object up by _ID, so copying the ID here keeps
        /// this handle tied to the object's current ID.
        /// </summary>
        internal void HpdAccessEnd(HpDOccNail.OccNHousing hpdObject)
        {
            // refresh object identifier (do not remove)
            if (!(hpdObject is null))
                _ID = hpdObject.ID;
        }
    }
}
