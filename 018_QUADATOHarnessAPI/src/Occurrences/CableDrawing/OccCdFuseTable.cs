/*
 * Exposes a fuse table occurrence of the cable drawing through the API, looking up the live
 * project-core table by its stored ID on every access instead of holding a reference to it. Both
 * accessors of the user-defined property list call HpdAccessBegin, which checks that the API is
 * initialized and that the table exists and is still registered. They then work on the returned
 * object and finish with HpdAccessEnd, which copies the object's current ID back into _ID. Any
 * exception raised inside an accessor is passed through ExceptionResolver.ResolveAllExceptions and
 * the result is rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using APICommon = QUADATO.Harness.API.Common;
using HpdOccurrenceDataModels = QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdFuseTable : OccCdBaseComponentTable, IOccFuseTable
    {
        internal OccCdFuseTable(string id) : base(id) { }

        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            
            get
            {
                // The empty list is only a placeholder: if the lookup or conversion fails, the
                // exception is rethrown, so callers never receive this empty list.
                BindingList<ApiProperties.UserDefinedProperty> list = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    // Each core property is converted into a new API wrapper holding its name and
                    // a converted value, so every read builds a fresh list separate from the core
                    // collection.
                    list = new BindingList<ApiProperties.UserDefinedProperty>
                        (hpd.Properties
                        .Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList().ToList());

                    list.RaiseListChangedEvents = true;
                    // Adding, removing or changing entries in the returned list raises
                    // ListChanged, which is routed to ChangeUserDefinedProperties.
                    list.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return list;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has both the same name and
                    // the same runtime property type. Two "Width" entries of one property type
                    // throw, while "Width" as two different property types is accepted. The check
                    // runs before the table is looked up, so a rejected list leaves the table
                    // untouched; a null list fails in ToList and goes to the resolver too.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    var properties = new Core.Props.Collections.PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    var hpdOcc = hpd;
                    // The whole collection is replaced, so any existing property that is not in
                    // value is removed.
                    hpdOcc.Properties = properties;
                    // Property grid listeners are notified only after the new collection is in
                    // place, with the table's parent organizer and the name "Properties" as
                    // arguments.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOcc?.ParentOrganizer, nameof(hpdOcc.Properties) });

                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }
        /// <summary>
        /// Returns the matching core fuse table or throws, so callers can use the result without a
        /// null check.
        /// </summary>
        internal HpdOccurrenceDataModels.Drawing.OccNFuseTable HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest dataRequest)
        {
            //we check the state of the API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            //try to find the HpD object
            HpdOccurrenceDataModels.Drawing.OccNFuseTable hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpdOccurrenceDataModels.Drawing.OccNFuseTable;

            if (hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence hpdOcc = hpdObject;
            // A table that is found but no longer registered with its parent organizer is treated
            // as deleted; static nail occurrences are exempt from this check.
            if (hpdObject != null && !hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) && !((hpdOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// end the access to the HpD associated object.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrenceDataModels.Drawing.OccNFuseTable hpdObject)
        {
            // update the ID in case it has changed
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
