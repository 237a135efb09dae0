/*
 * Exposes an auxiliary pin occurrence through the public API by looking up the core OccDummyPin
 * that matches the stored ID on every access. Each read starts with HpdAccessBegin, which checks
 * the API state, that the object exists and that it is still registered. It then wraps the core
 * value in an API property and ends with HpdAccessEnd, which copies the core object's ID back into
 * _ID. Each direct write reads the old core value, assigns the new one by reflection and passes
 * both to InvokePropertyStorageCommand. Any exception along the way is rethrown as whatever
 * ExceptionResolver.ResolveAllExceptions returns.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using System.Linq;
using hpdM = QUADATO.Harness.ProjectCore;
using System;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// The class for OccWsAuxiliaryPin.
	/// </summary>
	public class OccWsAuxiliaryPin : BaseWsPin, IOccAuxiliaryPin
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OccWsAuxiliaryPin"/> class.
		/// </summary>
		/// <param name="id">The unique id of the object</param>
		internal OccWsAuxiliaryPin(string id)
			: base(id)
		{
		}

		#region Properties
		/// <inheritdoc />
		public override TextProperty Name {
			get => base.Name;
			// Every assignment throws, so the name can only be read here; the getter still returns
			// the base value.
			set => throw new PropertyIsNotEnabledException("The name of the pin is read-only. Use ConnectionPointDesignations instead.", null);
		}

		#endregion

		#region Properties

		/// <summary>
		///  Gets a value indicating whether the element is flat.
		/// </summary>
		public override bool IsFlat => false;
		#endregion

		/// <summary>
		/// Enumerate functions for interface IReconnectable
		/// </summary>
		/// <returns>IEnumerable<IReconnectable>.</returns>
		public override IEnumerable<IReconnectable> GetConnectedWires() => Children.OfType<OccWsWireEnd>().Select(e => e.GetWire());

        #region IUserDefinedProperties Members
        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
			get => this.GetUserDefinedProperties();
			set => this.SetUserDefinedProperties(value);
        }
        #endregion

        #region IElectricalOptionsMember Members
        /// <inheritdoc />
        public IList<ElectricalOption> ElectricalOptions
		{
			get => this.GetElectricalOptions();
			set
			{
				// Null is rejected before the helper runs, and this check sits outside any try
				// block, so its exception is not passed through ExceptionResolver here.
				Validations.ValidateNonNullArguments(() => value);
				this.SetElectricalOptions(value);
			}
		}
		#endregion

		/// <inheritdoc />
        public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty result;

				try
				{
					// A missing, wrong-typed or deleted occurrence throws here and the catch
					// resolves it; HpdAccessEnd is then skipped, so _ID keeps its previous value.
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdObj.Selectable);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set
			{
				try
				{
					// The check sits inside the try, so a null argument is also rethrown through
					// ExceptionResolver.
					Validations.ValidateNonNullArguments(() => value);

					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old value must be read before SetValue below; read afterwards, it would
					// already equal the new value handed to the storage command.
					var oldVal = hpdObj.Selectable;
					// Unboxing fails unless Value holds a bool, and that exception is resolved by
					// the catch below.
					var newVal = (bool)value.Value;
					// Writing through a PropertyInfo lets the same object also supply the property
					// name and attributes used for the storage command.
					var pInfo = hpdObj.GetType().GetProperty("Selectable");
					pInfo.SetValue(hpdObj, newVal);
					object[] arrAttrs = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string internalName = pInfo.Name;
					// internalName keeps the property name only when the core property carries an
					// EditorAttribute; without one it is passed as an empty string.
					if (arrAttrs == null || arrAttrs.Length == 0)
					{
						internalName = string.Empty;
					}

					// The command receives both values after the core object already holds the new
					// one.
					InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldVal, newVal, internalName);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public BooleanProperty Anchored
		{
			get => this.GetAnchored();

			set
			{
				Validations.ValidateNonNullArguments(() => value);

				this.SetAnchored(value);
			}
		}

		/// <inheritdoc />
		public TransformProperty<LengthProperty> Position
		{
			get => this.GetPosition();

			set
			{
				Validations.ValidateNonNullArguments(() => value);

				this.SetPosition(value);
			}
		}

		/// <inheritdoc />
		public BooleanProperty Exportable3D
		{
			get => this.GetExportable3D();

			set
			{
				Validations.ValidateNonNullArguments(() => value);

				this.SetExportable3D(value);
			}
		}

		/// <inheritdoc />
		public LengthProperty FixedExtraLength
		{
			get
			{
				LengthProperty result;

				try
                {
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// FixedExtraLength is backed by the core AddOnLength value.
					result = new LengthProperty(hpdObj.AddOnLength);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set
			{
				try
				{					
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObj.AddOnLength;
					// GetValueHolder turns the LengthProperty into the value assigned to
					// AddOnLength and later passed on as newVal.
					var newVal = value.GetValueHolder();
					var pInfo = hpdObj.GetType().GetProperty("AddOnLength");
					pInfo.SetValue(hpdObj, newVal);
					object[] arrAttrs = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string internalName = pInfo.Name;
					if (arrAttrs == null || arrAttrs.Length == 0)
					{
						internalName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldVal, newVal, internalName);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public TextProperty FullPinName
		{
			get
			{
				TextProperty result;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new TextProperty(hpdObj.FullPinName);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}
		}

		/// <inheritdoc />
		public TextProperty ConnectionPointDesignations
		{
			get
			{
				TextProperty result;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// All designations are read as a single string from
					// ConnectionPointDesignationsString.
					result = new TextProperty(hpdObj.ConnectionPointDesignationsString);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);

					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObj.ConnectionPointDesignationsString;
					// Same write sequence as Selectable; the cast accepts a string or null in
					// Value.
					var newVal = (string)value.Value;
					var pInfo = hpdObj.GetType().GetProperty("ConnectionPointDesignationsString");
					pInfo.SetValue(hpdObj, newVal);
					object[] arrAttrs = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string internalName = pInfo.Name;
					if (arrAttrs == null || arrAttrs.Length == 0)
					{
						internalName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldVal, newVal, internalName);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public LengthProperty Radius
		{
			get
			{
				LengthProperty result;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Radius is backed by the core Radius_VH value.
					result = new LengthProperty(hpdObj.Radius_VH);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);

					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObj.Radius_VH;
					var newVal = value.GetValueHolder();
					var pInfo = hpdObj.GetType().GetProperty("Radius_VH");
					pInfo.SetValue(hpdObj, newVal);
					object[] arrAttrs = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string internalName = pInfo.Name;
					if (arrAttrs == null || arrAttrs.Length == 0)
					{
						internalName = string.Empty;
					}

					InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldVal, newVal, internalName);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#region Members

		internal hpdM.Occurrences.Designer.OccDummyPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Every accessor passes through this check, so any property use before the API is
			// Initialized throws.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The as cast yields null both for an unknown ID and for an occurrence that is not an
			// OccDummyPin, so both cases end in ObjectInvalidException.
			hpdM.Occurrences.Designer.OccDummyPin obj = hpdM.SelfControler<hpdM.Occurrences.BaseOccurrence>.FindInstance(_ID) as hpdM.Occurrences.Designer.OccDummyPin;

			if (obj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// An occurrence that is found but no longer registered with its ParentOrganizer is
			// reported as deleted instead of being returned.
			if (!obj.ParentOrganizer.IsOccRegistered(obj))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return obj;
		}

		internal void HpdAccessEnd(hpdM.Occurrences.Designer.OccDummyPin hpdObject)
		{
			// Null is ignored; otherwise _ID is refreshed from the core object, so later lookups
			// use the ID it now reports.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
