/*
 * Wraps one grid occurrence of the cable drawing for API callers, holding only its ID and
 * resolving the underlying OccNGrid again on every property access. Each accessor calls
 * HpdAccessBegin, which checks that the API is initialized and that the occurrence still exists
 * and is registered, then reads or writes the object, then calls HpdAccessEnd, which copies the
 * object's ID back into _ID. Setters write through reflection and pass the old and new values to
 * InvokePropertyStorageCommand. Line pattern, positions, columns and rows are delegated to
 * extension methods. Every exception is rethrown through ExceptionResolver.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	/// <summary>
	/// Represents a CD grid occurrence in the cable drawing.
	/// </summary>
	public class OccCdGrid : BaseCdGeometricObject, IOccGrid
	{
		/// <inheritdoc/>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				var list = new BindingList<UserDefinedProperty>();
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Each stored property becomes a UserDefinedProperty that pairs its name with
					// an API property built by ApiObjectFactory, so every get returns a freshly
					// built list.
					list = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName,
						ApiObjectFactory.CreateApiProperty(p))).ToList());
					list.RaiseListChangedEvents = true;
					// Edits the caller makes to the returned list are passed to
					// ChangeUserDefinedProperties; without this handler they would stay in the
					// detached list only.
					list.ListChanged += ChangeUserDefinedProperties;
					HpdAccessEnd(hpdObject);					
				}
				catch (Exception ex)
				{
					// Any exception from the lookup, the conversion or the handler setup goes
					// through ExceptionResolver.ResolveAllExceptions, and what it returns is
					// thrown.
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return list;
			}
			set
			{
				try
				{
					// An entry is a duplicate when another entry has the same Name and the same
					// runtime Property type. Two "Length" entries both holding LengthProperty
					// throw, but "Length" as a LengthProperty next to "Length" as a
					// DecimalProperty is allowed.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The whole property list is replaced, not merged, so any stored property
					// missing from value is dropped.
					var list = new PropertyList();
					list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					hpdObject.Properties = list;					
					// The grid update event names "Properties" and the parent organizer, and it is
					// raised after the new list is assigned so that listeners read the updated
					// properties.
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the selectable.
		/// </summary>
		/// <value>
		/// The selectable.
		/// </value>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty bp;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bp = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return bp;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObject.Selectable;
					// value.Value is cast to bool, so a non-boolean value throws here, and that
					// exception is then resolved below.
					var newVal = (bool)value.Value;

					// Setting the property by name through reflection lets the same PropertyInfo
					// supply both the name and the attributes used for the storage command.
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Selectable");
					propertyInfo.SetValue(hpdObject, newVal);

					// The fifth argument is the property's name only when it carries an
					// EditorAttribute (inherited attributes included); otherwise it is an empty
					// string, while the second argument is always the name.
					var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var propertyName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						propertyName = string.Empty;

					// oldVal was read before SetValue; reading it afterwards would make the old
					// and new values passed here identical.
					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the line thickness.
		/// </summary>
		/// <value>
		/// The line thickness.
		/// </value>
		public LengthProperty LineThickness
		{
			get
			{
				LengthProperty lp;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// LineThickness is backed by the occurrence's Width_VH value holder.
					lp = new LengthProperty(hpdObject.Width_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return lp;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObject.Width_VH;
					// The API length is turned into the occurrence's value-holder form before it
					// is written to Width_VH.
					var newVal = value.GetValueHolder();

					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
					propertyInfo.SetValue(hpdObject, newVal);

					var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var propertyName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						propertyName = string.Empty;

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the line pattern.
		/// </summary>
		/// <value>
		/// The line pattern.
		/// </value>
		public ApiLinePattern LinePattern
		{
			// Both accessors hand the work to extension methods, and the value is passed on
			// without a null check here.
			get => this.GetLinePattern();
			set => this.SetLinePattern(value);
		}
		
		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>
		/// The color.
		/// </value>
		public ColorProperty Color
		{
			get
			{
				ColorProperty cp;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					cp = new ColorProperty(hpdObject.Color);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return cp;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObject.Color;
					// The System.Drawing.Color inside value is wrapped in a FlexColor, the type
					// stored in the occurrence's Color.
					var newVal = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Color");
					propertyInfo.SetValue(hpdObject, newVal);

					var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var propertyName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						propertyName = string.Empty;

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		/// <value>
		/// The position.
		/// </value>
		public Transform2DProperty<LengthProperty> Position
		{
			get => this.GetPosition();
			set
			{
				// The null check runs before SetPosition. Unlike the other setters, this one does
				// not go through ExceptionResolver in this class.
				Validations.ValidateNonNullArguments(() => value);
				this.SetPosition(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the rotation.
		/// </summary>
		/// <value>
		/// The rotation.
		/// </value>
		public AngleProperty Rotation
		{
			get
			{
				AngleProperty ap;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					ap = new AngleProperty(hpdObject.Rotation_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return ap;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObject.Rotation_VH;
					// The angle is converted to the occurrence's value-holder form, and
					// Rotation_VH is set by reflection in the same way as the other setters.
					var newVal = value.GetValueHolder();

					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Rotation_VH");
					propertyInfo.SetValue(hpdObject, newVal);

					var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var propertyName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						propertyName = string.Empty;

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the scale.
		/// </summary>
		/// <value>
		/// The scale.
		/// </value>
		public DecimalProperty Scale
		{
			get
			{
				DecimalProperty dp;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					dp = new DecimalProperty(hpdObject.Scale_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return dp;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => value);
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldVal = hpdObject.Scale_VH;
					// Scale is stored as a value holder in Scale_VH, and the old holder is
					// captured first for the storage command.
					var newVal = value.GetValueHolder();

					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
					propertyInfo.SetValue(hpdObject, newVal);

					var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var propertyName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						propertyName = string.Empty;

					InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, propertyName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the point1 position.
		/// </summary>
		/// <value>
		/// The point1 position.
		/// </value>
		public Transform2DProperty<LengthProperty> Point1Position
		{
			get => this.GetPoint1Position();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				// Each of the four corner points is read and written through its own extension
				// method, after a null check on set.
				this.SetPoint1Position(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the point2 position.
		/// </summary>
		/// <value>
		/// The point2 position.
		/// </value>
		public Transform2DProperty<LengthProperty> Point2Position
		{
			get => this.GetPoint2Position();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				this.SetPoint2Position(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the point3 position.
		/// </summary>
		/// <value>
		/// The point3 position.
		/// </value>
		public Transform2DProperty<LengthProperty> Point3Position
		{
			get => this.GetPoint3Position();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				this.SetPoint3Position(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the point4 position.
		/// </summary>
		/// <value>
		/// The point4 position.
		/// </value>
		public Transform2DProperty<LengthProperty> Point4Position
		{
			get => this.GetPoint4Position();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				this.SetPoint4Position(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the columns.
		/// </summary>
		/// <value>
		/// The columns.
		/// </value>
		public UnsignedIntegerProperty Columns
		{
			// Column and row counts also go through extension methods, with the same null check
			// before setting.
			get => this.GetColumns();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				this.SetColumns(value);
			}
		}
		
		/// <summary>
		/// Gets or sets the rows.
		/// </summary>
		/// <value>
		/// The rows.
		/// </value>
		public UnsignedIntegerProperty Rows
		{
			get => this.GetRows();
			set
			{
				Validations.ValidateNonNullArguments(() => value);
				this.SetRows(value);
			}
		}

		/// <summary>
		/// Only the ID is stored; the underlying occurrence is looked up from it on each access.
		/// </summary>
		internal OccCdGrid(string id) : base(id)
		{
		}

		/// <summary>
		/// Resolves _ID to the live OccNGrid. It throws when the API is not initialized, when no
		/// occurrence of that ID and type exists, or when the occurrence is no longer registered
		/// with its organizer.
		/// </summary>
		internal OccNGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The lookup goes through the SelfControler registry by ID. An ID that belongs to an
			// occurrence of another type also yields null after the cast, so it is reported as not
			// existing.
			var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNGrid;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			var tempObject = hpdObject as BaseOccurrence;
			// An occurrence that is still found but no longer registered with its ParentOrganizer
			// is treated as deleted. Objects of type OccBaseNailStatic are exempt from this check.
			if (hpdObject != null && !tempObject.ParentOrganizer.IsOccRegistered(tempObject) && !(tempObject is OccBaseNailStatic))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return hpdObject;
		}
		/// <summary>
		/// Copies the object's current ID back into _ID so that later lookups keep finding it.
		/// Callers that throw before this point skip the copy.
		/// </summary>
		internal void HpdAccessEnd(OccNGrid hpdObject)
		{
			if (hpdObject != null)
				_ID = hpdObject.ID;
		}
	}
}
