/*
 * Exposes a nailboard splice table occurrence through the API by holding its ID and fetching the
 * core OccNSpliceTable for each access. HpdAccessBegin validates the API state, the lookup and
 * registration before use, and HpdAccessEnd writes the object's ID back afterwards. Any exception
 * is rethrown through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Define a Nailboard SpliceTable
    /// </summary>
    public class OccNbSpliceTable : OccNbBaseComponentTable, IOccSpliceTable
    {
        #region IUserDefinedProperties

        /// <summary>
        /// Gets or sets the user-defined properties of the Nailboard Splice Table.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNSpliceTable occSpliceTableHpd = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A fresh list is built on each get, pairing each core PropertyName with a
                    // value made by ApiObjectFactory.
                    properties = new BindingList<UserDefinedProperty>(
                        occSpliceTableHpd.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                          .ToList());

                    properties.RaiseListChangedEvents = true;
                    // Edits to this list are sent to ChangeUserDefinedProperties through
                    // ListChanged.
                    properties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(occSpliceTableHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return properties;
            }

            set
            {
                try
                {
                    // Checked before any write: entries with equal name and equal property type
                    // give a count of 2 or more and throw, while equal names with different types
                    // pass.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var occSpliceTableHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the core list as a whole, dropping properties missing from value,
                    // before PropGrid_Update is raised.
                    occSpliceTableHpd.Properties = propList;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occSpliceTableHpd.ParentOrganizer, "Properties");
                    HpdAccessEnd(occSpliceTableHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Constructor

        internal OccNbSpliceTable(string id) : base(id)
        {
        }

        #endregion

        #region HpdAccesses

        internal OccNSpliceTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // With the as-cast, a missing ID or an occurrence of another type yields null and
            // throws ObjectInvalidException.
            var occSpliceTable = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSpliceTable;

            if (null == occSpliceTable)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence bocc = occSpliceTable;

            // Treats an occurrence its parent organizer has not registered as deleted, unless it
            // is an OccBaseNailStatic.
            if (occSpliceTable != null && !bocc.ParentOrganizer.IsOccRegistered(bocc) && !(bocc is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occSpliceTable;
        }

        internal void HpdAccessEnd(OccNSpliceTable hpdObject)
        {
            // Keeps _ID in step with the core object's ID; null changes nothing.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion

    }
}
