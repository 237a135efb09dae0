/*
 * Exposes a nailboard twist occurrence through the public API by wrapping an internal OccNTwist
 * that is looked up by ID on each access. Most accessors call HpdAccessBegin to check the API
 * state and fetch the live object, read or write one value, then call HpdAccessEnd, which copies
 * the object's current ID back into _ID. Setters capture the old value before writing and pass old
 * and new values to InvokePropertyStorageCommand, while the user-defined property setter instead
 * raises a property-grid update event. Color, Hatch, control points and electrical options are
 * delegated to shared helper methods. Exceptions are passed through
 * ExceptionResolver.ResolveAllExceptions and rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Twist occurrence of a nailboard.
    /// </summary>
    public class OccNbTwist : BaseNbDrawableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember, INbControlPath, IOcc2DControlPath
	{
		#region Properties

		#region InNailable

		/// <summary>
		/// Gets or sets the line pattern of the nbtwist.
		/// </summary>
		public ApiLinePattern LinePattern
		{
			get
			{
				ApiLinePattern result;
				try
				{
					OccNTwist hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = (ApiLinePattern)hpdObject.LinePattern;
					// HpdAccessEnd is only reached when the read succeeds, so a failing read
					// leaves _ID unchanged.
					this.HpdAccessEnd(hpdObject);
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
					OccNTwist hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old pattern is captured before assignment so the storage command
					// receives both the previous and the new value.
					LPattern hp = hpdObject.LinePattern;
					// Explicit conversion from the API pattern to the core LPattern type.
					LPattern hpDObj = (QUADATO.Harness.MathLib.Styling.LPattern)value;
					hpdObject.LinePattern = hpDObj;
					// Unlike the reflection-based setters below, the property name is a literal
					// and no menu argument is passed.
					this.InvokePropertyStorageCommand(hpdObject, "LinePattern", hp, hpDObj);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region InOccurrence2D

		/// <summary>
		/// Gets or sets the color of the nailboard twist.
		/// </summary>
		public ColorProperty Color
		{
			get
			{
				return this.GetColor();
			}
			set
			{
				this.SetColor(value);
			}
		}

		/// <summary>
		/// Gets the control point list.
		/// </summary>
		/// <returns>
		/// Returns the control point list.
		/// </returns>
		public IReadOnlyList<BaseNbControlPoint> GetControlPoints()
		{
			return ControlPath2DExtension.GetControlPointsNb(this);
		}

		#endregion

		#region InOccurrence

		/// <summary>
		/// Gets or sets the user-defined properties of this twist.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// If the access fails, the exception is rethrown, so this empty list is never
				// returned.
				BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Builds a fresh list on every get, wrapping each core property as a
					// UserDefinedProperty with the same name and an API property made by
					// ApiObjectFactory.
					properties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select((QUADATO.Harness.Core.Props.Property p) => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
					properties.RaiseListChangedEvents = true;
					// Edits to the returned list do not write back directly; they reach the
					// occurrence only through the ChangeUserDefinedProperties handler.
					properties.ListChanged += this.ChangeUserDefinedProperties;
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return properties;
			}
			set
			{
				try
				{
					// An entry counts as a duplicate when another entry has the same Name and the
					// same runtime type of Property. For example, two entries named "A" holding
					// properties of the same type are rejected, while the same name with different
					// property types passes. The check runs before the core object is fetched, so
					// a rejected list changes nothing.
					if (value.ToList().Exists((UserDefinedProperty p) => value.Count((UserDefinedProperty r) => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					PropertyList hp = new PropertyList();
					// The whole core list is replaced by the converted entries, not merged with
					// the existing properties.
					hp.AddRange(value.Select((UserDefinedProperty p) => p.CreateHpDUserDefinedProperty()).ToList());
					PropertyList hpDObj = hpdObject.Properties = hp;
					// Notifies the property grid through the event provider, passing the parent
					// organizer and the property name, rather than issuing a storage command.
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
					{
						hpdObject.ParentOrganizer,
						"Properties"
					});
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region InOccurrence2D

		/// <summary>
		/// Gets or sets whether the nailboard twist is selectable.
		/// </summary>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty result2;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result2 = new BooleanProperty(hpdObject.Selectable);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result2;
			}
			set
			{
				try
				{
					// A null value is rejected before the core object is touched.
					Validations.ValidateNonNullArguments(() => new object[]
					{
						value
					});
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool hp = hpdObject.Selectable;
					// value.Value is unboxed to bool; any other underlying type throws here and is
					// resolved by the catch below.
					bool hpDObj = (bool)value.Value;
					// The property is looked up by reflection so its PropertyInfo can supply both
					// the name and the attribute check.
					PropertyInfo pi = hpdObject.GetType().GetProperty("Selectable");
					pi.SetValue(hpdObject, hpDObj);
					// The menu argument is the property name only when the property carries an
					// EditorAttribute, including inherited ones; otherwise it is an empty string.
					string menu = ((pi.GetCustomAttributes(typeof(EditorAttribute), true).Length == 0) ? string.Empty : pi.Name);
					this.InvokePropertyStorageCommand(hpdObject, pi.Name, hp, hpDObj, menu);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region InNailboardNail

		/// <summary>
		/// Gets or sets the line thickness.
		/// </summary>
		public LengthProperty LineThickness
		{
			get
			{
				LengthProperty result2;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Line thickness is read from the core Width_VH value holder.
					result2 = new LengthProperty(hpdObject.Width_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result2;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[]
					{
						value
					});
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					QUADATO.Harness.Core.Props.ValueHolder hp = hpdObject.Width_VH;
					// The new value holder comes from the LengthProperty and is stored as the
					// Width_VH property.
					QUADATO.Harness.Core.Props.ValueHolder hpDObj = value.GetValueHolder();
					PropertyInfo pi = hpdObject.GetType().GetProperty("Width_VH");
					pi.SetValue(hpdObject, hpDObj);
					string menu = ((pi.GetCustomAttributes(typeof(EditorAttribute), true).Length == 0) ? string.Empty : pi.Name);
					this.InvokePropertyStorageCommand(hpdObject, pi.Name, hp, hpDObj, menu);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region InElectricalMember

		/// <summary>
		/// Gets the list of electrical options which are assigned to the connected PropertySite.
		/// </summary>
		public IList<ElectricalOption> ElectricalOptions
		{
			get
			{
				return this.GetElectricalOptions();
			}
		}

		#endregion

		#region InDWDisableDisplayOccurrence

		/// <summary>
		/// Gets or sets the value indicating that the twist should not be hidden by DW.
		/// </summary>
		public BooleanProperty AvoidDisplayConfiguration
		{
			get
			{
				BooleanProperty result2;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API name AvoidDisplayConfiguration maps to the core
					// AvoidApplyDisplayConfiguration flag.
					result2 = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result2;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[]
					{
						value
					});
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool hp = hpdObject.AvoidApplyDisplayConfiguration;
					bool hpDObj = (bool)value.Value;
					// Same reflection pattern as Selectable, so the menu value depends on the
					// attributes of AvoidApplyDisplayConfiguration.
					PropertyInfo pi = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
					pi.SetValue(hpdObject, hpDObj);
					string menu = ((pi.GetCustomAttributes(typeof(EditorAttribute), true).Length == 0) ? string.Empty : pi.Name);
					this.InvokePropertyStorageCommand(hpdObject, pi.Name, hp, hpDObj, menu);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region InNBBasePathExtended

		/// <summary>
		/// Gets the length of the twist.
		/// </summary>
		public LengthProperty Length
		{
			get
			{
				LengthProperty result;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only; the length is wrapped from the core Length_VH value holder.
					result = new LengthProperty(hpdObject.Length_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		/// <summary>
		/// Gets the property of the outside diameter value holder.
		/// </summary>
		public LengthProperty OutsideDiameter
		{
			get
			{
				LengthProperty result;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only; wraps the core OutsideDiameter_VH value holder.
					result = new LengthProperty(hpdObject.OutsideDiameter_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		#endregion

		#region InOccurrence2D

		/// <summary>
		/// Gets or sets the hatch information.
		/// </summary>
		/// <remarks>
		/// Color property will be returned as an null color (default) by default.
		/// Color property should be set to an valid color which will be used for the hatch.
		/// </remarks>
		public QUADATO.Harness.API.DataStructures.Appearance.HatchInfo Hatch
		{
			get
			{
				return this.GetHatch();
			}
			set
			{
				this.SetHatch(value);
			}
		}

		#endregion

		#region InNTwist

		/// <summary>
		/// Gets the twist factor.
		/// </summary>
		public DecimalProperty TwistFactor
		{
			get
			{
				DecimalProperty result;
				try
				{
					OccNTwist hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only; wraps the core TwistFactor_VH value holder as a DecimalProperty.
					result = new DecimalProperty(hpdObject.TwistFactor_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// The wrapper holds only the ID passed to the base class; the core object is resolved on
		/// each access.
		/// </summary>
		internal OccNbTwist(string id) : base(id)
		{
		}

		#endregion

		#region Methods

		internal OccNTwist HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// The API state is checked before any lookup, so no occurrence is read while the API
			// is not initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// The ID is resolved through the SelfControler registry of base occurrences, and the
			// "as" cast yields null when the ID belongs to a different occurrence type.
			OccNTwist hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNTwist;
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurance = hpdObject;
			if (hpdObject == null)
			{
				// Both a missing ID and an occurrence of another type end up in this exception.
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}
			// An occurrence that still exists but is no longer registered with its parent
			// organizer is reported as deleted, unless it is an OccBaseNailStatic.
			if (occurance != null && !occurance.ParentOrganizer.IsOccRegistered(occurance) && !(occurance is OccBaseNailStatic))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}

		internal void HpdAccessEnd(OccNTwist hpdObject)
		{
			if (hpdObject != null)
			{
				// The core object's ID is written back so the next lookup uses it.
				this._ID = hpdObject.ID;
			}
		}

		#endregion
	}
}
