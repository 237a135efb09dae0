/*
 * Exposes a cable drawing control path table through the public API by resolving a native
 * nailboard control path table from _ID on each access. HpdAccessBegin checks the API state, the
 * occurrence's existence and its registration before any read or write, and HpdAccessEnd stores
 * the native ID back afterwards. User defined properties are read as a watched BindingList and
 * written as a full replacement that triggers a property grid update. Table configuration and the
 * linked occurrence come from shared helpers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using HpdBase = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdControlPathTable = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPathTable;
using QUADATO.Harness.API.Occurrences.Interfaces;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdControlPathTable : Occurrences.CableDrawing.DrawingTables.BaseCdPartTable, IOccControlPathTable
    {
        /// <inheritdoc cref="BaseCdOccurrence.UserDefinedProperties"/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // The returned list is rebuilt from the native properties on each read, with
            // ChangeUserDefinedProperties subscribed to forward later edits.
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties =
                    new BindingList<UserDefinedProperty>();
                try
                {
                    HpdControlPathTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty
                            (p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Any two entries with equal Name and equal runtime type of Property make the
                    // whole assignment fail before the native table is touched.
                    if
                    (
                        value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)
                    )
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    HpdControlPathTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
    
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    // Assigning replaces all native properties, so entries left out of value are
                    // removed.
                    hpdObject.Properties = propertyList;

                    Singleton<EventProvider>.Instance.Invoke(
                        NamedEvents.PropGrid_Update, null,
                        hpdObject?.ParentOrganizer,
                        "Properties");

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccCdControlPathTable(string id) : base(id) { }

        internal HpdControlPathTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject =
                ProjectCore.SelfControler<HpdBase>.FindInstance(_ID)
                as ProjectCore.Occurrences.Nailboard.OccNControlPathTable;
            // A missing ID and an ID of another occurrence type both end here, because the "as"
            // cast returns null for either.
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID +
                                                        ") does not exist.");
            }
            HpdBase baseObj = hpdObject;
            // An unregistered occurrence counts as deleted unless it is a static nail.
            if (hpdObject != null &&
                !baseObj.ParentOrganizer.IsOccRegistered(baseObj) &&
                !(baseObj is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                        ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(HpdControlPathTable hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps _ID matched to the native table's ID for the next lookup.
                _ID = hpdObject.ID;
            }
        }

		/// <inheritdoc cref="IOccTable.TableConfiguration"/>
		public override DataStructures.DrawingTables.ApiTableConfiguration TableConfiguration
		{
			get
			{
				return this.GetTableConfiguration();
			}
			set
			{
                // The value is passed straight to SetTableConfiguration.
                this.SetTableConfiguration(value);
			}
		}

		/// <inheritdoc cref="IOccControlPathTable.LinkedOccurrence"/>
		public override Base2DOccurrence LinkedOccurrence
		{
			get
			{
				// Read-only, and this getter stores nothing, so each read calls GetLinkedOcc
				// again.
				return this.GetLinkedOcc();
			}
		}
    }
}
