/*
 * Wraps a nailboard BOM table occurrence for the API. It keeps only the string _ID and looks up
 * the core OccNBOMTable again on every access. Each member first calls HpdAccessBegin, which
 * checks the API state, resolves the object and refuses it if it is missing or deregistered. The
 * member then reads or writes the object and calls HpdAccessEnd, which copies the object's ID back
 * into _ID. User-defined properties go out as a BindingList that reports edits and are stored by
 * replacing the core property list. Every failure is passed through ExceptionResolver before it is
 * rethrown.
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
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implementation of Occurrence Table for BOM table with 3D represtentation.
    /// </summary>
    public class OccNbBOMTable : OccNbCommonTable,
        IOccBomTable, I2DFreeDrawing

    {
        #region Implementation of IUserDefinedProperties

        /// <summary>
        /// <see cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts empty and is replaced inside the try. If resolving the core object fails,
                // the exception is rethrown, so this empty list is never returned.
                BindingList<UserDefinedProperty> retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNBOMTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a new wrapper for each core property, holding its name and an API
                    // property made by ApiObjectFactory. Callers therefore receive a new list of
                    // wrappers, not the core collection.
                    retVal = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    retVal.RaiseListChangedEvents = true;
                    // Subscribing here sends later adds, removes and item changes on the returned
                    // list to ChangeUserDefinedProperties.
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
                    // Rejects the whole list before the core object is touched if two entries
                    // share both a name and a property runtime type. Two "Color" TextProperty
                    // entries fail, while a "Color" TextProperty and a "Color" BooleanProperty
                    // pass. A null list fails in ToList and is rethrown through ExceptionResolver.
                    if(value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNBOMTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the core list wholesale, so a property that is absent from value is
                    // not carried over.
                    hpdObject.Properties = propertyList;
                    // Tells the parent organizer's property grid that "Properties" changed once
                    // the new list is in place.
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

        internal OccNbBOMTable(string id) : base(id)
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Every member calls this first. The as-cast makes an ID that belongs to a different
        /// occurrence type fail the same way as an unknown ID, with ObjectInvalidException.
        /// </summary>
        internal OccNBOMTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccNBOMTable hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBOMTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var currentOccurrence = hpdObject;
            {
                // An object that still exists but is no longer registered with its parent
                // organizer is treated as deleted. An OccBaseNailStatic skips this check.
                if (currentOccurrence != null && currentOccurrence.ParentOrganizer.IsOccRegistered(currentOccurrence) == false && !(currentOccurrence is OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
            }

            return hpdObject;
        }

        /// <summary>
        /// Runs only after a successful access. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNBOMTable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
