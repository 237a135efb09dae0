/*
 * Wraps an accessory list table occurrence of a cable drawing and adds user defined properties on
 * top of the common table behavior. Each access resolves the core OccNAccessoryListTable from the
 * stored _ID through HpdAccessBegin, which checks the API state, that the ID exists with this
 * type, and that the occurrence is still registered. HpdAccessEnd then writes the object's ID back
 * into _ID. Reading the properties returns a BindingList whose edits are routed to
 * ChangeUserDefinedProperties. Assigning them rejects duplicates, replaces the whole core property
 * list and raises a property grid update event.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.CableDrawing;

public class OccCdAccessoryListTable : OccCdCommonTable, IOccAccessoryListTable, IOccCommonTable, I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, I2DTranslatable, I2DFreeDrawing
{
	public override IList<UserDefinedProperty> UserDefinedProperties
	{
		get
		{
			BindingList<UserDefinedProperty> bindingList = new BindingList<UserDefinedProperty>();
			try
			{
				OccNAccessoryListTable occNAccessoryListTable = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Each core property becomes an API property under the same name, in the core
				// list's order.
				bindingList = new BindingList<UserDefinedProperty>((from p in occNAccessoryListTable.Properties
					select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
				// Edits the caller makes to the returned list raise ListChanged and are handled by
				// ChangeUserDefinedProperties.
				bindingList.RaiseListChangedEvents = true;
				bindingList.ListChanged += ChangeUserDefinedProperties;
				HpdAccessEnd(occNAccessoryListTable);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
			return bindingList;
		}
		set
		{
			try
			{
				// Duplicates are matched on name plus property type: two entries named "Length" of
				// the same type count 2 and throw, while equal names with different types pass.
				if (value.ToList().Exists((UserDefinedProperty p) => value.Count((UserDefinedProperty r) => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
				{
					throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
				}
				OccNAccessoryListTable occNAccessoryListTable = HpdAccessBegin(ApiDataReaderRequest.Common);
				// The new list replaces the existing properties outright, so any property not in
				// value is dropped.
				QUADATO.Harness.Core.Props.Collections.PropertyList propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
				propertyList.AddRange(value.Select((UserDefinedProperty p) => p.CreateHpDUserDefinedProperty()).ToList());
				ProjectCore.Occurrences.BaseOccurrence obj = occNAccessoryListTable;
				obj.Properties = propertyList;
				// Tells listeners that the "Properties" of this occurrence's parent organizer
				// changed.
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[2] { obj?.ParentOrganizer, "Properties" });
				HpdAccessEnd(occNAccessoryListTable);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	internal OccCdAccessoryListTable(string id)
		: base(id)
	{
	}

	/// <summary>
	/// Resolves the core table for _ID, or throws for an uninitialized API, a missing or wrongly
	/// typed ID, or a deleted occurrence.
	/// </summary>
	internal OccNAccessoryListTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
	{
		if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
		{
			throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
		}
		if (!((SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNAccessoryListTable) is OccNAccessoryListTable occNAccessoryListTable))
		{
			throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
		}
		ProjectCore.Occurrences.BaseOccurrence baseOccurrence = occNAccessoryListTable;
		// An occurrence its parent organizer no longer registers counts as deleted, unless it is
		// an OccBaseNailStatic.
		if (occNAccessoryListTable != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
		{
			throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
		}
		return occNAccessoryListTable;
	}

	/// <summary>
	/// Copies the object's ID back into _ID; a null object leaves it unchanged.
	/// </summary>
	internal void HpdAccessEnd(OccNAccessoryListTable hpdObject)
	{
		if (hpdObject != null)
		{
			_ID = hpdObject.ID;
		}
	}
}
