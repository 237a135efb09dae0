/*
 * Wraps one installation-board dimension occurrence, kept only by its string ID, and exposes its
 * orientation, end points, line style, flags and user defined properties as API property objects.
 * Each accessor first calls HpdAccessBegin, which checks that the API is initialized and resolves
 * the ID to a live core object. It then reads or writes that object and calls HpdAccessEnd, which
 * copies the object's ID back into the wrapper. Most setters capture the old value, apply the new
 * one and pass both to InvokePropertyStorageCommand. Every exception is rethrown through
 * ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using HpdProps = QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using HpdCollections = QUADATO.Harness.Core.Props.Collections;
using HpdNailboardOcc = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using HpdProjectCore = QUADATO.Harness.ProjectCore;
using HpdOccProjectCore = QUADATO.Harness.ProjectCore.Occurrences;
using HpdCommon = QUADATO.Harness.Common;
using HpdEvents = QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// Object which represents dimension for installation board
	/// </summary>
	public class OccNbDimension : BaseNbDimension, QUADATO.Harness.API.Occurrences.Interfaces.I2DDimensionWithLines
	{
		#region Public members

		/// <summary>
		/// Gets or sets orientation of the dimension
		/// </summary>
		/// <value>orientation of dimension</value>
		public ApiDimensionOrientation Orientation
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The core orientation is converted to the API enum by ToApi, and HpdAccessEnd
					// runs only after that conversion succeeds.
					var returnValue = hpdObject.Orientation
												.ToApi();
					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
			set
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					DimOrientation oldValue = hpdObject.Orientation;
					// This is a plain enum cast, so an API value maps to the core value with the
					// same underlying number; the two enums must keep matching numbers.
					DimOrientation newValue = (QUADATO.Harness.MathLib.Utils.Dimensions.DimOrientation)value;
					// The old value is captured before this assignment so that
					// InvokePropertyStorageCommand receives both states; no description argument
					// is passed here, unlike the reflection-based setters below.
					hpdObject.Orientation = newValue;
					InvokePropertyStorageCommand(
													hpdObject,
													nameof(OccNbDimension.Orientation),
													oldValue,
													newValue);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets start point of the dimension
		/// </summary>
		/// <value>start point of the dimension</value>
		public Transform2DProperty<LengthProperty> Point1
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The core point is a value-holder list; entry 0 becomes the first coordinate
					// of the 2D property and entry 1 the second, each wrapped as a length.
					HpdCollections.ValueHolderList point = hpdObject.Point1_VH;
					var returnValue = new Transform2DProperty<LengthProperty>(new LengthProperty(point[0]),
																				new LengthProperty(point[1]));

					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets end point of the dimension
		/// </summary>
		/// <value>end point of the dimension</value>
		public Transform2DProperty<LengthProperty> Point2
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Built the same way as Point1, from the second core point list.
					HpdCollections.ValueHolderList point = hpdObject.Point2_VH;
					var returnValue = new Transform2DProperty<LengthProperty>(new LengthProperty(point[0]),
																				new LengthProperty(point[1]));

					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether lines should be shown
		/// </summary>
		/// <value>whether lines should be shown</value>
		public BooleanProperty ShowLines
		{
			get
			{
				return this.GetShowLines();
			}
			set
			{
				// The value is null-checked here before it is handed to the shared show-lines
				// helper.
				Validations.ValidateNonNullArgument(() => new[] { value });
				this.SetShowLines(value);
			}
		}

		/// <summary>
		/// Gets or sets user defined properties. Any user defined property can be stored.
		/// Supported property types are: <see cref="bool"/>, <see cref="int"/>,
		/// <see cref="double"/>, <see cref="DateTime"/>, <see cref="string"/>
		/// </summary>
		/// <value>The user defined properties</value>
		/// <exception cref="DuplicateUserDefinedPropertyException"><paramref name="value"/> contains more than once same property name with same property type</exception>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// This empty list is replaced inside the try; on failure the exception is
				// rethrown, so this empty list is not returned.
				var returnValue = new BindingList<UserDefinedProperty>();
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Each call builds a fresh list by wrapping every core property's name and
					// value, so changing the returned list does not alter the core list directly.
					returnValue = new BindingList<UserDefinedProperty>(hpdObject.Properties
																					.Select(p => new UserDefinedProperty(p.PropertyName,
																														p.CreateApiProperty()))
																					.ToList());
					returnValue.RaiseListChangedEvents = true;
					// Edits made by the caller to the returned list raise ListChanged, which is
					// routed to ChangeUserDefinedProperties; that is how in-place edits reach the
					// occurrence.
					returnValue.ListChanged += this.ChangeUserDefinedProperties;

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}

				return returnValue;
			}

			set
			{
				try
				{
					var valueList = value.ToList();
					// A duplicate is the same name together with the same property class. For
					// example, two entries named "Length" that are both integer properties give a
					// count of 2 and throw, while "Length" as an integer and "Length" as a string
					// are both allowed.
					if (valueList.Exists(p => valueList.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					// The core object is resolved only after validation, so a rejected list leaves
					// the occurrence untouched.
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var list = new HpdProps.Collections.PropertyList();
					list.AddRange(valueList.Select(p => p.CreateHpDUserDefinedProperty())
											.ToList());
					// The whole core list is replaced, so any property missing from the value is
					// removed.
					hpdObject.Properties = list;
					// The update event carries the parent organizer and the name of the Properties
					// member, so listeners know which collection changed.
					HpdCommon.Singleton<HpdEvents.EventProvider>.Instance
												.Invoke(HpdEvents.NamedEvents.PropGrid_Update,
														null,
														new object[] { hpdObject?.ParentOrganizer, nameof(HpdOccProjectCore.BaseOccurrence.Properties) });

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets the flag 'Selectable' on occurrences or project plans.
		/// </summary>
		/// <value>'Selectable' state</value>
		public override BooleanProperty Selectable
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var returnValue = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch(Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}

			set
			{
				try
				{
					// A null value is rejected before the core object is touched.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpdObject.Selectable;
					bool newValue = (bool)value.Value;
					// The reflection lookup uses this API property's name, so the core type must
					// expose a property with that same name, or prop will be null.
					PropertyInfo prop = hpdObject.GetType()
													.GetProperty(nameof(OccNbDimension.Selectable));
					prop.SetValue(hpdObject,
									newValue);
					// The description is the property name only when the core property carries an
					// EditorAttribute, with inheritance included; otherwise it becomes an empty
					// string.
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string description = prop.Name;
					if (attributes == null ||
						attributes.Length == 0)
					{
						description = string.Empty;
					}
					// Old and new values go to the storage command only after the reflection write
					// has already changed the object.
					InvokePropertyStorageCommand(
													hpdObject,
													prop.Name,
													oldValue,
													newValue,
													description);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets line thickness
		/// </summary>
		/// <value>line thickness</value>
		public override LengthProperty LineThickness
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var returnValue = new LengthProperty(hpdObject.Width_VH);
					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					HpdProps.ValueHolder oldValue = hpdObject.Width_VH;
					// The API length is turned into a core value holder, and that holder is what
					// is stored and recorded as the new value.
					HpdProps.ValueHolder newValue = value.GetValueHolder();
					PropertyInfo prop = hpdObject.GetType()
													.GetProperty(nameof(HpdNailboardOcc.OccNDimension.Width_VH));
					prop.SetValue(hpdObject,
									newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string description = prop.Name;
					if (attributes == null ||
						attributes.Length == 0)
					{
						description = string.Empty;
					}
					InvokePropertyStorageCommand(
													hpdObject,
													prop.Name,
													oldValue,
													newValue,
													description);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets line color
		/// </summary>
		/// <value>line color</value>
		public override ColorProperty Color
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var returnValue = new ColorProperty(hpdObject.Color);
					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					FlexColor oldValue = hpdObject.Color;
					// The API value must hold a System.Drawing.Color; it is wrapped in a FlexColor
					// before being written.
					FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
					PropertyInfo prop = hpdObject.GetType()
													.GetProperty(nameof(OccNbDimension.Color));
					prop.SetValue(hpdObject,
									newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string description = prop.Name;
					if (attributes == null ||
						attributes.Length == 0)
					{
						description = string.Empty;
					}
					InvokePropertyStorageCommand(
													hpdObject,
													prop.Name,
													oldValue,
													newValue,
													description);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets instance of object over which changes in configuration can not be activated.
		/// The object cannot be changed by configuration updates when this flag is set to true.
		/// </summary>
		/// <value>'Avoid display configuration' state</value>
		public override BooleanProperty AvoidDisplayConfiguration
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var returnValue = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
					HpdAccessEnd(hpdObject);

					return returnValue;
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					HpdNailboardOcc.OccNDimension hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
					// The flag is read from the core AvoidApplyDisplayConfiguration property,
					// whose name differs from this API property, so the lookup below names the
					// core member explicitly.
					bool newValue = (bool)value.Value;
					PropertyInfo prop = hpdObject.GetType()
													.GetProperty(nameof(HpdNailboardOcc.OccNDimension.AvoidApplyDisplayConfiguration));
					prop.SetValue(hpdObject,
									newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string description = prop.Name;
					if (attributes == null ||
						attributes.Length == 0)
					{
						description = string.Empty;
					}
					InvokePropertyStorageCommand(
													hpdObject,
													prop.Name,
													oldValue,
													newValue,
													description);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception exception)
				{
					throw exception.ResolveAllExceptions();
				}
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The ID is this wrapper's only link to the core object; each accessor resolves it again
		/// through HpdAccessBegin.
		/// </summary>
		internal OccNbDimension(string id)
			: base(id)
		{
		}

		#endregion

		#region Internal members

		/// <summary>
		/// Verifies validity of the object and locks access to it.
		/// </summary>
		/// <param name="dataRequest">Request regarding the access to data</param>
		/// <exception cref="HpdApiNotInitializedException">API is not in the 'Initialized' state.</exception>
		/// <exception cref="ObjectInvalidException">Object cannot be found.</exception>
		/// <returns>Locked object</returns>
		internal new HpdNailboardOcc.OccNDimension HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// The state is checked before any lookup, so no core object is read or changed while
			// the API is not initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The lookup goes by ID across all occurrences; a match of another occurrence type
			// yields null through the as cast and is reported as invalid, just like a missing ID.
			HpdNailboardOcc.OccNDimension returnValue = HpdProjectCore.SelfControler<HpdOccProjectCore.BaseOccurrence>.FindInstance(this._ID) as HpdNailboardOcc.OccNDimension;
			if (returnValue == null)
			{
				throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
			}

			HpdOccProjectCore.BaseOccurrence hpdOccurrence = returnValue;
			// An occurrence that still exists but is no longer registered with its parent
			// organizer counts as deleted, except for static nail occurrences, which pass without
			// registration.
			if (returnValue != null &&
				hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence) == false &&
				hpdOccurrence is HpdNailboardOcc.OccBaseNailStatic == false)
			{
				throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
			}

			return returnValue;
		}

		/// <summary>
		/// Restores ability to process the object by the API.
		/// </summary>
		/// <param name="hpdObject">Object to unlock</param>
		internal void HpdAccessEnd(HpdNailboardOcc.OccNDimension hpdObject)
		{
			if(hpdObject != null)
			{
				// The core object's current ID is copied back, so later accessors look up whatever
				// ID the object now carries; null is ignored and keeps the old ID.
				this._ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
