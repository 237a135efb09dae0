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
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Surface protection table.
    /// </summary>
    public class OccCdSurfProtectionTable : OccCdCommonTable, IOccSurfProtectionTable
    {
        /// <summary>
        /// Holds only the ID. Each access resolves the surface protection table occurrence again.
        /// </summary>
        internal OccCdSurfProtectionTable(string id) : base(id)
        {
        }


        /// <summary>
        /// This field contains the displayed and editable data of custom properties of a table.
        /// Text parts that are displayed in relevant fields can be extracted from custom properties of particular table. The format of these displayed fields can be edited.
        /// Custom properties of table are defined in the properties pane of table under the tab User Properties.
        /// </summary>
        /// <value>
        /// Input type: table key, text</p>
        /// Type: <see cref="BindingList{T}"/>
        /// </value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var userProps = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNSurfProtectionTable tableCom = HpdAccessBegin(ApiDataReaderRequest.Common);
                    userProps = new BindingList<UserDefinedProperty>(
                        tableCom.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    userProps.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so the initial items do
                    // not cause a write-back.
                    userProps.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(tableCom);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return userProps;
            }
            // Replaces all custom properties. Throws DuplicateUserDefinedPropertyException when
            // two entries share both a name and a property type.
            set
            {
                try
                {
                    // check for duplicates
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNSurfProtectionTable tableCom = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList newUserDefinedProperties = new PropertyList();
                    newUserDefinedProperties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    tableCom.Properties = newUserDefinedProperties;
                    // Raised after the new list is stored, so listeners see the updated
                    // properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, tableCom.ParentOrganizer, "Properties");
                    HpdAccessEnd(tableCom);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Throws if the API is not initialized, if the ID is missing or belongs to another type,
        /// or if the occurrence is unregistered and is not an OccBaseNailStatic. The data request
        /// argument is not used.
        /// </summary>
        internal OccNSurfProtectionTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast returns null for an occurrence of another type, which is reported as a
            // missing ID.
            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSurfProtectionTable;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            //  Occurrence may have been deleted (deletion also just moves it to deleted)
            var baseOcc = occ as ProjectCore.Occurrences.BaseOccurrence;
            if (occ != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) &&
                !(baseOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occ;
        }

        /// <summary>
        /// Copies the occurrence ID back into _ID. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNSurfProtectionTable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
