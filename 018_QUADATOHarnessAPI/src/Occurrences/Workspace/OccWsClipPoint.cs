/*
 * Exposes a clip point from the core project model through the API, keeping only its ID and
 * looking up the live object again on every property read. Each getter calls HpdAccessBegin. That
 * method checks that the API is initialized and that the ID still resolves to a registered
 * OccPointLeadingPart. The getter then reads one value into a new API property object and calls
 * HpdAccessEnd, which copies the object's ID back into _ID. Any exception along that path is
 * passed through ExceptionResolver before it leaves the getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Workspace object for the ClipPoint facility
    /// </summary>
    public class OccWsClipPoint : BaseWsControlPoint, IOccClipPoint
    {
        #region Constructors

        /// <summary>
        /// The ID goes to the base constructor without any check here, so an unknown or stale ID
        /// first shows up as an exception when HpdAccessBegin runs.
        /// </summary>
        internal OccWsClipPoint(string id) : base(id) { }

        #endregion    
        #region Public Interface

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get 
            { 
                IList<UserDefinedProperty> returnValue;

                // Reads and writes of user-defined properties go through the shared helper methods
                // rather than through HpdAccessBegin in this class.
                returnValue = this.GetUserDefinedProperties();
                return returnValue;
            }

            set 
            { 
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// This flag controls whether the element is anchored which means it has a basic fixation in the process,
        /// instead of relative fixation to the parent components/channels.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // Null is rejected before SetAnchored runs, and this check is outside any try
                // block, so its exception is not converted by ExceptionResolver here.
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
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
					OccPointLeadingPart hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// FillRatio is read from the live core object on each call and wrapped in a
					// new PercentProperty, so every read reflects the object at that moment.
					returnValue = new PercentProperty(hpdOccurrence.FillRatio);
					HpdAccessEnd(hpdOccurrence);
			    }
				catch (Exception ex)
			    {
				    // Every failure is converted and rethrown, including the state, existence and
				    // deletion checks in HpdAccessBegin. HpdAccessEnd is skipped on this path, so
				    // _ID stays unchanged.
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
					OccPointLeadingPart hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Same lookup, read and HpdAccessEnd sequence as CurrentlyFilled, reading the
					// MinDiameter_VH value into a LengthProperty.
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
					OccPointLeadingPart hpdOccurrence = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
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


        #endregion
        #region Internal Methods
        
        /// <summary>
        /// Resolves _ID to the live core object and checks, in this order: the API is initialized,
        /// the ID resolves to an OccPointLeadingPart, and the object is still registered. Each
        /// failure throws a different exception type.
        /// </summary>
        internal OccPointLeadingPart HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            
            // The lookup covers all BaseOccurrence instances. The as-cast yields null when the ID
            // belongs to an occurrence of another type, and that case is reported the same way as
            // a missing ID.
            OccPointLeadingPart hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccPointLeadingPart;
            
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Finding the object by ID is not enough. If its parent organizer no longer has it
            // registered, it counts as deleted and is rejected.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }
        
        internal void HpdAccessEnd(OccPointLeadingPart hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's current ID into _ID after a successful access, so the
                // next lookup uses the ID the object reports. A null argument leaves _ID as it
                // was.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
