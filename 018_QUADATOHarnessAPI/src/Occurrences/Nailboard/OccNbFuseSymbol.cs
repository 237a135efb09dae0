/*
 * Wraps a nailboard fuse symbol by keeping only its ID and fetching the matching core
 * OccNFuseSymbol again on each property access. Every accessor runs HpdAccessBegin, reads or
 * writes the core object, then HpdAccessEnd, which copies the object's ID back into _ID. Any
 * exception thrown along the way is passed through ExceptionResolver.ResolveAllExceptions before
 * it leaves. The boolean setters write the core property by reflection and then call
 * InvokePropertyStorageCommand with the old and new value.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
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
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/* Class declaration */
	public class OccNbFuseSymbol : API.Occurrences.Nailboard.BaseNbPartSymbol
	{
		#region Properties
		/// <summary>
		/// Gets or sets all user defined properties.
		/// </summary>
		/// <value>All user defined properties.</value>
		/// <remarks>If there is a new user defined property added to the list, it will be added to the original object also, after the list property value is changed.</remarks>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// Each get builds a fresh list from the core object, so edits made to one returned
				// list are not seen in a list returned later.
				BindingList<UserDefinedProperty> userdefinedProperties = new BindingList<UserDefinedProperty>();
				try
				{
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Each core property becomes a UserDefinedProperty built from its name and the
					// ApiObjectFactory wrapper; a core object with no properties yields an empty
					// list.
					userdefinedProperties = new BindingList<UserDefinedProperty>((
						from prop in theObject.Properties
						select new UserDefinedProperty(prop.PropertyName, ApiObjectFactory.CreateApiProperty(prop))).ToList().ToList<UserDefinedProperty>());
					userdefinedProperties.RaiseListChangedEvents = true; // this effects to the FIRE events
					// Changes made to the returned list reach the core object only through this
					// handler.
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
					// Pairs are counted by name plus the runtime type of Property: two "Color"
					// entries that are both StringProperty give a count of 2 and throw, while the
					// same name with two different property types passes.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					{
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
					}
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					PropertyList propertyList = new PropertyList();
					propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					// The whole list is replaced rather than merged, so any core property missing
					// from value is dropped.
					theObject.Properties = propertyList;
                    // Raised after the assignment so the property grid reads the new list.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, theObject.ParentOrganizer, "Properties");
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
				throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#region Pins2DVisible
		/// <summary>
		///Gets or sets the show Connections 2D visible property. 
		/// </summary>
		public BooleanProperty Pins2DVisible
		{
			get
			{
				BooleanProperty apiProperty;
				try
				{
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// A new BooleanProperty is created on every read, so changing it does not
					// write back; assign it through the setter instead.
					apiProperty = new BooleanProperty(theObject.Pins2DVisible); 
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return apiProperty;
			}
			set
			{
				try
				{
					// Rejects a null value before the core object is looked up.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old value is read before the reflection write so the storage command
					// receives both states.
					bool oldValue = theObject.Pins2DVisible;
					bool newValue = (bool)value.Value;
					PropertyInfo propInfo = theObject.GetType().GetProperty("Pins2DVisible");
					propInfo.SetValue(theObject, newValue);
					// Inherited EditorAttribute declarations on the core property count too.
					var attrs = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string cat = propInfo.Name;
					// The category is the property name only when the core property carries an
					// EditorAttribute.
					if (attrs.IsNullOrEmpty())
					{
						cat = String.Empty; //to avoid refresh2d
					}
					InvokePropertyStorageCommand(theObject,propInfo.Name, oldValue, newValue, cat);
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
				throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		#region WireSymbol
		/// <summary>
		///Gets or sets the WireSymbol property. 
		/// </summary>
		public BooleanProperty WireSymbol
		{
			get
			{
				BooleanProperty apiProperty;
				try
				{
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// This property maps to the core WireSymbolsVisible, not a member named
					// WireSymbol.
					apiProperty = new BooleanProperty(theObject.WireSymbolsVisible); 
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return apiProperty;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNFuseSymbol theObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = theObject.WireSymbolsVisible;
					bool newValue = (bool)value.Value;
					// The reflection lookup uses the core name WireSymbolsVisible.
					PropertyInfo propInfo = theObject.GetType().GetProperty("WireSymbolsVisible");
					propInfo.SetValue(theObject, newValue);
					var attrs = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string cat = propInfo.Name;
					if (attrs.IsNullOrEmpty())
					{
						cat = String.Empty; //to avoid refresh2d
					}
					InvokePropertyStorageCommand(theObject,propInfo.Name, oldValue, newValue, cat);
					HpdAccessEnd(theObject);
				}
				catch (Exception ex)
				{
				throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the component of this Fuse symbol.
		/// Generic link to the owner of this item.
		/// </summary>
		/// <value>The fuse owning this symbol.</value>
		/// <remarks>Read-only.</remarks>
		public override BaseNbOccurrence Part
		{
			// Returns null when no parent is an OccNbFuse, and the first one when several are.
			get { return Parents.OfType<OccNbFuse>().FirstOrDefault(); }
		}
		#endregion
		#region Constructors

		/* constructors
		Class has ONLY internal constructor(s)*/
		internal OccNbFuseSymbol(string id): base(id) 
		{ 
		}
		#endregion
		#region InternalMethods
		/// <summary>
		/// Checks run in order: API state, then the ID lookup, then document registration, each
		/// with its own exception type.
		/// </summary>
		internal OccNFuseSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccNFuseSymbol getObj = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFuseSymbol);
			if (getObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
	
			QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence lockableObject = getObj; // It must be refferance
			if (getObj != null)
			{
				// An object of type OccBaseNailStatic passes even when its organizer no longer has
				// it registered.
				if (!lockableObject.ParentOrganizer.IsOccRegistered(lockableObject) && !(lockableObject is OccBaseNailStatic))
				{
					throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
				}
			}
			return getObj;
		}
		
		/// <summary>
		/// A null object leaves _ID unchanged.
		/// </summary>
		internal void HpdAccessEnd(OccNFuseSymbol hpdObject)
		{	
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
