/*
 * Wraps an assembly table occurrence of a cable drawing and adds user defined properties to the
 * common table behavior. Every access resolves the core OccNAssemblyTable from _ID through
 * HpdAccessBegin, which fails if the API is not initialized, the ID is missing or of another type,
 * or the occurrence is no longer registered. HpdAccessEnd then refreshes _ID from the object. The
 * property getter returns a BindingList wired to ChangeUserDefinedProperties. The setter rejects
 * duplicate entries, swaps in a new core property list and raises a property grid update.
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

public class OccCdAssemblyTable : OccCdCommonTable, IOccAssemblyTable, IOccCommonTable, I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, I2DTranslatable
{
	public override IList<UserDefinedProperty> UserDefinedProperties
	{
		get
		{
			BindingList<UserDefinedProperty> bindingList = new BindingList<UserDefinedProperty>();
			try
			{
				OccNAssemblyTable occNAssemblyTable = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Builds one API property per core property, keeping names and order.
				bindingList = new BindingList<UserDefinedProperty>((from p in occNAssemblyTable.Properties
					select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
				// Later edits to the returned list raise ListChanged, which
				// ChangeUserDefinedProperties handles.
				bindingList.RaiseListChangedEvents = true;
				bindingList.ListChanged += ChangeUserDefinedProperties;
				HpdAccessEnd(occNAssemblyTable);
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
				// An entry counts as a duplicate when another has the same name and property type;
				// same name with a different type is allowed.
				if (value.ToList().Exists((UserDefinedProperty p) => value.Count((UserDefinedProperty r) => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
				{
					throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
				}
				OccNAssemblyTable occNAssemblyTable = HpdAccessBegin(ApiDataReaderRequest.Common);
				// The assigned list fully replaces the current properties; anything left out of
				// value is removed.
				QUADATO.Harness.Core.Props.Collections.PropertyList propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
				propertyList.AddRange(value.Select((UserDefinedProperty p) => p.CreateHpDUserDefinedProperty()).ToList());
				ProjectCore.Occurrences.BaseOccurrence obj = occNAssemblyTable;
				obj.Properties = propertyList;
				// Notifies listeners that "Properties" changed, passing this occurrence's parent
				// organizer.
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[2] { obj?.ParentOrganizer, "Properties" });
				HpdAccessEnd(occNAssemblyTable);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	internal OccCdAssemblyTable(string id)
		: base(id)
	{
	}

	/// <summary>
	/// Returns the live core table for _ID after checking API state, existence and type, and that
	/// it has not been deleted.
	/// </summary>
	internal OccNAssemblyTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
	{
		if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
		{
			throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
		}
		if (!((SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNAssemblyTable) is OccNAssemblyTable occNAssemblyTable))
		{
			throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
		}
		ProjectCore.Occurrences.BaseOccurrence baseOccurrence = occNAssemblyTable;
		// Unregistered in its parent organizer means deleted, except for OccBaseNailStatic
		// occurrences.
		if (occNAssemblyTable != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
		{
			throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
		}
		return occNAssemblyTable;
	}

	/// <summary>
	/// Writes the object's current ID into _ID; does nothing for null.
	/// </summary>
	internal void HpdAccessEnd(OccNAssemblyTable hpdObject)
	{
		if (hpdObject != null)
		{
			_ID = hpdObject.ID;
		}
	}
}
