using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Occurrences.Nailboard.DrawingTables;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using EC5 = QUADATO.Harness.API.Common.Enums;
using EC6 = QUADATO.Harness.API.Common.Validations;

using static QUADATO.Harness.API.Common.OccTableExtension;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// API wrapper around a connector table occurrence, addressed only by its ID; every member
	/// looks the underlying occurrence up again, so a deleted table fails on next access instead of
	/// holding a stale reference.
	/// </summary>
	public class OccNbConnectorTable : BaseNbPartTable, Interfaces.IOccConnectorTable
	{
		/// <summary>
		/// Get or set the connector table occurrence user-defined properties.
		/// </summary>
		public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// Starts empty so the field is assigned on every path before the try block.
				var attributeList = new BindingList<ApiProperties.UserDefinedProperty>();
				try
				{
					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					attributeList = new BindingList<ApiProperties.UserDefinedProperty>(
						hpdGraphicalObject.Properties.Select(p =>
						{
							return new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p));
						}).ToList().ToList());

					// Edits made to the returned list are forwarded through
					// ChangeUserDefinedProperties, so the list is a live view rather than a
					// detached copy.
					attributeList.RaiseListChangedEvents = true;
					attributeList.ListChanged += this.ChangeUserDefinedProperties;

					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return attributeList;
			}
			set
			{
				try
				{
					// Rejects the whole list when two entries share both name and property type;
					// the same name with different types is allowed. The check is quadratic in the
					// list length.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}

					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					PropertyList propertyList = new PropertyList();
					// The new list replaces all existing user-defined properties, so an empty list
					// clears them.
					propertyList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
					QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdGraphicalObject;
					baseOccurrence.Properties = propertyList;

					// Notifies listeners on the parent organizer after the properties are
					// replaced; the null-conditional passes null when the occurrence has no
					// organizer.
					Singleton<EventProvider>.
						Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurrence?.ParentOrganizer, "Properties" });

					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Get / set unconnected pins
		/// </summary>
		public BooleanProperty UnconnectedPins
		{
			get
			{
				BooleanProperty value;
				try
				{
					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);
					value = new BooleanProperty(hpdGraphicalObject.UnconnectedPins);
					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return value;
			}
			set
			{
				try
				{
					// A null BooleanProperty is rejected here before the occurrence is touched.
					EC6.ValidateNonNullArguments(() => new object[] { value });

					var hpdOccurrence = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					// get the old value
					bool oldVal = hpdOccurrence.UnconnectedPins;

					// set the new value
					bool newVal = (bool)value.Value;

					// Looked up by name on the runtime type; renaming the underlying property
					// breaks this at run time, not at compile time.
					PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("UnconnectedPins");
					propertyInfo.SetValue(hpdOccurrence, newVal); // used so we don't select virtual methods in derived classes

					// resolve the name for the editor if it is defined for this property
					var xmlEditorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string arg3 = propertyInfo.Name;
					// The editor name is passed only when the property carries an EditorAttribute;
					// otherwise an empty string is sent.
					if (xmlEditorAttributes == null || xmlEditorAttributes.Length == 0)
					{
						arg3 = string.Empty;
					}

					// Records the change through the property storage command after the value is
					// already written.
					this.InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldVal, newVal, arg3);

					this.HpdAccessEnd(hpdOccurrence);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Get / set unconnected wires
		/// </summary>
		public BooleanProperty UnconnectedWires
		{
			get
			{
				BooleanProperty value;
				try
				{
					var hpdGraphicalObject = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);
					value = new BooleanProperty(hpdGraphicalObject.UnconnectedWires);
					this.HpdAccessEnd(hpdGraphicalObject);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return value;
			}
			set
			{
				try
				{
					EC6.ValidateNonNullArguments(() => new object[] { value });

					var hpdOccurrence = this.HpdAccessBegin(EC5.ApiDataReaderRequest.Common);

					// get the old value
					bool oldVal = hpdOccurrence.UnconnectedWires;

					// set the new value
					bool newVal = (bool)value.Value;

					// Looked up by name on the runtime type; renaming the underlying property
					// breaks this at run time.
					PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("UnconnectedWires");
					propertyInfo.SetValue(hpdOccurrence, newVal); // used so we don't select virtual methods in derived classes

					// resolve the name for the editor if it is defined for this property
					var xmlEditorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string arg3 = propertyInfo.Name;
					if (xmlEditorAttributes == null || xmlEditorAttributes.Length == 0)
					{
						arg3 = string.Empty;
					}

					this.InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldVal, newVal, arg3);

					this.HpdAccessEnd(hpdOccurrence);
				}
				catch (Exception e)
				{
					// using pattern to handle all Exceptions uniformly at API boundary
					throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		#region Constructor & HpD Accessors

		#region Constructor & Casting Operators

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">id</param>
		internal OccNbConnectorTable(string id) : base(id)
		{
		}

		#endregion

		#region HpD Acessors

		/// <summary>
		/// HpD Acess Begin
		/// </summary>
		/// <param name="dataRequest">data request</param>
		/// <returns>hpd object</returns>
		internal OccNConnectorTable HpdAccessBegin(EC5.ApiDataReaderRequest dataRequest)
		{
			// check the state stuff
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// look for the object
			OccNConnectorTable hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNConnectorTable;
			if (hpdObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// check the occurrence - should be registered if not deleted
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseObj = hpdObj;
			// Static nail occurrences are exempt from the registration check.
			if (hpdObj != null && !baseObj.ParentOrganizer.IsOccRegistered(baseObj) && (baseObj is OccBaseNailStatic == false) )
			{
				// no information other than we couldn't find it
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObj;
		}

		/// <summary>
		/// HpD Acess End
		/// </summary>
		/// <param name="hpdObject">hpd object</param>
		internal void HpdAccessEnd(OccNConnectorTable hpdObject)
		{
			// Refreshes the cached ID from the occurrence after an access; a null object leaves
			// the ID unchanged.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}

		#endregion



		#endregion

		/// <summary>
		/// TableConfiguration
		/// </summary>
		public override ApiTableConfiguration TableConfiguration
		{
			get => QUADATO.Harness.API.Common.OccTableExtension.GetTableConfiguration(this);
			set => QUADATO.Harness.API.Common.OccTableExtension.SetTableConfiguration(this, value);
		}
	}
}
