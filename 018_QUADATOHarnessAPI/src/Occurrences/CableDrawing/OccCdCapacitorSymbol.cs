/*
 * Exposes one capacitor symbol of a cable drawing through the API by storing only its ID and
 * resolving the matching OccNCapacitorSymbol core occurrence again on every property access. Each
 * getter and setter calls HpdAccessBegin to check the API state and find the live object, reads or
 * writes the value, and then calls HpdAccessEnd to copy the object's ID back into _ID. Any
 * exception on the way is passed through ExceptionResolver.ResolveAllExceptions and rethrown, so a
 * failure skips HpdAccessEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdCapacitorSymbol : BaseCdPartSymbol
    {
      public override IList<UserDefinedProperty> UserDefinedProperties   
		{ 
			get 
			{ 
			    // Each read builds a new list from the core object's current properties; an empty
			    // property collection yields an empty list.
			    BindingList<UserDefinedProperty> udps = new BindingList<UserDefinedProperty>();
			    try
			    {
			        OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
			        // Each core property becomes a UserDefinedProperty holding its PropertyName
			        // and an API wrapper made by ApiObjectFactory.CreateApiProperty.
			        udps = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
			        udps.RaiseListChangedEvents = true;
			        // The handler is attached after the list is filled, so only the caller's later
			        // edits reach ChangeUserDefinedProperties, not the initial items.
			        udps.ListChanged += ChangeUserDefinedProperties;
			        HpdAccessEnd(hpdObject);
			    }
			    catch (Exception ex)
			   {
				throw ExceptionResolver.ResolveAllExceptions(ex);
			   }
			   
				return udps;
			}
                	set
			{ 
			   try
			   {
			   	// The whole list is rejected when any two entries share both Name and the runtime
			   	// type of Property. For example, two entries named Length with the same property
			   	// type throw, while Length with two different property types passes. This check
			   	// runs before the occurrence is looked up.
			   	if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
				OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				PropertyList propertyList = new PropertyList();
				// The assigned list replaces every stored property rather than merging with it, so
				// an entry left out is removed.
				propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
				hpdObject.Properties = propertyList;
				// The PropGrid_Update event is raised only after the new list is stored, so
				// listeners read the updated properties.
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
				HpdAccessEnd(hpdObject);
			   }
			   catch (Exception ex)
			   {
				throw ExceptionResolver.ResolveAllExceptions(ex);
			   }
			}
		}

		public BooleanProperty Pins2DVisible
		{
			get
			{
			    BooleanProperty booleanProperty;
			    try
			    {
				    OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				    booleanProperty = new BooleanProperty(hpdObject.Pins2DVisible);
				    HpdAccessEnd(hpdObject);
			    }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
			}
			set
			{
				try
				{
					Common.Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);//throws exception is object deleted
					// The old value is read before the write so that the storage command below
					// gets both the previous and the new value.
					Boolean currentValue = hpdObject.Pins2DVisible; 
					Boolean localValue = (Boolean)value.Value;
					// The property is found by name on the runtime type, so this string must keep
					// matching the core property name.
					var hpdPropInfo = hpdObject.GetType().GetProperty("Pins2DVisible");
					hpdPropInfo.SetValue(hpdObject, localValue);
					// The label passed on is the property name only when the property carries an
					// EditorAttribute, searched with inheritance; otherwise it is empty.
					var attrs = hpdPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyLabel = hpdPropInfo.Name;
					if (attrs == null || attrs.Length == 0 )
						propertyLabel = string.Empty;
						
					// The new value is already stored when the command is invoked with the name,
					// old value, new value and label.
					InvokePropertyStorageCommand(hpdObject, hpdPropInfo.Name, currentValue, localValue, propertyLabel);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		public BooleanProperty WireSymbol
		{
			get
			{
			    BooleanProperty booleanProperty;
			    try
			    {
				    OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				    booleanProperty = new BooleanProperty(hpdObject.WireSymbolsVisible);
				    HpdAccessEnd(hpdObject);
			    }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
			}
			set
			{
				try
				{
					Common.Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNCapacitorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);//throws exception is object deleted
					Boolean currentValue = hpdObject.WireSymbolsVisible; 
					Boolean localValue = (Boolean)value.Value;
					var hpdPropInfo = hpdObject.GetType().GetProperty("WireSymbolsVisible");
					hpdPropInfo.SetValue(hpdObject, localValue);
					var attrs = hpdPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					string propertyLabel = hpdPropInfo.Name;
					if (attrs == null || attrs.Length == 0 )
						propertyLabel = string.Empty;
						
					InvokePropertyStorageCommand(hpdObject, hpdPropInfo.Name, currentValue, localValue, propertyLabel);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
      internal OccCdCapacitorSymbol(string id) : base(id) { }
      /// <summary>
      /// Returns the live core object or throws. It throws HpdApiNotInitializedException when the
      /// API is not initialized, and ObjectInvalidException when no occurrence has this ID or the
      /// one found is not an OccNCapacitorSymbol. It throws OccurrenceDeletedException when the
      /// organizer no longer registers the occurrence, unless it is an OccBaseNailStatic.
      /// </summary>
      internal OccNCapacitorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            OccNCapacitorSymbol   hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNCapacitorSymbol  ;	
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
            OccBaseNailStatic occNailStatic = occurrence as OccBaseNailStatic;
            if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && (occNailStatic == null))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject ;
        }       
        
        /// <summary>
        /// Runs at the end of each successful access; without it, a later HpdAccessBegin would
        /// search for an out-of-date ID.
        /// </summary>
        internal void HpdAccessEnd(OccNCapacitorSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                //reset ID, if ID changes
                _ID = hpdObject.ID; 
            }
        }
        	/// <summary>
        	/// Gives the first parent that is an OccCdCapacitor, or null when there is none.
        	/// </summary>
        	public override BaseCdOccurrence Part =>  Parents.OfType<OccCdCapacitor>().FirstOrDefault();
    }
}
