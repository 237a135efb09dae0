using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// Class, that represents a bundle in a cable drawing.
	/// </summary>
	public class OccCdBundle : BaseCdDrawableOccurrence, I2DStyleableOccurrence, IUserDefinedProperties, IReadOnlyElectricalOptionsMember, ICdOverriddenDirection, ICdControlPath, IOcc2DControlPath
	{
		/// <summary>
		/// Gets or sets the occurrence LinePattern.
		/// </summary>
		/// <value>The LinePattern.</value>
		public ApiLinePattern LinePattern
		{
			get
			{
				// Assigned inside the try so that any failure is rethrown through
				// ExceptionResolver rather than returning a default pattern.
				ApiLinePattern linePattern;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return linePattern;
			}
			set
			{
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The old value is read before the write so the undo command can restore it.
					LPattern oldValue = hpdObject.LinePattern;
					LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
					hpdObject.LinePattern = newValue;
					// The last argument is null here, while the other setters pass the property
					// name or an empty string.
					InvokePropertyStorageCommand(hpdObject, nameof(LinePattern), oldValue, newValue, null);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="ICdControlPoint"/>s of the <see cref="ICdControlPath" />.
		/// </summary>
		/// <value>The ControlPoints.</value>
		public IReadOnlyList<ICdControlPoint> GetControlPoints() => this.GetControlPointsCd();

		/// <summary>
		/// Gets or sets the user defined properties.
		/// </summary>
		/// <value>The user defined properties.</value>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// Starts as an empty list, but any exception is rethrown below, so callers never
				// receive this empty instance.
				BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Each stored property is wrapped in a new API object, so editing an element
					// of this list changes nothing until ChangeUserDefinedProperties runs.
					userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
					userDefinedProperties.RaiseListChangedEvents = true;
					// Changes made to the returned list are written back through this handler. A
					// list built by the caller is not hooked up and must be assigned through the
					// setter.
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
					// A name may repeat only with a different property type. For example, two text
					// properties both named "Part" are rejected, while one text and one length
					// property named "Part" are accepted. This check is quadratic in the list size
					// and runs before the object is touched, so a rejected list leaves the
					// properties unchanged.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// The whole list is replaced, so any property missing from value is removed.
					// An empty list clears all properties.
					hpdObject.Properties = propertyList;

					// Unlike the other setters, this records no undo command. It only raises the
					// PropGrid_Update event for the parent organizer.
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
		/// Gets or sets the occurrence Selectable.
		/// </summary>
		/// <value>The Selectable.</value>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty selectable;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					selectable = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return selectable;
			}
			set
			{
				try
				{
					// A null value is rejected here, before the stored object is read, so nothing
					// is changed.
					Validations.ValidateNonNullArguments(() => new object[] { value });

					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					bool oldValue = hpdObject.Selectable;
					// The cast throws if value holds no bool. That happens before any write, so
					// the object stays unchanged.
					bool newValue = (bool)value.Value;

					// Writing through reflection lets the EditorAttribute lookup below use the
					// same PropertyInfo as the write.
					var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
					propertyInfo.SetValue(hpdObject, newValue);

					object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyName = propertyInfo.Name;
					// Without an EditorAttribute the display name passed to the undo command is
					// empty. The internal property name is still passed as the key.
					if (customAttributes == null || customAttributes.Length == 0)
					{
						propertyName = string.Empty;
					}
					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Gets and sets the line thickness of this styleable object.
		/// </summary>
		/// <value>The thickness of the line, measured from the centerline.</value>
		public LengthProperty LineThickness
		{
			get
			{
				LengthProperty lineThickness;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					lineThickness = new LengthProperty(hpdObject.LineW_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return lineThickness;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = hpdObject.LineW_VH;
					// Stored as the value holder taken from the argument, so the unit travels with
					// the number.
					var newValue = value.GetValueHolder();

					var propertyInfo = hpdObject.GetType().GetProperty("LineW_VH");
					// The assignment comes before InvokePropertyStorageCommand, so the command
					// receives a value that is already applied.
					propertyInfo.SetValue(hpdObject, newValue);

					object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyName = propertyInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						propertyName = string.Empty;
					}
					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Specifies whether the display options ('Display In Color Configuration') should be applied to the drawing element.
		/// </summary>
		/// <value>The value of the parameter 'Avoid application of display options'.</value>
		public BooleanProperty AvoidDisplayConfiguration
		{
			get
			{
				BooleanProperty avoidDisplayConfiguration;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					avoidDisplayConfiguration = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return avoidDisplayConfiguration;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
					bool newValue = (bool)value.Value;

					var propertyInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
					propertyInfo.SetValue(hpdObject, newValue);

					object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyName = propertyInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						propertyName = string.Empty;
					}
					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="ElectricalOption"/>s of this object.
		/// </summary>
		/// <value>The electrical options.</value>
		public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

		/// <summary>
		/// Gets or sets the occurrence Color.
		/// </summary>
		/// <value>The Color.</value>
		public ColorProperty Color
		{
			get
			{
				ColorProperty color;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					color = new ColorProperty(hpdObject.ColorMajor);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return color;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					FlexColor oldValue = hpdObject.ColorMajor;
					// The System.Drawing.Color is wrapped in a new FlexColor, so the old and new
					// values recorded for undo are separate objects.
					FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);

					var propertyInfo = hpdObject.GetType().GetProperty("ColorMajor");
					propertyInfo.SetValue(hpdObject, newValue);

					object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyName = propertyInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						propertyName = string.Empty;
					}
					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw ExceptionResolver.ResolveAllExceptions(exception);
				}
			}
		}

		/// <summary>
		/// Gets the total length of this control path.
		/// </summary>
		/// <value>The total length of this control path.</value>
		public LengthProperty Length
		{
			get
			{
				LengthProperty length;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only, because the length comes from the stored object and has no setter
					// here.
					length = new LengthProperty(hpdObject.Length_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return length;
			}
		}

		/// <summary>
		/// Gets the outside diameter property used to calculate the total end length of a control path.
		/// </summary>
		/// <value>The outside diameter property.</value>
		public LengthProperty OutsideDiameter
		{
			get
			{
				LengthProperty outsideDiameter;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return outsideDiameter;
			}
		}

		/// <summary>
		/// Gets or sets the occurrence Hatch.
		/// </summary>
		/// <value>The Hatch.</value>
		public HatchInfo Hatch
		{
			get => this.GetHatch();
			set => this.SetHatch(value);
		}

		/// <summary>
		/// Gets the electrical class of this control path.
		/// This is used to determine terminal compatibility.
		/// </summary>
		/// <value>The electrical class.</value>
		public TextProperty ElectricalClass
		{
			get
			{
				TextProperty electricalClass;
				try
				{
					OccCBundle hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					electricalClass = new TextProperty(hpdObject.ElClass);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return electricalClass;
			}
		}

		/// <summary>
		/// Gets and sets the OverriddenDirection.
		/// </summary>
		/// <value>The direction of bending edge in which the outside bend area is located.</value>
		public ApiBendEdgeDirection OverriddenDirection
		{
			get => this.GetOverriddenDirection();
			set => this.SetOverriddenDirection(value);
		}


		/// <summary>
		/// Constructor with initialization.
		/// </summary>
		internal OccCdBundle(string id) : base(id)
		{
		}

		/// <summary>
		/// HPD access begin method.
		/// </summary>
		/// <returns>The validated HPD object.</returns>
		internal OccCBundle HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Every accessor starts here, so all reads and writes fail with this exception until
			// the API is initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

			// The wrapper holds only an ID. It looks up the live object on each call and never
			// keeps a reference to it.
			OccCBundle hpdObject = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCBundle;
			if (hpdObject == null)
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			// A static nail object passes even when its organizer does not list it as registered.
			// Any other unregistered object is treated as deleted.
			if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

			return hpdObject;
		}

		/// <summary>
		/// HPD access end method
		/// </summary>
		/// <param name="hpdObject">The validated HPD object.</param>
		internal void HpdAccessEnd(OccCBundle hpdObject)
		{
			// Refresh the ID in case of swap operation (same ID might be refered to a new hpd instance).
			if (hpdObject != null)
				_ID = hpdObject.ID;
		}
	}
}
