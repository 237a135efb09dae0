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
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/* Class declaration */
	public class OccNbCapacitorTable : OccNbBaseComponentTable, IOccCapacitorTable
	{    
		#region Properties
		#region User defined properties
		/// <summary>
	 	/// Gets or sets all user defined properties.
	 	/// </summary>
 		/// <value>All user defined properties.</value>
		/// <remarks>If there is a new user defined property added to the list, it will be added to the original object also, after the list property value is changed.</remarks>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// Each read builds a fresh BindingList from the stored properties, so edits to a list
			// fetched earlier are not reflected in a later read.
			get
			{  
				BindingList<UserDefinedProperty> userdefinedProperties = new BindingList<UserDefinedProperty>();
				try
				{
			
					OccNCapacitorTable theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					userdefinedProperties = new BindingList<UserDefinedProperty>((
						from prop in theObject.Properties
						select new UserDefinedProperty(prop.PropertyName, ApiObjectFactory.CreateApiProperty(prop))).ToList().ToList<UserDefinedProperty>());
					userdefinedProperties.RaiseListChangedEvents = true; // this effects to the FIRE events
					// The handler is attached after the list is filled, so building the list does
					// not write anything back to the occurrence.
					userdefinedProperties.ListChanged += ChangeUserDefinedProperties;//if there is a new user defined property added to the list, it will be added to the original object
					// The ID is stored again from the resolved occurrence after every successful
					// access.
					HpdAccessEnd(theObject);
				
				}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
			return userdefinedProperties;
			}
			set
			{
				try
				{
					// A duplicate means the same name and the same property type, so two entries
					// named alike with different types are accepted. The check is quadratic in the
					// list size. An empty list passes and clears all properties.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}
					OccNCapacitorTable theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					PropertyList propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// The whole property list is replaced, not merged, and existing properties
					// missing from value are dropped.
					theObject.Properties = propertyList;
                    // The change event is raised only after the new list is assigned, so listeners
                    // see the updated properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, theObject.ParentOrganizer, "Properties");
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
				throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

	
	
		#endregion
		#region Constructors

		/* constructors
		Class has ONLY internal constructor(s)*/
		internal OccNbCapacitorTable(string id) : base(id) 
		{ 
		}
		#endregion
		#region InternalMethods
		internal OccNCapacitorTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Every access fails fast unless the API is initialized, before any lookup by ID.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccNCapacitorTable getObj = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNCapacitorTable);
			if (getObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
	
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence lockableObject = getObj; // It must be refferance
			if (getObj != null)
			{
				// An occurrence that is no longer registered with its organizer counts as deleted,
				// except OccBaseNailStatic instances, which are accepted without registration.
				if (!lockableObject.ParentOrganizer.IsOccRegistered(lockableObject) && !(lockableObject is OccBaseNailStatic))
				{
					throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
				}
			}
			return getObj;
		}
				
		/// <summary>
		/// A null argument leaves the stored ID unchanged.
		/// </summary>
		internal void HpdAccessEnd(OccNCapacitorTable hpdObject)
		{	
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
        #endregion
	}
}
