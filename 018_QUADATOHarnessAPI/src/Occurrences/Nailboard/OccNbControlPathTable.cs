/*
 * Exposes a nailboard control path table occurrence through the API by its stored ID. Each
 * accessor resolves the live core object with HpdAccessBegin, reads or writes it, then calls
 * HpdAccessEnd to store the object's current ID. Any failure is rethrown through
 * ExceptionResolver. User-defined properties are handed out as a binding list whose edits go to
 * ChangeUserDefinedProperties. Table configuration and the linked occurrence are delegated to
 * OccTableExtension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Nailboard.DrawingTables;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using EC5 = QUADATO.Harness.API.Common.Enums;
using EC6 = QUADATO.Harness.API.Common.Validations;
using static QUADATO.Harness.API.Common.OccTableExtension;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	public class OccNbControlPathTable : BaseNbPartTable, Interfaces.IOccControlPathTable
	{
		/// <summary>
		/// Get or set the control path table occurrence user-defined properties.
		/// </summary>
		public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// If HpdAccessBegin or the mapping throws, the catch rethrows, so this empty list
				// is never returned.
				var attributeList = new BindingList<ApiProperties.UserDefinedProperty>();
				try
				{
					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					// Each get wraps a fresh copy of the core properties, so the handler attached
					// below is what forwards edits on the returned list.
					attributeList = new BindingList<ApiProperties.UserDefinedProperty>(
						hpdGraphicalObject.Properties.Select(p =>
						{
							return new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p));
						}).ToList().ToList());

					attributeList.RaiseListChangedEvents = true;
					attributeList.ListChanged += this.ChangeUserDefinedProperties;

					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return attributeList;
			}
			set
			{
				try
				{
					// An entry is a duplicate only when both name and property type match. Two
					// "Length" entries, one string and one numeric, pass; two string "Length"
					// entries throw before the occurrence is touched.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					PropertyList propertyList = new PropertyList();
					propertyList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
					QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdGraphicalObject;
					// The whole list is replaced, so any property left out of value is dropped
					// from the occurrence.
					baseOccurrence.Properties = propertyList;

					// The grid is notified only after the assignment, with the organizer and
					// "Properties" as arguments.
					Singleton<EventProvider>.
						Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurrence?.ParentOrganizer, "Properties" });

					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		#region Constructor & HpD Accessors

		#region Constructor & Casting Operators

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">id</param>
		internal OccNbControlPathTable(string id) : base(id)
		{
		}

		#endregion

		#region HpD Acessors

		/// <summary>
		/// HpD Acess Begin
		/// </summary>
		/// <param name="dataRequest">data request</param>
		/// <returns>hpd object</returns>
		internal OccNControlPathTable HpdAccessBegin(EC5.ApiDataReaderRequest dataRequest)
		{
			// check the state stuff
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				// The API state is checked before any lookup, so no occurrence is resolved while
				// the API is not initialized.
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// look for the object
			OccNControlPathTable hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNControlPathTable;
			// FindInstance's result is cast with as, so this is null both when no instance has _ID
			// and when that instance is not a control path table.
			if (hpdObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// check the occurrence - should be registered if not deleted
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseObj = hpdObj;
			// Static nail occurrences skip the registration check; any other unregistered
			// occurrence is treated as deleted.
			if (hpdObj != null && !baseObj.ParentOrganizer.IsOccRegistered(baseObj) && (baseObj is OccBaseNailStatic == false) )
			{
				// no information other than we couldn't find it
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObj;
		}

		/// <summary>
		/// HpD Acess End
		/// </summary>
		/// <param name="hpdObject">hpd object</param>
		internal void HpdAccessEnd(OccNControlPathTable hpdObject)
		{
			if (hpdObject != null)
			{
				// This runs only on the success path of each accessor, so _ID is refreshed from
				// the core object after every completed access.
				_ID = hpdObject.ID;
			}
		}

		#endregion



		#endregion

		/// <summary>
		/// TableConfiguration
		/// </summary>
		public override ApiTableConfiguration TableConfiguration
		{
			get => QUADATO.Harness.API.Common.OccTableExtension.GetTableConfiguration(this);
			set => QUADATO.Harness.API.Common.OccTableExtension.SetTableConfiguration(this, value);
		}
		/// <summary>
		/// Delegates to OccTableExtension with this table viewed as IOccControlPathTable.
		/// </summary>
		public override Base2DOccurrence LinkedOccurrence => QUADATO.Harness.API.Common.OccTableExtension.GetLinkedOcc((Interfaces.IOccControlPathTable)this);
	}
}
