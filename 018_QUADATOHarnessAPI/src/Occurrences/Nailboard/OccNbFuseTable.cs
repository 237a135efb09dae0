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
	public class OccNbFuseTable : OccNbBaseComponentTable, IOccFuseTable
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
			// Every read builds a new list, so a list fetched earlier becomes stale.
			get
			{  
				BindingList<UserDefinedProperty> userdefinedProperties = new BindingList<UserDefinedProperty>();
				try
				{
			
					OccNFuseTable theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					userdefinedProperties = new BindingList<UserDefinedProperty>((
						from prop in theObject.Properties
						select new UserDefinedProperty(prop.PropertyName, ApiObjectFactory.CreateApiProperty(prop))).ToList().ToList<UserDefinedProperty>());
					userdefinedProperties.RaiseListChangedEvents = true; // this effects to the FIRE events
					// The handler is attached after filling, so it only sees changes the caller
					// makes.
					userdefinedProperties.ListChanged += ChangeUserDefinedProperties;//if there is a new user defined property added to the list, it will be added to the original object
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
					// A clash requires the same name and the same type. An empty list passes and
					// clears all properties.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}
					OccNFuseTable theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					PropertyList propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// This replaces the full set, so properties left out of value are removed.
					theObject.Properties = propertyList;
                    // The event is raised after the assignment, so listeners observe the new
                    // properties.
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
		internal OccNbFuseTable(string id) : base(id) 
		{ 
		}
		#endregion
		#region InternalMethods
		internal OccNFuseTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccNFuseTable getObj = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFuseTable);
			if (getObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
	
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence lockableObject = getObj; // It must be refferance
			if (getObj != null)
			{
				// An unregistered occurrence is treated as deleted unless it is an
				// OccBaseNailStatic.
				if (!lockableObject.ParentOrganizer.IsOccRegistered(lockableObject) && !(lockableObject is OccBaseNailStatic))
				{
					throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
				}
			}
			return getObj;
		}
				
		/// <summary>
		/// A null argument keeps the current ID.
		/// </summary>
		internal void HpdAccessEnd(OccNFuseTable hpdObject)
		{	
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
        #endregion
	}
}
