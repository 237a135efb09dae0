/*
 * Gives access to the user-defined properties of a back-shell occurrence in a cable drawing,
 * looking up its occurrence object by the stored ID on every read and write. Each accessor calls
 * HpdAccessBegin, which checks the API state, finds the object and rejects it if it is no longer
 * registered. It then works on the object and ends with HpdAccessEnd, which copies the object's ID
 * back into _ID. Reading wraps the properties in a BindingList whose edits go to
 * ChangeUserDefinedProperties. Writing replaces the whole list and raises a property-grid update,
 * and every exception is passed through ExceptionResolver and rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdBackShell : OccCdPart, IOcc2DBackShell
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNBackShell hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty that pairs its
                    // PropertyName with an API-side wrapper built by ApiObjectFactory. A new list
                    // is built on every read.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Because this handler is attached, adding, removing or changing items in the
                    // returned list is reported to ChangeUserDefinedProperties, not only assigning
                    // a list through the setter.
                    userDefinedProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // check for uniqueness of names and types
                    if ((value.ToList().Exists(p => value.Count(r => (r.Name == p.Name && r.Property.GetType() == p.Property.GetType())) > 1)))
                    {
                        // A duplicate is a repeated name with the same runtime property type. Two
                        // entries named "A" of the same type throw; one "A" of one type and one
                        // "A" of another pass.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNBackShell hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole list is replaced, so any stored property missing from value is
                    // dropped.
                    hpdOcc.Properties = properties;
                    //Notify event ObjectProperties for UserDefinedProperties
                    var notificationoc = hpdOcc?.ParentOrganizer;
                    // The grid update is raised before HpdAccessEnd and names "Properties" as the
                    // changed member of the parent organizer.
                    Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, notificationoc, "Properties");
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #region Constructor

        internal OccCdBackShell(string id) : base(id)
        {
        }
        #endregion

        #region Require Access
        internal OccNBackShell HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as-cast yields null when the ID belongs to an occurrence of another type, so
            // that case also ends in ObjectInvalidException.
            OccNBackShell hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBackShell;
            if (null == hpdObject)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = hpdObject;
            // An occurrence that its parent organizer no longer registers is treated as deleted,
            // except for OccBaseNailStatic instances, which pass this check.
            if (null != hpdObject && !occ.ParentOrganizer.IsOccRegistered(occ) && (occ as OccBaseNailStatic == null))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNBackShell hpdObject)
        {
            // HpdAccessEnd only runs when the preceding steps succeed, so after an exception _ID
            // keeps its old value.
            if (null != hpdObject)
            { _ID = hpdObject.ID; }
        }
        #endregion
    }
}
