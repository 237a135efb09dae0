/*
 * Exposes a nailboard control point's line pattern, size, color, line thickness,
 * display-configuration flag and user-defined properties by forwarding each get and set to a core
 * occurrence found through the stored _ID. Each accessor written out here follows the same
 * sequence. HpdAccessBegin checks that the API is initialized, finds the core object and confirms
 * it is still registered with its organizer. The value is then read or written, and HpdAccessEnd
 * copies the object's ID back into _ID. Setters capture the old value before assigning and pass
 * both values to InvokePropertyStorageCommand. Any exception is passed to
 * ExceptionResolver.ResolveAllExceptions and its result is thrown, so HpdAccessEnd runs only when
 * the access succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using ApiLPattern = QUADATO.Harness.API.Common.Enums.ApiLinePattern;
using CorePattern = QUADATO.Harness.MathLib.Styling.LPattern;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using HpdPrimitiveColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.Core.Props;
using System.Reflection;
using System.ComponentModel;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	/// <summary>
	/// Base class for nailboard control points
	/// </summary>
	public abstract class BaseNbControlPoint : BaseNbDrawableOccurrence, IOcc2DControlPoint, I2DStyleableOccurrence
	{
		/// <summary>
		/// Line pattern (preffered line style) in which the control point has to be exported
		/// </summary>
		public ApiLPattern LinePattern
		{
			get
			{
				ApiLPattern resultType;
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API enum and the core LPattern are converted by underlying numeric
					// value, here and in the setter, so both enums must keep matching members at
					// the same values.
					resultType = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)instance.LinePattern;
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					// The getter names two exception types to the resolver, while the setter below
					// passes an empty list.
					throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] {
						typeof(HpdApiNotInitializedException),
						typeof(ObjectInvalidException)});
				}
				return resultType;
			}
			set
			{
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old value is read before the assignment so that both the previous and
					// the new pattern can be passed to the storage command.
					CorePattern oldValue = instance.LinePattern;
					CorePattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
					instance.LinePattern = newValue;
					this.InvokePropertyStorageCommand(
						hpdObject: instance,
						propertyName: "LinePattern",
						oldValue: oldValue,
						newValue: newValue);
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { });
				}
			}
		}

		/// <summary>
		/// [Virtual method] size of the point
		/// </summary>
		public virtual LengthProperty Size
		{
			get
			{
				LengthProperty resultType;
				try
				{
					OccNBasePoint occNBasePoint = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					resultType = new LengthProperty(occNBasePoint.Size_VH);
					this.HpdAccessEnd(occNBasePoint);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return resultType;
			}
			set
			{
				try
				{
					OccNBasePoint hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					ValueHolder oldValue = hpdInstance.Size_VH;
					ValueHolder newValue = value.GetValueHolder();
					hpdInstance.Size_VH = newValue;
					// The name passed is the core member's name, Size_VH, not the API property
					// name.
					this.InvokePropertyStorageCommand(hpdInstance, "Size_VH", oldValue, newValue);
					this.HpdAccessEnd(hpdInstance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// [Virtual method] color of the control Point
		/// </summary>
		public virtual ColorProperty Color
		{
			get
			{
				ColorProperty resultType;
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					resultType = new ColorProperty(instance.Color);
					this.HpdAccessEnd(instance);
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return resultType;
			}
			set
			{
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					HpdPrimitiveColor oldValue = instance.Color;
					// A null value fails on value.Value after the occurrence has already been
					// found, and the resulting exception goes to the resolver.
					HpdPrimitiveColor newValue = new HpdPrimitiveColor((System.Drawing.Color)value.Value);
					instance.Color = newValue;
					this.InvokePropertyStorageCommand(
						hpdObject: instance,
						propertyName: "Color",
						oldValue: oldValue,
						newValue: newValue);
					this.HpdAccessEnd(instance);
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// [Virtual method] user defined properties
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				var elements = new BindingList<UserDefinedProperty>();
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// Each read builds a new list from the core properties, so edits on the
					// returned list do not change the core list directly. They reach
					// ChangeUserDefinedProperties through the ListChanged subscription below.
					elements = new BindingList<UserDefinedProperty>(instance.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
					elements.RaiseListChangedEvents = true;
					elements.ListChanged += ChangeUserDefinedProperties;
					this.HpdAccessEnd(instance);
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return elements;
			}
			set
			{
				try
				{
					// For each entry this counts the entries that share its Name and its runtime
					// property type. For example, two "Length" entries that are both
					// LengthProperty give a count of 2 and throw. "Length" as a LengthProperty and
					// "Length" as a TextProperty pass. The check runs before the occurrence is
					// touched, so a rejected list changes nothing.
					if(value.ToList().Exists(p => value.Count(r => r.Name == p.Name &&
						r.Property.GetType() == p.Property.GetType()) > 1))
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					var propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// The core property list is replaced as a whole with the converted entries
					// rather than merged with the existing ones.
					instance.Properties = propertyList;
					// Raises the PropGrid_Update event with the organizer and the member name
					// "Properties" after the replacement.
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { instance?.ParentOrganizer, "Properties" });
					this.HpdAccessEnd(instance);
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Line thickness of control point
		/// </summary>
		public LengthProperty LineThickness
		{
			get
			{
				LengthProperty val;
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					val = new LengthProperty(instance.Width_VH);
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return val;
			}
			set
			{
				try
				{
					// A null value is rejected before the occurrence is looked up.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNBasePoint hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpdInstance.Width_VH;
					var newValue = value.GetValueHolder();
					// The property is found on the instance's runtime type, and its PropertyInfo
					// also supplies the name and attributes used below.
					var p = hpdInstance.GetType().GetProperty("Width_VH");
					p.SetValue(hpdInstance, newValue);
					// The display name is the property's name only when it carries an
					// EditorAttribute, inherited ones included. Otherwise it is an empty string,
					// and the name or empty value is passed as the fifth argument to the storage
					// command.
					var attributes = p.GetCustomAttributes(typeof(EditorAttribute), true);
					var displayName = p.Name;
					if (attributes == null || attributes.Length == 0)
						displayName = string.Empty;
					this.InvokePropertyStorageCommand(hpdInstance, p.Name, oldValue, newValue, displayName);
					this.HpdAccessEnd(hpdInstance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Position of the control point
		/// </summary>
		public Transform2DProperty<LengthProperty> Position => this.GetPosition();

		/// <summary>
		/// Indiactes whether point draw based on the display configuration settings or not
		/// </summary>
		public BooleanProperty AvoidDisplayConfiguration
		{
			get
			{
				BooleanProperty val;
				try
				{
					OccNBasePoint instance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					val = new BooleanProperty(instance.AvoidApplyDisplayConfiguration);
					this.HpdAccessEnd(instance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return val;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNBasePoint hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpdInstance.AvoidApplyDisplayConfiguration;
					// Casting value.Value to bool throws if the wrapped value is null or not a
					// bool, and that exception goes to the resolver.
					var newValue = (bool)value.Value;
					var p = hpdInstance.GetType().GetProperty("AvoidApplyDisplayConfiguration");
					p.SetValue(hpdInstance, newValue);
					var attributes = p.GetCustomAttributes(typeof(EditorAttribute), true);
					var displayName = p.Name;
					if (attributes == null || attributes.Length == 0)
						displayName = string.Empty;
					this.InvokePropertyStorageCommand(hpdInstance, p.Name, oldValue, newValue, displayName);
					this.HpdAccessEnd(hpdInstance);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// The id is handed to the base class, and HpdAccessBegin later uses it as _ID for every
		/// lookup.
		/// </summary>
		internal BaseNbControlPoint(string id) : base(id)
		{
		}

		/// <summary>
		/// Starts HpD access session. Should always be followed by the call to HpdAccessEnd() method.
		/// </summary>
		internal OccNBasePoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			// The `as` cast turns an occurrence of another type into null, so a wrong type is
			// reported the same way as a missing ID.
			var instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBasePoint;
			if (instance == null)
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			if (instance != null)
			{
				var item = (BaseOccurrence)instance;
				// Static nails pass even when their organizer does not list them as registered.
				// Every other unregistered occurrence is treated as deleted.
				if (!item.ParentOrganizer.IsOccRegistered(item) && !(item is OccBaseNailStatic))
					throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return instance;
		}

		internal void HpdAccessEnd(OccNBasePoint hpdObject)
		{
			// A null object leaves _ID unchanged. Otherwise _ID takes the object's current ID so
			// later accesses look up that ID.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
	}
}
