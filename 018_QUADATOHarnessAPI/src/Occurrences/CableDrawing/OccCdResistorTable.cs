/*
 * Exposes a resistor table occurrence from the core project model through the public API, adding
 * only user-defined property access to the base table wrapper. Both accessors resolve the live
 * core object from _ID through HpdAccessBegin, act on it, and then call HpdAccessEnd to copy its
 * ID back. Reading gives a BindingList whose later edits are routed to
 * ChangeUserDefinedProperties. Writing checks for duplicates, replaces the core property list, and
 * raises a property grid update. Failures in both accessors are passed through
 * ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
using System;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using HpdApi = QUADATO.Harness.API.HpdApi;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents the API wrapper of OccNResistorTable Occurrence with all properties and methods.
    /// </summary>
    public class OccCdResistorTable : OccCdBaseComponentTable, IOccResistorTable
    {   
        /// <summary>Creates an instance of API class for currently selected occurrence.</summary>
        internal OccCdResistorTable(string id) : base(id) {}

        #region IUserDefinedProperties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
                try
                {
                    HpdOcc.Drawing.OccNResistorTable occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property is wrapped with its PropertyName and an API value built
                    // by ApiObjectFactory.CreateApiProperty, giving a new list separate from the
                    // core collection.
                    udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(occ.Properties.Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    udpList.RaiseListChangedEvents = true;
                    // Attached after filling, so only the caller's later changes reach
                    // ChangeUserDefinedProperties.
                    udpList.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return udpList;
            }
            set
            {
                try
                {
                    // Duplicates are matched on name and property type together. Two "Length"
                    // entries of one type throw, while the same name with different types is
                    // allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdOcc.Drawing.OccNResistorTable occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdOcc.BaseOccurrence hpdOcc = occ;
                    QUADATO.Harness.Core.Props.Collections.PropertyList hpdPropertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    // The list built from value replaces every existing property, so an empty
                    // value removes them all.
                    hpdPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdOcc.Properties = hpdPropertyList;
                    // Notifies property grid listeners, through the parent organizer, that the
                    // "Properties" member changed.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpdOcc?.ParentOrganizer, "Properties");
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion  

        #region IPartOfCoreOccurrence

        /// <inheritdoc/>
        internal HpdOcc.Drawing.OccNResistorTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The "as" cast yields null for a missing ID and for an occurrence of another type,
            // and both cases throw ObjectInvalidException.
            HpdOcc.Drawing.OccNResistorTable hpdObject = ProjectCore.SelfControler<HpdOcc.BaseOccurrence>.FindInstance(_ID) as HpdOcc.Drawing.OccNResistorTable;
            if (hpdObject == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var bo = (HpdOcc.BaseOccurrence)hpdObject;
            // Unregistered occurrences count as deleted, except static nail occurrences.
            if (hpdObject != null && !bo.ParentOrganizer.IsOccRegistered(bo) && !(bo is HpdOcc.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <inheritdoc/>
        internal void HpdAccessEnd(HpdOcc.Drawing.OccNResistorTable hpdObject)
        { 
            // Copies the core object's current ID into _ID for the next lookup.
            if (hpdObject != null)
                _ID = hpdObject.ID;

        }

        #endregion
    }
}
