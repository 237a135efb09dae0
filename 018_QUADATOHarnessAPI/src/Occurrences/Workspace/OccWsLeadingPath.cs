/*
 * Exposes a leading path occurrence through the API as a handle around its ID, looking up the core
 * OccVirtualLeadingPath again on every read. The fill ratio, diameter and length getters all
 * follow one pattern. HpdAccessBegin checks API state, existence and registration, then one value
 * is read and wrapped in a new property object. Finally HpdAccessEnd copies the object's ID back
 * into _ID. Errors from any of these steps pass through ExceptionResolver. GetParentLeadingPart
 * works differently: it walks the Parents collection instead of touching the core object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Workspace object for the LeadingPath facility
    /// </summary>
    public class OccWsLeadingPath : BaseWsOccurrence,
        IOccLeadingPath
    {
        #region Constructors

        /// <summary>
        /// The ID is stored through the base constructor unchecked, so an invalid ID is only
        /// detected on the first property read.
        /// </summary>
        internal OccWsLeadingPath(string id) : base(id) { }

        #endregion    
        #region Public Interface

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get 
            { 
                IList<UserDefinedProperty> returnValue;

                // User-defined properties are handled by the shared helper methods and do not use
                // the HpdAccessBegin path of this class.
                returnValue = this.GetUserDefinedProperties();
                return returnValue;
            }

            set 
            { 
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// The currentlyFilled property
        /// </summary>
        public PercentProperty CurrentlyFilled                 
        {                        
            get                        
            {                                
                PercentProperty returnValue;                
				try
				{
					// The core object is resolved anew for every read, so a path deleted after
					// this wrapper was created makes this call throw instead of returning old
					// data.
					OccVirtualLeadingPath hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					returnValue = new PercentProperty(hpdOccurrence.FillRatio);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    // Any exception, including the initialization and deletion checks, is
				    // converted by ExceptionResolver. HpdAccessEnd does not run on this path, so
				    // _ID is not refreshed.
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
		}


        /// <summary>
        /// The MinDiameter property
        /// </summary>
        public LengthProperty MinDiameter                 
        {                        
            get                        
            {                                
                LengthProperty returnValue;                
				try
				{
					OccVirtualLeadingPath hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					returnValue = new LengthProperty(hpdOccurrence.MinDiameter_VH);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
		}


        /// <summary>
        /// The MaxDiameter property
        /// </summary>
        public LengthProperty MaxDiameter                 
        {                        
            get                        
            {                                
                LengthProperty returnValue;                
				try
				{
					OccVirtualLeadingPath hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					returnValue = new LengthProperty(hpdOccurrence.MaxDiameter_VH);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
		}


        /// <summary>
        /// The Length property
        /// </summary>
        public LengthProperty Length                 
        {                        
            get                        
            {                                
                LengthProperty returnValue;                
				try
				{
					OccVirtualLeadingPath hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Length follows the same pattern as the diameter getters, reading Length_VH
					// into a new LengthProperty. No member in this class writes any of these
					// values.
					returnValue = new LengthProperty(hpdOccurrence.Length_VH);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex);
			    }
				return returnValue;                        
			}                        
		}


        #endregion
        #region Internal Methods
        
        /// <summary>
        /// Enforces, in order, that the API is initialized, that _ID resolves to an
        /// OccVirtualLeadingPath, and that this object is still registered with its parent
        /// organizer.
        /// </summary>
        internal OccVirtualLeadingPath HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            
            // The as-cast turns an ID that belongs to a different occurrence type into null, so
            // that case is reported as an object that does not exist.
            OccVirtualLeadingPath hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccVirtualLeadingPath;
            
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object that is still found by ID but is no longer registered with its parent
            // organizer is treated as deleted and raises OccurrenceDeletedException.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }
        
        internal void HpdAccessEnd(OccVirtualLeadingPath hpdObject)
        {
            if (hpdObject != null)
            {
                // After a successful access, _ID takes the ID the core object reports, so later
                // lookups use that value. A null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
        /// <summary>
        /// Gets the parent OccLeadingPartBase interface.
        /// </summary>
        /// <returns>
        /// parent LeadingPart occurrence's interface.
        /// the first LeadingPart interface from the parents being LeadingPart object. 
        /// </returns>
        public IOccLeadingPartBase GetParentLeadingPart()
        {
            // Returns the first parent, in the order of Parents, that implements
            // IOccLeadingPartBase. Other parent types are skipped, and the result is null when
            // Parents has no such entry or is empty.
            return Parents.OfType<IOccLeadingPartBase>().FirstOrDefault();
        }
        #endregion
    }
}
