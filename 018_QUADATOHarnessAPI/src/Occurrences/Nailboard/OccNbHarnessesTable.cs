/*
 * Exposes a nailboard harnesses table occurrence through the API by looking up its core
 * OccNHarnessesTable from the stored _ID on each access. HpdAccessBegin must come first: it
 * requires an initialized API, an object of the right type, and registration with the parent
 * organizer. HpdAccessEnd closes each access by copying the object's ID back into _ID. The only
 * member with its own logic is the user-defined property list. It is read into a BindingList that
 * reports changes, and written by validating names, rebuilding the core list and raising a
 * property-grid event. Exceptions are normalized by ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implementation of Occurrence Table for Harnesses table with 3D represtentation.
    /// </summary>
    public class OccNbHarnessesTable : OccNbCommonTable,
        I2DFreeDrawing

    {
        #region Implementation of IUserDefinedProperties

        /// <summary>
        /// <see cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Stays empty only until the try assigns it. Any failure is rethrown, so the empty
                // list is never handed out.
                BindingList<UserDefinedProperty> retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNHarnessesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a fresh UserDefinedProperty holding its name and
                    // an API property created by ApiObjectFactory.
                    retVal = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    retVal.RaiseListChangedEvents = true;
                    // Changes that callers make to the returned list are reported to
                    // ChangeUserDefinedProperties.
                    retVal.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Two entries clash only when both the name and the property's runtime type
                    // match: "Width" as TextProperty twice throws, while "Width" as TextProperty
                    // plus "Width" as BooleanProperty is accepted. This check runs before any core
                    // access.
                    if(value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNHarnessesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The new list contains only what value held, so an empty value leaves no
                    // user-defined properties on the table.
                    hpdObject.Properties = propertyList;
                    // Raised after the assignment so the property grid of the parent organizer
                    // refreshes "Properties".
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Constructors

        internal OccNbHarnessesTable(string id) : base(id)
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Fails with HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, in that order of checks. Because the cast uses as, an ID
        /// found under a different occurrence type is reported as nonexistent.
        /// </summary>
        internal OccNHarnessesTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccNHarnessesTable hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNHarnessesTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var currentOccurrence = hpdObject;
            {
                // Being unregistered from the parent organizer counts as deletion, except for
                // OccBaseNailStatic objects.
                if (currentOccurrence != null && currentOccurrence.ParentOrganizer.IsOccRegistered(currentOccurrence) == false && !(currentOccurrence is OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
            }

            return hpdObject;
        }

        /// <summary>
        /// Keeps _ID in step with the core object's ID. A null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccNHarnessesTable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
