using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using HpdNailboardOcc = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using HpdProps = QUADATO.Harness.Core.Props;
using HpdCollections = QUADATO.Harness.Core.Props.Collections;
using HpdProjectCore = QUADATO.Harness.ProjectCore;
using HpdOccProjectCore = QUADATO.Harness.ProjectCore.Occurrences;
using HpdCommon = QUADATO.Harness.Common;
using HpdEvents = QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// User marker point holder object for installation board.
	/// </summary>
	public class OccNbCustomPoint : BaseNbControlPoint
	{
		#region Public members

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
				var returnValue = new BindingList<UserDefinedProperty>();
				try
				{
					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The caller gets a copy of the stored properties; edits to this list are
					// forwarded through the ListChanged handler.
					returnValue = new BindingList<UserDefinedProperty>(hpdObject.Properties
																					.Select(p => new UserDefinedProperty(p.PropertyName,
																														p.CreateApiProperty()))
																					.ToList());
					returnValue.RaiseListChangedEvents = true;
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
					// Two entries clash only when both name and property type match, so one name
					// may appear once per type.
					if (valueList.Exists(p => valueList.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var list = new HpdProps.Collections.PropertyList();
					list.AddRange(valueList.Select(p => p.CreateHpDUserDefinedProperty())
											.ToList());
					// The stored list is replaced as a whole, so an empty input removes all
					// properties, and no undo command is recorded for it.
					hpdObject.Properties = list;
					// Listeners are notified so that the organizer's views pick up the changed
					// property list.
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
		/// Gets bending radius
		/// </summary>
		/// <value>bending radius</value>
		public LengthProperty BendingRadius
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the read-only BendRadius_RO_VH value, so there is no setter.
					var returnValue = new LengthProperty(hpdObject.BendRadius_RO_VH);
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
		/// Gets the original calculated bending radius
		/// </summary>
		/// <value>radius</value>
		public LengthProperty OriginalBendingRadius
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The original radius comes from the separate BendRadiusW_VH holder, so it can
					// differ from BendingRadius.
					var returnValue = new LengthProperty(hpdObject.BendRadiusW_VH);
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
		/// Gets or sets user defined point flag. User Defined = true, not used in the calculation.
		/// </summary>
		/// <value>whether point is user defined</value>
		public BooleanProperty UserDefined
		{
			get
			{
				try
				{
					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// UserDefined maps onto the underlying ShowCustoms flag.
					var returnValue = new BooleanProperty(hpdObject.ShowCustoms);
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
					HpdNailboardOcc.OccNCustomPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpdObject.ShowCustoms;
					// The value must hold a bool; the cast fails before anything changes
					// otherwise.
					bool newValue = (bool)value.Value;
					PropertyInfo prop = hpdObject.GetType()
													.GetProperty(nameof(HpdNailboardOcc.OccNCustomPoint.ShowCustoms));
					prop.SetValue(hpdObject,
									newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string description = prop.Name;
					// Without an EditorAttribute on the underlying property, the undo command gets
					// an empty description.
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

		internal OccNbCustomPoint(string id)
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
		internal new HpdNailboardOcc.OccNCustomPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			HpdNailboardOcc.OccNCustomPoint returnValue = HpdProjectCore.SelfControler<HpdOccProjectCore.BaseOccurrence>.FindInstance(this._ID) as HpdNailboardOcc.OccNCustomPoint;
			if (returnValue == null)
			{
				throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
			}

			HpdOccProjectCore.BaseOccurrence hpdOccurrence = returnValue;
			// Unregistered occurrences are treated as deleted unless they are OccBaseNailStatic.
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
		internal void HpdAccessEnd(HpdNailboardOcc.OccNCustomPoint hpdObject)
		{
			if(hpdObject != null)
			{
				// The ID is copied back so later calls resolve the same object even if its ID has
				// changed.
				this._ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
