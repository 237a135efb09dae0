/*
 * Gives API access to an accessory list table occurrence and adds user-defined property handling
 * on top of OccNbCommonTable. Accessors find the program's OccNAccessoryListTable from _ID through
 * HpdAccessBegin. It requires an initialized API and an object of that type, which must also be
 * registered with its parent organizer unless it is an OccBaseNailStatic. HpdAccessEnd then writes
 * the object's ID back into _ID. Exceptions are rethrown as the result of
 * ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbAccessoryListTable : OccNbCommonTable, IOccAccessoryListTable
    {
        #region Properties

        /// <summary>
        /// Gets or sets occurrence's user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> retval = new BindingList<UserDefinedProperty>();
                try
                {

                    OccNAccessoryListTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new BindingList is built from the stored properties on every read. Its
                    // ListChanged events go to ChangeUserDefinedProperties, so edits on the
                    // returned list are handled there.
                    retval = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    retval.RaiseListChangedEvents = true;
                    retval.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }

            set
            {
                try
                {
                    // Duplicates are entries sharing both a name and a runtime Property type. The
                    // check runs before the lookup, so a rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNAccessoryListTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList ol = new PropertyList();
                    ol.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
                    // The stored list is replaced as a whole, and only then is PropGrid_Update
                    // raised with the parent organizer and "Properties".
                    hpdObject.Properties = ol;
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="id">Id of this object</param>
        internal OccNbAccessoryListTable(string id)
            : base(id)
        {
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Access to internal hpd object.
        /// </summary>
        /// <param name="dataRequest">If hpd object is spawned, defines which data should be read from database.</param>
        /// <returns>HPD object. Each complex data object should implement the hpd access properly.</returns>
        internal OccNAccessoryListTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // A missing id and an object of another occurrence type both give null here and end in
            // ObjectInvalidException.
            OccNAccessoryListTable retval = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNAccessoryListTable;
            if (retval == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = retval;
            // An object no longer registered with its parent organizer is treated as deleted,
            // unless it is an OccBaseNailStatic.
            if (retval != null && baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) == false && !(baseOccurrence is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return retval;
        }

        /// <summary>
        /// Finishes access to hpd object.
        /// </summary>
        /// <param name="hpdObject">HPD object to apply changes.</param>
        internal void HpdAccessEnd(OccNAccessoryListTable hpdObject)
        {
            // Copying the ID back keeps later lookups pointed at the same object. A null argument
            // leaves _ID unchanged.
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
        #endregion
    }
}
