/*
 * Exposes a nailboard resistor table occurrence through the API by keeping only its ID and
 * resolving the core OccNResistorTable on every access. Each member calls HpdAccessBegin to check
 * the API state and find the object, works on it, then calls HpdAccessEnd to refresh the stored
 * ID. Any failure is rethrown through ExceptionResolver.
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
    /// Define a Nailboard ResistorTable
    /// </summary>
    public class OccNbResistorTable : OccNbBaseComponentTable, IOccResistorTable
    {
        #region IUserDefinedProperties

        /// <summary>
        /// Gets or sets the user-defined properties of the Nailboard Resistor Table.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNResistorTable occResistorTableHpd = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty named by PropertyName, with
                    // its value wrapped by ApiObjectFactory; a new list is built on every get.
                    properties = new BindingList<UserDefinedProperty>(
                        occResistorTableHpd.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                          .ToList());

                    properties.RaiseListChangedEvents = true;
                    // Edits to the returned list raise ListChanged, which goes to
                    // ChangeUserDefinedProperties.
                    properties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(occResistorTableHpd);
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
                    // Runs before the core object is touched, so a rejected list writes nothing.
                    // Two entries named "Length" with the same property type give a count of 2 and
                    // throw, while the same name with different types passes.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var occResistorTableHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole core list is replaced, so properties absent from value are
                    // dropped.
                    occResistorTableHpd.Properties = propList;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occResistorTableHpd.ParentOrganizer, "Properties");
                    HpdAccessEnd(occResistorTableHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Constructor

        internal OccNbResistorTable(string id) : base(id)
        {
        }

        #endregion

        #region HpdAccesses

        internal OccNResistorTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast turns both an unknown ID and an occurrence of another type into null,
            // which is reported below as ObjectInvalidException.
            var occResistorTable = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNResistorTable;

            if (null == occResistorTable)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence bocc = occResistorTable;

            // A found occurrence that its parent organizer no longer has registered counts as
            // deleted, unless it is an OccBaseNailStatic.
            if (occResistorTable != null && !bocc.ParentOrganizer.IsOccRegistered(bocc) && !(bocc is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occResistorTable;
        }

        internal void HpdAccessEnd(OccNResistorTable hpdObject)
        {
            // Copies the core object's current ID into _ID so later lookups use it; null leaves
            // _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion

    }
}
