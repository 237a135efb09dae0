/*
 * Exposes an auxiliary support plane occurrence through the public API, resolving the core
 * OccSupportPlane by _ID on every property access. Position, anchoring, rotation and user-defined
 * properties call helper methods after a null check. Color, Width and Height read and write the
 * core object directly, between HpdAccessBegin and HpdAccessEnd. Each direct write captures the
 * old value, sets the new one by reflection and hands both to InvokePropertyStorageCommand.
 * Failures are rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using hpdM = QUADATO.Harness.ProjectCore;
using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// The class for OccWsAuxiliaryPlane.
	/// </summary>
	public class OccWsAuxiliaryPlane : BaseWsAuxiliaryObject, IOccAuxiliaryPlane
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OccWsAuxiliaryPlane"/> class.
		/// </summary>
		/// <param name="id">The unique id of the object</param>
		internal OccWsAuxiliaryPlane(string id)
			: base(id)
		{
		}

        #region IUserDefinedProperties Members
        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
			get => this.GetUserDefinedProperties();
			set => this.SetUserDefinedProperties(value);
        }
        #endregion

        #region ITranslatable Members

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
        #endregion

        #region IRotateable Members

		/// <inheritdoc />
		public TransformProperty<AngleProperty> Rotation
		{
			get => this.GetRotation();

			set
			{
				// A null rotation is rejected before the helper runs, outside any try block, so
				// that exception does not go through ExceptionResolver here.
				Validations.ValidateNonNullArguments(() => value);

				this.SetRotation(value);
			}
		}
		#endregion
		#region Properties

		/// <inheritdoc />
		public ColorProperty Color
		{
			get
			{
				ColorProperty result;

				try
				{
					// HpdAccessBegin throws when the API is not initialized or the plane is
					// missing or deleted; the catch resolves that exception and HpdAccessEnd is
					// skipped.
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new ColorProperty(hpdObj.Color);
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
					// The old color is captured before the write, so the storage command receives
					// the previous color and not the new one.
					var oldVal = hpdObj.Color;
					// Value is unboxed to System.Drawing.Color and wrapped in a FlexColor, which
					// is what the core Color property is set to; any other Value type fails the
					// cast.
					var newVal = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
					var pInfo = hpdObj.GetType().GetProperty("Color");
					pInfo.SetValue(hpdObj, newVal);
					// The property name is passed as internalName only when an EditorAttribute is
					// present; otherwise an empty string is passed.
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
		public LengthProperty Width
		{
			get
			{
				LengthProperty result;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Width is backed by the core Width_VH value.
					result = new LengthProperty(hpdObj.Width_VH);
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
					var oldVal = hpdObj.Width_VH;
					// GetValueHolder turns the LengthProperty into the value assigned to Width_VH
					// and later passed on as newVal.
					var newVal = value.GetValueHolder();
					var pInfo = hpdObj.GetType().GetProperty("Width_VH");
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
		public LengthProperty Height
		{
			get
			{
				LengthProperty result;

				try
				{
					var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new LengthProperty(hpdObj.Height_VH);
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
					var oldVal = hpdObj.Height_VH;
					var newVal = value.GetValueHolder();
					// Same write sequence as Width, targeting the core Height_VH property.
					var pInfo = hpdObj.GetType().GetProperty("Height_VH");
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
        #endregion

        #region Members

        internal hpdM.Occurrences.Auxiliary.OccSupportPlane HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// This check comes first, so no lookup happens while the API is not Initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The as cast gives null both for an unknown ID and for an occurrence of another type;
			// both cases end in ObjectInvalidException.
			hpdM.Occurrences.Auxiliary.OccSupportPlane obj = hpdM.SelfControler<hpdM.Occurrences.BaseOccurrence>.FindInstance(_ID) as hpdM.Occurrences.Auxiliary.OccSupportPlane;

			if (obj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// A plane that is found but no longer registered with its ParentOrganizer is reported
			// as deleted instead of being returned.
			if (!obj.ParentOrganizer.IsOccRegistered(obj))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return obj;
		}

		internal void HpdAccessEnd(hpdM.Occurrences.Auxiliary.OccSupportPlane hpdObject)
		{
			// A null argument leaves _ID unchanged; otherwise the core object's current ID is
			// stored for the next lookup.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
