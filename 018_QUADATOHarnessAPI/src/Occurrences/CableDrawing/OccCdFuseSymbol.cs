/*
 * Presents a fuse symbol of a cable drawing to API callers, keeping only an ID and resolving the
 * OccNFuseSymbol core occurrence afresh for each read or write. User-defined properties, pin
 * visibility and wire symbol visibility all run the same sequence: validate the API state and the
 * occurrence in HpdAccessBegin, act on the core object, then store its possibly changed ID in
 * HpdAccessEnd. Flag writes go straight to the core object and are then reported with old and new
 * values to InvokePropertyStorageCommand. Every exception is converted by ExceptionResolver before
 * it leaves.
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
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdFuseSymbol : BaseCdPartSymbol
    {
      public override IList<UserDefinedProperty> UserDefinedProperties   
		{ 
			get 
			{ 
			    // The empty list is replaced inside the try; if the lookup fails, the converted
			    // exception is thrown and nothing is returned.
			    BindingList<UserDefinedProperty> udps = new BindingList<UserDefinedProperty>();
			    try
			    {
			        OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
			        // Each stored core property is mapped to a UserDefinedProperty whose API value
			        // comes from ApiObjectFactory.CreateApiProperty.
			        udps = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
			        udps.RaiseListChangedEvents = true;
			        // Edits the caller makes to this returned list are passed on to
			        // ChangeUserDefinedProperties.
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
			   	// Compares every entry with all others, so n entries cost about n squared checks;
			   	// a matching Name together with an identical Property type on two entries throws
			   	// DuplicateUserDefinedPropertyException.
			   	if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
					throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
				OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				PropertyList propertyList = new PropertyList();
				// Each API property is turned into its core form; the result replaces, rather than
				// extends, the stored properties.
				propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
				hpdObject.Properties = propertyList;
				// The organizer of the symbol is passed along with the name "Properties" so the
				// grid can refresh that entry.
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
				    OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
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
					// A null BooleanProperty is refused before any lookup of the occurrence.
					Common.Validations.ValidateNonNullArguments(() => new object[] { value });
					OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);//throws exception is object deleted
					// The previous flag is saved first; the storage command needs it together with
					// the new value.
					Boolean currentValue = hpdObject.Pins2DVisible; 
					// value.Value must hold a Boolean; any other content fails this cast and comes
					// out through ExceptionResolver.
					Boolean localValue = (Boolean)value.Value;
					// Reflection finds the property by the literal name, which must match the core
					// property on the runtime type.
					var hpdPropInfo = hpdObject.GetType().GetProperty("Pins2DVisible");
					hpdPropInfo.SetValue(hpdObject, localValue);
					// Only a property marked with EditorAttribute, searched with inheritance,
					// passes its own name as the label; any other property passes an empty label.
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
		public BooleanProperty WireSymbol
		{
			get
			{
			    BooleanProperty booleanProperty;
			    try
			    {
				    OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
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
					OccNFuseSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);//throws exception is object deleted
					// Reads the core flag WireSymbolsVisible, which this WireSymbol property maps
					// to.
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
      internal OccCdFuseSymbol(string id) : base(id) { }
      /// <summary>
      /// Checks in order: the API must be initialized, _ID must find an OccNFuseSymbol, and its
      /// organizer must still register it unless it is an OccBaseNailStatic; each failure throws
      /// its own exception type.
      /// </summary>
      internal OccNFuseSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            OccNFuseSymbol   hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)  as OccNFuseSymbol  ;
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
        /// Called only after a successful access; it lets a renumbered occurrence be found again on
        /// the next call.
        /// </summary>
        internal void HpdAccessEnd(OccNFuseSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                //reset ID, if ID changes
                _ID = hpdObject.ID; 
            }
        }
        	/// <summary>
        	/// Returns the first OccCdFuse among the parents, or null when none is present.
        	/// </summary>
        	public override BaseCdOccurrence Part =>  Parents.OfType<OccCdFuse>().FirstOrDefault();
    }
}
