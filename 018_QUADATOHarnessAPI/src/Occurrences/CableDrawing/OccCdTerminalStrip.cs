/*
 * Exposes a cable drawing terminal strip occurrence through the API, keeping only its ID and
 * resolving the internal OccCTerminalStrip on each access. Accessors follow a begin, read or
 * write, end sequence. HpdAccessBegin validates the API state and the occurrence, HpdAccessEnd
 * copies the ID back, and exceptions go through ExceptionResolver. Names are read by the base
 * getter and written through OccurrencePropertyExtension.SetName. User-defined properties are read
 * into a change-tracked BindingList and written by replacing the whole list.
 */
using System;
using System.Linq;
using System.ComponentModel;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Common;
using VH = QUADATO.Harness.Core.Props.ValueHolder;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	public class OccCdTerminalStrip : BaseCdOccurrence
	{
		public override QUADATO.Harness.API.ApiProperties.TextProperty Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				QUADATO.Harness.API.Common.OccurrencePropertyExtension.SetName(this, value);
			}
		}

		public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				var result = new BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Each read returns a new list, and edits to it call
					// ChangeUserDefinedProperties through ListChanged.
					result = new BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(hpdObject.Properties.Select(p =>
						new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName,
						ApiObjectFactory.CreateApiProperty(p))).ToList());
					result.RaiseListChangedEvents = true;
					result.ListChanged +=
						new ListChangedEventHandler(ChangeUserDefinedProperties);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
				return result;
			}
			set
			{
				try
				{
					// Applies the same duplicate rule as the symbol class: the same name with the
					// same property runtime type is rejected before anything changes.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					var properties = new QUADATO.Harness.Core.Props.Collections.PropertyList();

					properties.AddRange(value.Select(p =>
						p.CreateHpDUserDefinedProperty()).ToList());
					// Replaces the stored list outright, then raises PropGrid_Update for the
					// parent organizer.
					hpdObject.Properties = properties;
					Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(
						QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update,
						null,                           //Sender object                     
						new object[]                    //Property changed event arguments
						{
							hpdObject.ParentOrganizer,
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

		internal OccCdTerminalStrip(string id) : base(id) { }

		/// <summary>
		/// Makes the same checks as the symbol class, but an ID that belongs to an occurrence of a
		/// type other than OccCTerminalStrip is reported as not existing.
		/// </summary>
		internal QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCTerminalStrip HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			var occ = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.FindInstance(_ID) as
				QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCTerminalStrip;

			if (occ == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			if (occ != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return occ;
		}

		/// <summary>
		/// Keeps _ID in step with the object's ID; a null object is ignored.
		/// </summary>
		internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCTerminalStrip hpdObject)
		{
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
	}
}
