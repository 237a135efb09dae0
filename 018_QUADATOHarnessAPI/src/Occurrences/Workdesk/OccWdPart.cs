/*
 * Exposes a part occurrence (OccPart) to API callers, holding only the occurrence ID in _ID and
 * resolving the core OccPart on every direct access. Supplier, Manufacturer, electrical options,
 * anchoring, 3D export, transparency and material go through shared Get/Set helpers, and Position
 * and Rotation go through OccPartExtension, each of these setters rejecting null first. InBom,
 * QuadatoExport and Selectable work on the core part directly: HpdAccessBegin validates the API
 * state and the object, the value is read or written, and HpdAccessEnd refreshes _ID from the
 * part. Their setters assign through reflection, record the change with
 * InvokePropertyStorageCommand, and route every failure through
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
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
	/// <summary>Implementation class for the IOccPart interface.</summary>
	public class OccWdPart : BaseWdOccurrence, IOccPart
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
		/// Wire harness lookup and assignment are delegated wholly to the GetWireHarness and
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
				// ValidateNonNullArguments takes a lambda that builds the argument array, here
				// just the new value, and runs ahead of SetSupplier.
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
					// The part is looked up anew for every read, so a deleted or missing part
					// fails here instead of returning an old value.
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					var retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(obj.InBom);
					// Before returning, HpdAccessEnd copies the part's current ID into _ID.
					this.HpdAccessEnd(obj);
					return retValue;
				}
				catch (System.Exception e)
				{
					// Lookup failures from HpdAccessBegin and any other exception leave through
					// ResolveAllExceptions.
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					// oldValue must be read before SetValue overwrites it, because both values go
					// to the storage command.
					bool oldValue = obj.InBom;
					System.Reflection.PropertyInfo prop = obj.GetType().GetProperty("InBom");
					// value.Value is cast to bool; for example, a BooleanProperty holding true
					// writes true to InBom.
					var argVal = (bool)value.Value;
					prop.SetValue(obj, argVal);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string uiTitle = prop.Name;
					// With no EditorAttribute on InBom, the title passed on is empty; with one, it
					// is "InBom".
					if ((attributes == null) || (attributes.Length == 0))
					{
						uiTitle = string.Empty;
					}
					// The part already carries the new value here; switching InBom on sends
					// ("InBom", false, true, title) to the command.
					InvokePropertyStorageCommand(obj, prop.Name, oldValue, argVal, uiTitle);
					// This call runs after the command, so _ID reflects the part's ID once the
					// command has been invoked.
					HpdAccessEnd(obj);
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		
		public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
		{
			get
			{
				try
				{
					// QuadatoExport is read from the part's P8Exportable member, the same member
					// the setter writes.
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					bool oldValue = obj.P8Exportable;
					// The reflection lookup uses the part's own member name P8Exportable, not the
					// API name QuadatoExport.
					System.Reflection.PropertyInfo prop = obj.GetType().GetProperty("P8Exportable");
					var argVal = (bool)value.Value;
					prop.SetValue(obj, argVal);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string uiTitle = prop.Name;
					if ((attributes == null) || (attributes.Length == 0))
					{
						uiTitle = string.Empty;
					}
					// For example, turning QuadatoExport off on an exportable part passes
					// ("P8Exportable", true, false, title), naming the core member rather than the
					// API property.
					InvokePropertyStorageCommand(obj, prop.Name, oldValue, argVal, uiTitle);
					HpdAccessEnd(obj);
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		
		/// <summary>
		/// Selectable follows the same steps as InBom (begin, read or write, end), applied to the
		/// part's own Selectable member.
		/// </summary>
		public QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
		{
			get
			{
				try
				{
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					var retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(obj.Selectable);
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var obj = this.HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
					// The previous selectability is kept so the storage command gets both the old
					// and the new state.
					bool oldValue = obj.Selectable;
					System.Reflection.PropertyInfo prop = obj.GetType().GetProperty("Selectable");
					var argVal = (bool)value.Value;
					prop.SetValue(obj, argVal);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string uiTitle = prop.Name;
					if ((attributes == null) || (attributes.Length == 0))
					{
						uiTitle = string.Empty;
					}
					// Here the title is "Selectable" only if that member has an EditorAttribute;
					// otherwise, it is an empty string.
					InvokePropertyStorageCommand(obj, prop.Name, oldValue, argVal, uiTitle);
					HpdAccessEnd(obj);
				}
				catch (System.Exception e)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}
		
		/// <summary>
		/// Anchored, Exportable3D, Transparency and Material share one shape: the getter calls a
		/// helper, and the setter rejects null and then calls the matching Set helper.
		/// </summary>
		public QUADATO.Harness.API.ApiProperties.BooleanProperty Anchored
		{
			get { return this.GetAnchored(); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetAnchored(value);
			}
		}
		
		public QUADATO.Harness.API.ApiProperties.BooleanProperty Exportable3D
		{
			get { return this.GetExportable3D(); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetExportable3D(value);
			}
		}
		
		/// <summary>
		/// Transparency is carried as a DecimalProperty, unlike the boolean flags above.
		/// </summary>
		public QUADATO.Harness.API.ApiProperties.DecimalProperty Transparency
		{
			get { return this.GetTransparency(); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetTransparency(value);
			}
		}
		
		public QUADATO.Harness.API.DataStructures.Appearance.MaterialInfo Material
		{
			get { return this.GetMaterial(); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetMaterial(value);
			}
		}
		
		/// <summary>
		/// Position and Rotation pass this part to OccPartExtension; Position works with length
		/// values and Rotation with angle values.
		/// </summary>
		public QUADATO.Harness.API.ApiProperties.TransformProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Position
		{
			get { return QUADATO.Harness.API.Common.OccPartExtension.GetPosition(this); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				QUADATO.Harness.API.Common.OccPartExtension.SetPosition(this, value);
			}
		}
		
		public QUADATO.Harness.API.ApiProperties.TransformProperty<QUADATO.Harness.API.ApiProperties.AngleProperty> Rotation
		{
			get { return QUADATO.Harness.API.Common.OccPartExtension.GetRotation(this); }
			
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				QUADATO.Harness.API.Common.OccPartExtension.SetRotation(this, value);
			}
		}
		
		/// <summary>Basic constructor.</summary>
		/// <param name="id">ID of the corresponding HPD object.</param>
		internal OccWdPart(string id)
		: base(id)
		{
		}
		
		/// <summary>Returns the corresponding HPD object. Must be called in stay of all function to get the HPD object.</summary>
		/// <returns>The HPD object.</returns>
		internal OccPart HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
		{
			// Check if the API is in the initialized state
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				// This check comes first, so no lookup runs while the API is not initialized.
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			
			// The ID lookup over BaseOccurrence is cast to OccPart, so a missing ID and a
			// different occurrence type both end as ObjectInvalidException.
			OccPart hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccPart;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			
			// Being found by ID is not enough; the part must still be registered with its parent
			// organizer.
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}
		
		/// <summary>Finishes the hpd access stay. Must be called to be able to call HpdAccessBegin again.</summary>
		/// <param name="hpdObject">The HPD object.</param>
		internal void HpdAccessEnd(OccPart hpdObject)
		{
			// A null part leaves _ID as it is.
			if (hpdObject != null)
			{
				// Assign the potential new ID to the API instance.
				// New ID is needed if the created modification command is undone or redone.
				_ID = hpdObject.ID;
			}
		}
	}
}
