/*
 * Exposes a BOM table on a cable drawing through the API by finding its core occurrence from the
 * stored ID on every access. Each property access first calls HpdAccessBegin, which checks the API
 * state, looks up the occurrence and confirms it is still registered in its organizer. The access
 * then does its work and calls HpdAccessEnd, which copies the occurrence's ID back into _ID. User
 * defined properties are read into a BindingList whose edits raise ListChanged to
 * ChangeUserDefinedProperties. They are written by replacing the whole property list and raising a
 * property grid update. Every exception passes through ExceptionResolver before it leaves.
 */
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Settings.Common;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;
using BOM = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// BOM table occurrence item on Cable drawing.
    /// </summary>
    public class OccCdBOMTable : OccCdCommonTable, IOccBomTable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting user defined properties.</exception>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<ApiProperties.UserDefinedProperty> propertiesValue = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty with the core property's
                    // name and an API property built by ApiObjectFactory, so the list is a fresh
                    // set of wrappers rather than the core list itself.
                    propertiesValue = new BindingList<ApiProperties.UserDefinedProperty>(
                       internalObj.Properties.Select(p => new ApiProperties.UserDefinedProperty(
                           p.PropertyName,
                           Internal.ApiObjectFactory.CreateApiProperty(p)
                       )).ToList().ToList());

                    propertiesValue.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so the initial items raise
                    // no events and only later Add, Remove or item changes by the caller reach
                    // ChangeUserDefinedProperties.
                    propertiesValue.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return propertiesValue;

            }
            set
            {
                try
                {
                    // A duplicate is the same name with the same runtime property type. For
                    // example, two "Color" TextProperty entries throw, while a "Color"
                    // TextProperty and a "Color" BooleanProperty are allowed.
                    if (value.ToList()
                        .Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The duplicate check runs before the occurrence is looked up, so rejected
                    // input never touches the core object.
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var list = new Core.Props.Collections.PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // The assignment replaces the whole list rather than merging it, so an empty
                    // value removes every user defined property.
                    internalObj.Properties = list;
                    // The update event carries the parent organizer and the name "Properties" so
                    // listeners can refresh that entry.
                    global::QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                        Core.Events.NamedEvents.PropGrid_Update,
                        null,
                        new object[] { internalObj?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdBOMTable"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal OccCdBOMTable(string id)
            : base(id)
        {

        }

        /// <summary>
        /// HPD access begin.
        /// </summary>
        /// <param name="dataRequest">The data request.</param>
        /// <returns>
        /// BOM table instance.
        /// </returns>
        /// <exception cref="ApiException">An error occurred in QUADATO Harness API.</exception>
        internal BOM.OccNBOMTable HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null when the ID belongs to an occurrence of another type, and
            // the next check reports that case as a missing object.
            BOM.OccNBOMTable internalObj = ProjectCore.SelfControler<HpdOcc.BaseOccurrence>.FindInstance(_ID) as BOM.OccNBOMTable;

            if (internalObj == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            HpdOcc.BaseOccurrence baseOccurrence = internalObj;
            // Static nail occurrences are exempt from the registration check. Any other occurrence
            // no longer registered in its organizer is treated as deleted.
            if (internalObj != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && (!(baseOccurrence is HpdOcc.Nailboard.OccBaseNailStatic)))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return internalObj;
        }

        /// <summary>
        /// HPD access end.
        /// </summary>
        /// <param name="hpdObject">The HPD object.</param>
        /// <exception cref="ApiException">An error occurred in QUADATO Harness API.</exception>
        internal void HpdAccessEnd(BOM.OccNBOMTable hpdObject)
        {
            if (hpdObject != null)
            {
                // _ID is refreshed from the core object after each access.
                _ID = hpdObject.ID;
            }
        }
    }
}
