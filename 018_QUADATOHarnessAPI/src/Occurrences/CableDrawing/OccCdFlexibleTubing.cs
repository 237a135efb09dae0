using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// Class, that represents a flexible tubing in a cable drawing.
	/// </summary>
	public class OccCdFlexibleTubing : BaseCdSurfaceProtection
	{
		/// <summary>
		/// Gets or sets the user defined properties.
		/// </summary>
		/// <value>The user defined properties.</value>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
				try
				{
					OccCFlexTubing hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Each property becomes a new API object, and edits reach the stored object
					// only through the ChangeUserDefinedProperties handler attached below.
					userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
					userDefinedProperties.RaiseListChangedEvents = true;
					userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
				return userDefinedProperties;
			}
			set
			{
				try
				{
					// Rejects any pair that shares both name and property type, before the object
					// is read, so a rejected list changes nothing.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					OccCFlexTubing hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// Replaces the whole property list. Items left out are dropped, and an empty
					// list removes them all.
					hpdObject.Properties = propertyList;

					// No undo command is recorded for this change, only the PropGrid_Update
					// event for the parent organizer.
					Singleton<EventProvider>.Instance.Invoke(
						NamedEvents.PropGrid_Update,
						null,
						new object[]
						{
							hpdObject?.ParentOrganizer,
							"Properties"
						});

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Gets the filling percent that has been accounted for in the flexible tubing, with respect to its <see cref="ICdBaseProtectionEnd.Volume" />.
		/// </summary>
		/// <value>The filling percent that takes into account the midsections in the flexible tubing.</value>
		public PercentProperty CurrentlyFilled
		{
			get
			{
				PercentProperty currentlyFilled;
				try
				{
					OccCFlexTubing hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only, because the ratio comes from the stored object.
					currentlyFilled = new PercentProperty(hpdObject.CurrentlyFillRatio_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return currentlyFilled;
			}
		}

		/// <summary>
		/// Constructor with initialization.
		/// </summary>
		internal OccCdFlexibleTubing(string id) : base(id)
		{
		}

		/// <summary>
		/// HPD access begin method.
		/// </summary>
		/// <returns>The validated HPD object.</returns>
		internal OccCFlexTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

			// Looks up the live object by ID on every call. If the ID belongs to an object that is
			// not a flexible tubing, the lookup gives null and the ObjectInvalidException below is
			// thrown.
			OccCFlexTubing hpdObject = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCFlexTubing;
			if (hpdObject == null)
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			// Static nail objects are exempt from the registration check. Any other unregistered
			// object counts as deleted.
			if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

			return hpdObject;
		}

		/// <summary>
		/// HPD access end method
		/// </summary>
		/// <param name="hpdObject">The validated HPD object.</param>
		internal void HpdAccessEnd(OccCFlexTubing hpdObject)
		{
			// Refresh the ID in case of swap operation (same ID might be refered to a new hpd instance).
			if (hpdObject != null)
				_ID = hpdObject.ID;
		}
	}
}
