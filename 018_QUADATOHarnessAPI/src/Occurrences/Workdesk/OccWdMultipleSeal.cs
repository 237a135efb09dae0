/*
 * Exposes a multiple-pin seal occurrence (OccMultiplePinSeal) to API callers. The object keeps
 * only the occurrence ID in _ID and looks the core object up again on every direct access. Most
 * properties hand off to shared Get/Set helpers. InBom and QuadatoExport work on the core seal
 * themselves, in a fixed order: HpdAccessBegin checks the API state and resolves and validates the
 * object, the value is read or written, and HpdAccessEnd copies the seal's current ID back into
 * _ID. Their setters write through reflection, pass the old and new values to
 * InvokePropertyStorageCommand, and rethrow any exception through
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IApiObject = QUADATO.Harness.API.Interfaces.IApiObject;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>Implementation class for the IOccMultipleSeal interface.</summary>
	public class OccWdMultipleSeal : BaseWdOccurrence, IOccMultipleSeal
	{
		/// <inheritdoc />
		public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				return this.GetUserDefinedProperties();
			}
			set
			{
				this.SetUserDefinedProperties(value);
			}
		}
		/// <summary>
		/// The wire harness link is read and written entirely through the GetWireHarness and
		/// SetWireHarness helpers.
		/// </summary>
		public QUADATO.Harness.API.Occurrences.Interfaces.IOccWireHarness WireHarness
		{
			get
			{
				return this.GetWireHarness();
			}
			set
			{
				this.SetWireHarness(value);
			}
		}
		/// <inheritdoc />
		public QUADATO.Harness.API.DataStructures.LibraryPartNumber Supplier
		{
			get { return this.GetSupplier(); }
			
			set
			{
				// ValidateNonNullArguments checks the new supplier ahead of SetSupplier, so the
				// helper is reached only after that check.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetSupplier(value);
			}
		}
		
		/// <inheritdoc />
		public QUADATO.Harness.API.DataStructures.LibraryPartNumber Manufacturer
		{
			get { return this.GetManufacturer(); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetManufacturer(value);
			}
		}
		
		public System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.ElectricalOption> ElectricalOptions
		{
			get
			{
				return this.GetElectricalOptions();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetElectricalOptions(value);
			}
		}
		
		public QUADATO.Harness.API.ApiProperties.BooleanProperty InBom
		{
			get
			{
				try
				{
					// Each read resolves the seal afresh from _ID, so a seal that was removed from
					// its document surfaces as OccurrenceDeletedException instead of a stale
					// value.
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					var retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(obj.InBom);
					// The access is ended before returning so that _ID picks up the seal's current
					// ID.
					this.HpdAccessEnd(obj);
					return retValue;
				}
				catch (System.Exception e)
				{
					// Exceptions from HpdAccessBegin, such as ObjectInvalidException, pass through
					// ResolveAllExceptions like any other failure before they reach the caller.
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					// The old value is captured before the write because the storage command below
					// needs both values; for example, switching InBom from true to false gives
					// oldValue true and argVal false.
					bool oldValue = obj.InBom;
					// The PropertyInfo is looked up by name on the runtime type and also supplies
					// the name and attributes used for the command.
					System.Reflection.PropertyInfo prop = obj.GetType().GetProperty("InBom");
					var argVal = (bool)value.Value;
					prop.SetValue(obj, argVal);
					// uiTitle stays the property name only when InBom carries an EditorAttribute,
					// inherited ones included; with none, it becomes an empty string.
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string uiTitle = prop.Name;
					if ((attributes == null) || (attributes.Length == 0))
					{
						uiTitle = string.Empty;
					}
					// The new value is already on the seal at this point; the command receives
					// name, old value, new value and title, e.g. ("InBom", true, false, "InBom")
					// when an EditorAttribute is present.
					InvokePropertyStorageCommand(obj, prop.Name, oldValue, argVal, uiTitle);
					// HpdAccessEnd runs after the command, so _ID takes whatever ID the seal has
					// once the command was invoked.
					HpdAccessEnd(obj);
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		
		/// <summary>
		/// This property is read-only: it has no setter, and the cable unit comes from the
		/// GetCableUnit helper.
		/// </summary>
		public QUADATO.Harness.API.Occurrences.Interfaces.IOccCableUnit CableUnit
		{
			get
			{
				return this.GetCableUnit();
			}
		}
		
		public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
		{
			get
			{
				try
				{
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					// The API's QuadatoExport maps to the seal's P8Exportable member.
					var retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(obj.P8Exportable);
					this.HpdAccessEnd(obj);
					return retValue;
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
			set
			{
				try
				{
					// This setter follows the same steps as the InBom setter, applied to the
					// seal's P8Exportable member.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					bool oldValue = obj.P8Exportable;
					System.Reflection.PropertyInfo prop = obj.GetType().GetProperty("P8Exportable");
					var argVal = (bool)value.Value;
					prop.SetValue(obj, argVal);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string uiTitle = prop.Name;
					if ((attributes == null) || (attributes.Length == 0))
					{
						uiTitle = string.Empty;
					}
					InvokePropertyStorageCommand(obj, prop.Name, oldValue, argVal, uiTitle);
					HpdAccessEnd(obj);
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		
		/// <summary>Basic constructor.</summary>
		/// <param name="id">ID of the corresponding HPD object.</param>
		internal OccWdMultipleSeal(string id)
		: base(id)
		{
		}
		
		/// <summary>Returns the corresponding HPD object. Must be called in stay of all function to get the HPD object.</summary>
		/// <returns>The HPD object.</returns>
		internal OccMultiplePinSeal HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
		{
			// Check if the API is in the initialized state
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			
			// The lookup searches BaseOccurrence instances by _ID; an occurrence of another type
			// with that ID becomes null through the as-cast and is reported as not existing.
			OccMultiplePinSeal hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccMultiplePinSeal;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			
			// An object can still be found by ID after it leaves its organizer, so registration is
			// checked separately from existence.
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}
		
		/// <summary>Finishes the hpd access stay. Must be called to be able to call HpdAccessBegin again.</summary>
		/// <param name="hpdObject">The HPD object.</param>
		internal void HpdAccessEnd(OccMultiplePinSeal hpdObject)
		{
			// A null argument leaves _ID unchanged.
			if (hpdObject != null)
			{
				// Assign the potential new ID to the API instance.
				// New ID is needed if the created modification command is undone or redone.
				_ID = hpdObject.ID;
			}
		}
	}
}
