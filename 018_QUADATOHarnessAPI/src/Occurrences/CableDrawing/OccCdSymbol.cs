/*
 * Exposes a library symbol occurrence through the API by holding only its ID and resolving the
 * internal OccNSymbolLib on each access. Every accessor calls HpdAccessBegin, which checks the API
 * state and that the occurrence exists and is still registered. It then reads or writes, and calls
 * HpdAccessEnd to copy the object's ID back into _ID. Any exception thrown inside an accessor body
 * is passed through ExceptionResolver.ResolveAllExceptions before it is rethrown. Scalar setters
 * change the internal property and then report old and new values to InvokePropertyStorageCommand,
 * while the user-defined property setter replaces the whole list and raises a property grid update
 * event.
 */
using System;
using System.Linq;
using System.ComponentModel;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Common;
using VH = QUADATO.Harness.Core.Props.ValueHolder;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// Holds no symbol data of its own; every member reaches the occurrence through the inherited
	/// _ID.
	/// </summary>
	public class OccCdSymbol : BaseCdSymbol, I2DLibrarySymbol, I2DSymbol
	{
		public override QUADATO.Harness.API.DataStructures.LayerInfo Layer
		{
			get
			{
				QUADATO.Harness.API.DataStructures.LayerInfo result;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The stored layer ID is matched against the layer manager's list; if no layer
					// has that ID, the getter returns null rather than throwing.
					var layer = hpdObject.Layer_UI.GetLayerManager().Layers
						.FirstOrDefault(l => l.ID == hpdObject.LayerId);
					result = layer == null ? null : new QUADATO.Harness.API.DataStructures.LayerInfo(layer);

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
					// A null LayerInfo is rejected before the occurrence is looked up.
					Validations.ValidateNonNullArgument(() => new[] { value });

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldPropertyValue = hpdObject.Layer_UI;
					// Only the layer ID is carried over into a fresh LayerDataStorage, which
					// replaces the old instance instead of editing it, so the old instance can
					// still be passed as the previous value below.
					var newPropertyValue = new QUADATO.Harness.ProjectCore.LayerDataStorage(null)
					{
						LayerId = value.Id
					};
					hpdObject.Layer_UI = newPropertyValue;
					// The change is reported with the old and new storage objects after the
					// assignment has already been made.
					InvokePropertyStorageCommand(hpdObject, "Layer_UI", oldPropertyValue, newPropertyValue);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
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

					// Builds a new list on every read, pairing each stored property's name with an
					// API property made by ApiObjectFactory.
					result = new BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(hpdObject.Properties.Select(p =>
						new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName,
						ApiObjectFactory.CreateApiProperty(p))).ToList());
					result.RaiseListChangedEvents = true;
					// Each edit to the returned list raises ListChanged and calls
					// ChangeUserDefinedProperties; assigning the property is the other way to
					// write.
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
					// Rejects the list if any name appears more than once with the same property
					// runtime type. For example, two "Color" entries that are both TextProperty
					// throw, while "Color" as TextProperty and as DecimalProperty pass. The check
					// runs before the occurrence is looked up, so nothing changes on failure.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The stored list is replaced as a whole, so properties missing from value are
					// dropped.
					var properties = new QUADATO.Harness.Core.Props.Collections.PropertyList();

					properties.AddRange(value.Select(p =>
						p.CreateHpDUserDefinedProperty()).ToList());
					hpdObject.Properties = properties;
					// Notifies the property grid with the parent organizer and the name
					// "Properties"; this path does not go through InvokePropertyStorageCommand as
					// the scalar setters do.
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

		public override BooleanProperty Selectable
		{
			get
			{
				BooleanProperty result;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdObject.Selectable);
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
					Validations.ValidateNonNullArguments(() => new[] { value });

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					bool oldPropertyValue = hpdObject.Selectable;
					// The API value is cast to bool, and the write goes through reflection so that
					// the same PropertyInfo can be checked for an EditorAttribute.
					bool newPropertyValue = (bool)value.Value;
					var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
					propertyInfo.SetValue(hpdObject, newPropertyValue);

					// The last argument to InvokePropertyStorageCommand is the property name only
					// when the property carries an EditorAttribute, inherited ones included;
					// otherwise it is an empty string.
					var attributeInfo = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var propertyName = propertyInfo.Name;

					if ((attributeInfo == null) || (attributeInfo.Length == 0))
					{
						propertyName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		public override QUADATO.Harness.API.ApiProperties.AngleProperty Rotation
		{
			get
			{
				QUADATO.Harness.API.ApiProperties.AngleProperty result;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Rotation is kept as a ValueHolder and wrapped in a new AngleProperty on each
					// read.
					result = new QUADATO.Harness.API.ApiProperties.AngleProperty(hpdObject.Rotation_VH);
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
					Validations.ValidateNonNullArguments(() => new[] { value });

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					VH oldPropertyValue = hpdObject.Rotation_VH;
					VH newPropertyValue = value.GetValueHolder();
					// Uses the same reflection and EditorAttribute pattern as Selectable, applied
					// to the ValueHolder-backed Rotation_VH.
					var propertyInfo = hpdObject.GetType().GetProperty("Rotation_VH");
					propertyInfo.SetValue(hpdObject, newPropertyValue);

					var attributeInfo = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var propertyName = propertyInfo.Name;

					if ((attributeInfo == null) || (attributeInfo.Length == 0))
					{
						propertyName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		public override QUADATO.Harness.API.ApiProperties.DecimalProperty Scale
		{
			get
			{
				QUADATO.Harness.API.ApiProperties.DecimalProperty result;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new QUADATO.Harness.API.ApiProperties.DecimalProperty(hpdObject.Scale_VH);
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
					Validations.ValidateNonNullArguments(() => new[] { value });

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					VH oldPropertyValue = hpdObject.Scale_VH;
					VH newPropertyValue = value.GetValueHolder();
					// Uses the same pattern again, here on Scale_VH with the ValueHolder taken
					// from the DecimalProperty.
					var propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
					propertyInfo.SetValue(hpdObject, newPropertyValue);

					var attributeInfo = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var propertyName = propertyInfo.Name;

					if ((attributeInfo == null) || (attributeInfo.Length == 0))
					{
						propertyName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		public override QUADATO.Harness.API.ApiProperties.BooleanProperty AvoidDisplayConfiguration
		{
			get
			{
				QUADATO.Harness.API.ApiProperties.BooleanProperty result;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API name AvoidDisplayConfiguration maps to the internal
					// AvoidApplyDisplayConfiguration flag.
					result = new QUADATO.Harness.API.ApiProperties.BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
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
					Validations.ValidateNonNullArguments(() => new[] { value });

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					bool oldPropertyValue = hpdObject.AvoidApplyDisplayConfiguration;
					bool newPropertyValue = (bool)value.Value;
					var propertyInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
					propertyInfo.SetValue(hpdObject, newPropertyValue);

					var attributeInfo = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var propertyName = propertyInfo.Name;

					if ((attributeInfo == null) || (attributeInfo.Length == 0))
					{
						propertyName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Only the ID is stored here. The occurrence is not looked up until the first access, so
		/// an invalid ID only surfaces then.
		/// </summary>
		internal OccCdSymbol(string id) : base(id) { }

		/// <summary>
		/// Resolves _ID to the internal symbol on every call. It throws if the API is not
		/// initialized, if no occurrence has the ID or that occurrence is not an OccNSymbolLib, or
		/// if its organizer no longer registers it. OccBaseNailStatic objects are the exception and
		/// are returned even when unregistered.
		/// </summary>
		internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSymbolLib HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			var occ = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.FindInstance(_ID) as
				QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSymbolLib;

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
		/// Copies the object's current ID back into _ID so the wrapper keeps following the same
		/// occurrence; a null object leaves _ID unchanged.
		/// </summary>
		internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSymbolLib hpdObject)
		{
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
	}
}
