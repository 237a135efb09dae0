/*
 * Exposes a light table occurrence of the cable drawing through the API, resolving the live
 * project-core table from _ID whenever its user-defined property list is read or written.
 * HpdAccessBegin makes sure the API is initialized, that the ID resolves to a light table, and
 * that the table is still registered with its organizer. After the work is done, HpdAccessEnd
 * copies the table's current ID back into _ID. Exceptions from either accessor are sent through
 * ExceptionResolver.ResolveAllExceptions before being rethrown.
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
    public class OccCdLightTable : OccCdBaseComponentTable, IOccLightTable
    {
        internal OccCdLightTable(string id) : base(id) { }
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            
            get
            {
                // Only a placeholder: on failure the exception is rethrown, so this empty list is
                // never returned.
                BindingList<ApiProperties.UserDefinedProperty> list = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    // Builds a fresh list on each read by wrapping every core property as a name
                    // paired with a converted API value.
                    list = new BindingList<ApiProperties.UserDefinedProperty>
                        (hpd.Properties
                        .Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList().ToList());

                    list.RaiseListChangedEvents = true;
                    // Edits to the returned list raise ListChanged, which is routed to
                    // ChangeUserDefinedProperties.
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
                    // Two entries clash only when both the name and the runtime property type
                    // match. For example, "Label" given twice with one property type throws, but
                    // "Label" with two different types is allowed. Validation happens before the
                    // lookup, so a rejected list changes nothing, and a null list fails in ToList
                    // and is resolved like other errors.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    var properties = new Core.Props.Collections.PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    var hpdOcc = hpd;
                    // Assigning a new collection replaces everything, dropping any previous
                    // property absent from value.
                    hpdOcc.Properties = properties;
                    // Property grid listeners are told about the change only after the assignment,
                    // with the parent organizer and the name "Properties".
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
        /// Returns the matching core light table or throws, so callers never receive null.
        /// </summary>
        internal HpdOccurrenceDataModels.Drawing.OccNLightTable HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest dataRequest)
        {
            //we check the state of the API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            //try to find the HpD object
            HpdOccurrenceDataModels.Drawing.OccNLightTable hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpdOccurrenceDataModels.Drawing.OccNLightTable;

            if (hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence hpdOcc = hpdObject;
            // A table that is found but no longer registered with its parent organizer is treated
            // as deleted, unless it is a static nail occurrence.
            if (hpdObject != null && !hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) && !((hpdOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// end the access to the HpD associated object.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrenceDataModels.Drawing.OccNLightTable hpdObject)
        {
            // update the ID in case it has changed
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
