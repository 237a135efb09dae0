/*
 * Exposes a workspace image occurrence through the public API by forwarding its properties to a
 * backing OccImage, which is looked up by ID rather than held. The hand-written accessors call
 * HpdAccessBegin to resolve and check the backing object, read or write one of its members, then
 * call HpdAccessEnd so the stored ID follows any change on the backing object. Setters convert the
 * API wrapper to the raw value, assign it by reflection and pass old and new values to
 * InvokePropertyStorageCommand. Failures in these accessors are routed through ExceptionResolver
 * before being rethrown, while user-defined properties, electrical options, position and rotation
 * go through shared helper methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Projects.Documents;
using IUserDefinedProperty = QUADATO.Harness.API.Occurrences.Interfaces.IUserDefinedProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Represents a image occurrence in the workspace.
	/// </summary>
	public class OccWsImage : BaseWsOccurrence, IOccImage
	{
		#region IUserDefinedName Members

		/// <inheritdoc />
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// User-defined properties are read and written through shared helper methods, not
			// through HpdAccessBegin in this class.
			get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}

		#endregion

		#region IElectricalOptionsMember Members

		/// <inheritdoc />
		public IList<ElectricalOption> ElectricalOptions
		{
			get { return this.GetElectricalOptions(); }
			set
			{
				// A null list is rejected here, before SetElectricalOptions is reached.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetElectricalOptions(value);
			}
		}

		#endregion

		#region IGraphicalOccurrence Members

		/// <inheritdoc />
		public BooleanProperty Selectable
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				// Getter pattern repeated by the wrapped properties below: resolve the backing
				// occurrence, copy one member into a new API property object, then refresh the ID;
				// the returned wrapper holds a copied bool, so changing it does not touch the
				// occurrence.
				BooleanProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					retvalue = new BooleanProperty(_OccImage.Selectable);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					// Exceptions from HpdAccessBegin as well as from the read end up here;
					// HpdAccessEnd is not reached on that path, so the stored ID is refreshed only
					// when the read succeeds.
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					// Validation sits inside the try, so a null argument is also reported through
					// ExceptionResolver.
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old value is captured before the write so that both values can be passed
					// to InvokePropertyStorageCommand afterwards.
					var oldValue = _OccImage.Selectable;
					// Unboxing throws when the wrapper's Value is null or not a bool, and the
					// catch block resolves that exception.
					var newValue = (bool)value.Value;
					// The PropertyInfo is fetched by nameof, so the reflective write and the
					// attribute check below target the same member.
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.Selectable));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					// PropertyIdentifier stays the member name only when the member carries an
					// EditorAttribute, inherited ones included; without one, an empty string is
					// passed along instead of the name.
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					// Called after the new value is already on the backing object, with the member
					// name, previous value, new value and identifier.
					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					// Reached only when every step above succeeded.
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region ITranslatable Members

		/// <inheritdoc />
		public TransformProperty<LengthProperty> Position
		{
			get { return this.GetPosition(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetPosition(value);
			}
		}

		#endregion

		#region IRotateable Members

		/// <inheritdoc />
		public TransformProperty<AngleProperty> Rotation
		{
			get { return this.GetRotation(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetRotation(value);
			}
		}

		#endregion

		#region IOccImage Members

		/// <inheritdoc />
		public LengthProperty Width
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				LengthProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The width is read from the value-holder member Width_VH rather than from a
					// plain number.
					retvalue = new LengthProperty(_OccImage.Width_VH);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccImage.Width_VH;
					// GetValueHolder turns the API length into the value-holder form that Width_VH
					// stores; the rest follows the Selectable setter's order.
					var newValue = value.GetValueHolder();
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.Width_VH));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccImage);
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
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				LengthProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Height is read from Height_VH in the same way the width is read from
					// Width_VH.
					retvalue = new LengthProperty(_OccImage.Height_VH);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccImage.Height_VH;
					// Same flow as Width, with the value holder written to Height_VH.
					var newValue = value.GetValueHolder();
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.Height_VH));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public BooleanProperty AspectRatio
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				BooleanProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// AspectRatio is exposed from the backing KeepAspectRatio flag.
					retvalue = new BooleanProperty(_OccImage.KeepAspectRatio);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccImage.KeepAspectRatio;
					// Same flow as Selectable, but the bool is written to KeepAspectRatio.
					var newValue = (bool)value.Value;
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.KeepAspectRatio));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public BooleanProperty Border
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				BooleanProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Border maps to the backing UseBorder flag.
					retvalue = new BooleanProperty(_OccImage.UseBorder);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccImage.UseBorder;
					// Same flow as Selectable, writing the bool to UseBorder.
					var newValue = (bool)value.Value;
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.UseBorder));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public ColorProperty BorderColor
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				ColorProperty retvalue;
				try
				{ var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The backing BorderColor is handed to the ColorProperty constructor as it is
					// stored.
					retvalue = new ColorProperty(_OccImage.BorderColor);
					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccImage = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccImage.BorderColor;
					// Value is cast to System.Drawing.Color and wrapped in FlexColor, the form
					// assigned to the backing member; a Value that is not a Color makes the cast
					// throw inside the try.
					var newValue = new FlexColor((System.Drawing.Color)value.Value);
					var property = _OccImage.GetType().GetProperty(nameof(OccImage.BorderColor));
					property.SetValue(_OccImage, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccImage, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccImage);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="OccWsImage"/> class.
		/// </summary>
		/// <param name="id">Identifier of the occurrence.</param>
		internal OccWsImage(string id)
			: base(id)
		{
		}

		#endregion

		#region HPD Access

		/// <summary>
		/// Resolves the backing OccImage for _ID through three ordered guards: the API must be
		/// initialized, the ID must map to an OccImage, and that object must still be registered
		/// with its organizer. Each failing guard throws its own exception type, which the callers
		/// in this class pass through ExceptionResolver.
		/// </summary>
		[DebuggerStepThrough]
		internal OccImage HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The as cast yields null both for an unknown ID and for an ID belonging to an
			// occurrence of another type, so both cases become ObjectInvalidException.
			var retvalue = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccImage;
			if (retvalue == null)
			{
				throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// Object should be registered in the overall document object
			if (retvalue.ParentOrganizer.IsOccRegistered(retvalue) == false)
			{
				// An object can still be found by ID after it has left its document, and this
				// guard reports that case as OccurrenceDeletedException.
				throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return retvalue;
		}

		/// <summary>
		/// Called after a successful access to copy the backing object's current ID into _ID, so
		/// the next lookup uses the new ID if it changed; a null argument leaves _ID unchanged.
		/// </summary>
		[DebuggerStepThrough]
		internal void HpdAccessEnd(OccImage hpdObject)
		{
			// update id if changed
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}

		#endregion
	}
}
