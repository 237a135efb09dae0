/*
 * Exposes a cable tie symbol on a cable drawing by looking up the underlying nailboard tie symbol
 * by its stored ID on every access. Each accessor calls HpdAccessBegin to check the API state and
 * the object's existence and registration, then reads or writes the object, then calls
 * HpdAccessEnd to copy its ID back. Any failure is rethrown through ExceptionResolver. Part
 * returns the first cable tie among the parents, or null if there is none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using Enums = QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Hpd = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// CdCableTieSymbol - Provides access to tangible cable drawing objects.
	/// </summary>
	public class OccCdCableTieSymbol : BaseCdPartSymbol
    {
		#region Properties
        /// <summary>
        /// Gets the original part with which this occurrence is associated to.
        /// </summary>
        public override BaseCdOccurrence Part => Parents.OfType<OccCdCableTie>().FirstOrDefault();
        /// <summary>
        /// Gets or sets the values of the user-defined properties.
        /// </summary>
        /// <value>
        /// The values of the user-defined properties.
        /// </value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // If the lookup throws, the exception is rethrown, so this empty list is never
                // returned.
                BindingList<UserDefinedProperty> userProps = new BindingList<UserDefinedProperty>();
            
                try
                {
                    Hpd.Occurrences.Nailboard.OccNTieSymbol hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Wraps each stored property in a new UserDefinedProperty under the stored
                    // name, so every get returns a fresh list.
                    userProps = new BindingList<UserDefinedProperty>
                        (hpdObject.Properties.Select(p =>
                            new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userProps.RaiseListChangedEvents = true;
                    // Edits made to the returned list are passed to ChangeUserDefinedProperties
                    // through ListChanged.
                    userProps.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userProps;
            }
            set
            {
                try
                {
                    // Rejects the list if any name and runtime property type pair occurs more than
                    // once; each entry counts itself, so two "Length" entries that both hold a
                    // LengthProperty give 2 and throw. The check runs before the lookup, so a
                    // rejected list changes nothing.
                    if (value.ToList().Exists(p =>
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    Hpd.Occurrences.Nailboard.OccNTieSymbol hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    PropertyList userProps = new PropertyList();
                    userProps.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the whole stored list, so any entry left out of value is dropped.
                    hpdObject.Properties = userProps;
                    // Raises PropGrid_Update for the object's organizer with the name "Properties"
                    // once the new list is stored.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
		#endregion
		
        #region Constructors

        internal OccCdCableTieSymbol(string id) : base(id) { }

        #endregion

        #region "Hpd Accessors"

        /// <summary>
        /// Throws ObjectInvalidException if no tie symbol has this ID, and
        /// OccurrenceDeletedException if its organizer no longer registers it, unless it is a
        /// static nail.
        /// </summary>
        internal Hpd.Occurrences.Nailboard.OccNTieSymbol HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
    
            var hpdObject = Hpd.SelfControler<Hpd.Occurrences.BaseOccurrence>.FindInstance(_ID) as Hpd.Occurrences.Nailboard.OccNTieSymbol;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            Hpd.Occurrences.BaseOccurrence baseOcc = hpdObject;
            if (hpdObject != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is Hpd.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document." +
                    " It is no more valid.");
            }
    
            return hpdObject;
        }

        /// <summary>
        /// A null object leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(Hpd.Occurrences.Nailboard.OccNTieSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
