/*
 * Wraps one resistor accessory occurrence from the project core in typed API properties, holding
 * only the occurrence ID in the inherited _ID field. Every accessor follows the same steps.
 * HpdAccessBegin verifies the API state, resolves _ID to an OccResistorEC and confirms the
 * organizer still registers it. One core field is then read and wrapped, and HpdAccessEnd stores
 * the object's current ID back into _ID. RefDes can also be set: the value goes in through
 * reflection, and the change is reported to InvokePropertyStorageCommand with old and new values.
 * Exceptions from any step are rethrown as whatever ExceptionResolver returns.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;	
using System.Linq;
using System.Xml.Serialization;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// A resistor accessory occurrence in the workspace environment.
    /// </summary>
    public class OccWsResistorAccessory : BaseWsAccessoryOccurrence, IOccResistorAccessory
    {
        /// <summary>
        /// Gets or sets UserdefinedProperties
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegates to the inherited helper unchanged.
                return this.GetUserDefinedProperties();
            }
            set
            {
                // No check on the incoming list happens in this class before delegation.
                this.SetUserDefinedProperties( value);
            }
        }
		
		/// <summary>
        ///  Gets or sets refdes of the
        ///  special component
        /// </summary>
        
        public TextProperty RefDes
        {
            get
            {
                TextProperty propertyValue;
                try
                {
                    // Because the lookup is repeated per access, a deleted or replaced occurrence
                    // is detected on each read.
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read yields a fresh TextProperty built from the core string.
                    propertyValue = new TextProperty(hpdOccurrence.RefDes);
                    // Skipped when anything above throws, in which case _ID keeps its earlier
                    // value.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					// The exception thrown is the one ExceptionResolver returns, not the original.
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            set
            {                
                try
                {
                    // The argument is validated before any lookup, so a null value leaves the
                    // occurrence untouched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read before the reflective write so the storage command gets both values;
                    // for example, "R3" as old and "R4" as new.
                    string oldValue = hpdOccurrence.RefDes;
                    // value.Value must be a string. Otherwise the cast throws before anything is
                    // written, and the catch converts the exception.
                    string tempValue = (string)value.Value;
                

                    // The property is found by name on the runtime type, and that PropertyInfo is
                    // reused for the write, the attribute query and the name passed on.
                    System.Reflection.PropertyInfo info = hpdOccurrence.GetType().GetProperty("RefDes");

                    // The core object holds the new value from this point, before the storage
                    // command runs.
                    info.SetValue(hpdOccurrence, tempValue);

                    // The true argument includes attributes from inherited declarations of the
                    // property.
                    var editors = info.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = info.Name;
                    
                    // The last argument is "RefDes" only when at least one EditorAttribute is
                    // present, and empty otherwise.
                    if (editors == null || editors.Length == 0)
                    {
                        propertyName = String.Empty;
                    }
                    
                    // This receives the core object, the property name, the values before and
                    // after the write, and the editor-dependent name.
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldValue, tempValue, propertyName);
                    // _ID is refreshed only if the storage command completed without an exception.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
		
		/// <summary>
        ///  Gets size of the special component
        /// </summary>
        
        public LengthProperty Size
        {
            get
            {
                LengthProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size comes from the core field Size_VH, wrapped as a LengthProperty.
                    propertyValue = new LengthProperty(hpdOccurrence.Size_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets additional length added to
        ///  the special component
        /// </summary>
        
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FixedExtraLength maps to the core field AddOnLength.
                    propertyValue = new LengthProperty(hpdOccurrence.AddOnLength);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets Preferred plating of the
        ///  special component
        /// </summary>
        
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // PreferredCoating maps to the core field PreferedPlating, spelled that way on
                    // the core type.
                    propertyValue = new TextProperty(hpdOccurrence.PreferedPlating);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets striping length of the special
        ///  component
        /// </summary>
        
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // StrippingLength maps to the core field StripLength.
                    propertyValue = new LengthProperty(hpdOccurrence.StripLength);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets Cavitisation or separation
        ///  size of special component
        /// </summary>
        
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    propertyValue = new LengthProperty(hpdOccurrence.CavitySize);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets Resistance of the special
        ///  component
        /// </summary>
        
        public ResistanceProperty Resistance
        {
            get
            {
                ResistanceProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core Resistance value is wrapped as a ResistanceProperty.
                    propertyValue = new ResistanceProperty(hpdOccurrence.Resistance);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }
		
		/// <summary>
        ///  Gets Power dissipation rating of
        ///  the special component
        /// </summary>
        
        public PowerProperty PowerDissipation
        {
            get
            {
                PowerProperty propertyValue;
                try
                {
                    OccResistorEC hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core PowerDissipation value is wrapped as a PowerProperty.
                    propertyValue = new PowerProperty(hpdOccurrence.PowerDissipation);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch(Exception exception)
                {
					throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return propertyValue;
            }

            
        }

        #region Constructors

        /// <summary>
        /// Initializes the occurrence object.
        /// </summary>
        /// <param name="id">Occurrence ID</param>
        internal OccWsResistorAccessory(string id)
            : base(id)
        {
        }
        #endregion

        #region HPAPI Access methods
        /// <summary>
        /// Method used get the HPD resistor occurrence and validate whether the occurrence is 
        /// still valid to access.
        /// <para><b>Note</b> Call HpdAccessEnd() method
        /// after the work is completed.</para>
        /// </summary>
        /// <returns>HPD resistor occurrence object is returned.</returns>
        /// <returns> Throws ObjectInvalidException if, occurrence does not exist.</returns>
        /// <returns> Throws OccurrenceDeletedException if, occurrence is deleted and is no more valid.</returns>
        internal OccResistorEC HpdAccessBegin(
            ApiDataReaderRequest dataRequest)
        {
            // The API state is tested before anything else, so an uninitialized API is reported
            // with its own exception rather than as a missing occurrence.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast turns both "no instance with this ID" and "instance is not an
            // OccResistorEC" into null, and both are reported below as ObjectInvalidException.
            OccResistorEC hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccResistorEC;

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object that is found but that its organizer no longer registers counts as deleted
            // and raises OccurrenceDeletedException instead.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                // occurrence is deleted.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Each call to this method should match
        /// the call to <see cref="HpdAccessBegin"/> in 
        /// order to refresh the stored identifier.
        /// </summary>
        /// <param name="hpdObject">The HPD resistor occurrence
        /// obtained from HpdAccessBegin.</param>
        internal void HpdAccessEnd(OccResistorEC hpdObject)
        {
            // get the identifier
            if (hpdObject != null)
            {
                // _ID follows the core object's ID after each completed access. A null argument
                // changes nothing.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
