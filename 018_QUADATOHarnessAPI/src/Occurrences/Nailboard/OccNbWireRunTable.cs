/*
 * Wraps a nailboard wire run table occurrence and lets callers read and replace its user-defined
 * properties. Its own HpdAccessBegin checks that the API is initialized, finds the core
 * OccNWireRunTable by ID and confirms it is still registered; HpdAccessEnd copies the core ID
 * back. The getter returns an edit-aware list, and the setter rejects duplicates, replaces the
 * core property list and raises a property-grid update.
 */
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using static QUADATO.Harness.API.Internal.ApiObjectFactory;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbWireRunTable class
    /// </summary>
    public class OccNbWireRunTable : OccNbCommonTable, IOccWireRunTable
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var ret = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret =
                        new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, QUADATO.Harness.API.Internal.ApiObjectFactory.CreateApiProperty(p))).ToList()
                        );
                    ret.RaiseListChangedEvents = true;
                    // The list is rebuilt on each read, so edits to it reach the occurrence only
                    // through the ChangeUserDefinedProperties handler attached here.
                    ret.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // A duplicate means the same Name and the same runtime Property type: two
                    // entries named Color of different property classes pass, two of one class
                    // throw before any core access.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var list = new PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole core list is replaced, so properties left out of value are
                    // removed.
                    hpdObject.Properties = list;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ResolveAllExceptions(e);
                }
            }
        }

        internal OccNbWireRunTable(string id) : base(id)
        {
        }

        internal OccNWireRunTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An occurrence of any other type yields null through 'as' and is reported as invalid.
            OccNWireRunTable retVal = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNWireRunTable;
            if (retVal == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence hpdObject = retVal;

            // Found occurrences that their parent organizer no longer registers are reported as
            // deleted, except OccBaseNailStatic ones.
            if (retVal != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                throw new Exceptions.OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// End accesing to HPD object. Rewrites basic node attributes to the API occurrence.
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(OccNWireRunTable hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
