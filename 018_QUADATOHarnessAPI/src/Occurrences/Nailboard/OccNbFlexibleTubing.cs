/*
 * Exposes a flexible tubing occurrence on a nailboard through the API. It does not hold the
 * document's OccNFlexTubing object but looks it up by the stored _ID on every access. Each
 * property brackets its work with HpdAccessBegin, which checks the API state and that the object
 * still exists and is registered, and HpdAccessEnd, which copies the object's ID back into _ID.
 * Any exception along the way is passed through ExceptionResolver.ResolveAllExceptions, and the
 * resolved exception is thrown instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbFlexibleTubing : BaseNbSurfaceProtection
    {
        #region Properties
        /// <summary>
        /// Get user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNFlexTubing hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The list is rebuilt on each read from the document's Properties, pairing
                    // each PropertyName with an API property made by ApiObjectFactory; edits to it
                    // reach the occurrence only through the ListChanged handler wired below.
                    properties = new BindingList<UserDefinedProperty>(
                                    hpdObject.Properties.Select(p =>
                                    new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    properties.RaiseListChangedEvents = true;
                    // Adding, removing or changing an entry in the returned list raises
                    // ListChanged and so calls ChangeUserDefinedProperties, even on a list kept
                    // from an earlier read.
                    properties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return properties;
            }
            set
            {
                try
                {
                    // An entry is a duplicate when another entry has the same Name and a Property
                    // of the same runtime type; two entries named A with different property types
                    // pass, but two named A with the same type throw.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before the object is looked up, so a rejected list
                    // leaves the document untouched.
                    OccNFlexTubing hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PropertyList newValue = new PropertyList();
                    newValue.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole property list is replaced, so any property missing from value is
                    // dropped from the occurrence.
                    hpdObject.Properties = newValue;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets property value recognizes the filling status (0-100%).
        /// </summary>
        /// <value>
        /// The percentage currently filled.
        /// </value>
        public PercentProperty CurrentlyFilled
        {
            get
            {
                PercentProperty propValue;
                try
                {
                    OccNFlexTubing hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only: the fill ratio is wrapped as it stands, with no setter to change
                    // it.
                    propValue = new PercentProperty(hpdObject.CurrentlyFillRatio_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
        }
        #endregion
        #region Constructor
        internal OccNbFlexibleTubing(String id) : base(id) { }
        #endregion
        #region HPDAccess
        /// <summary>
        /// The dataRequest argument is not used in the lookup; only _ID decides which object is
        /// returned.
        /// </summary>
        internal OccNFlexTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as-cast turns an object of another type with this ID into null, so it is
            // reported as not existing.
            OccNFlexTubing retval = OccNFlexTubing.FindInstance(_ID) as OccNFlexTubing;

            if (retval == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence iPlacementLine = retval;
            // An object no longer registered with its ParentOrganizer counts as deleted, except
            // static nails, which are returned even when unregistered.
            if (retval != null && (!iPlacementLine.ParentOrganizer.IsOccRegistered(iPlacementLine)) && !(iPlacementLine is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return retval;
        }

        internal void HpdAccessEnd(OccNFlexTubing hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the ID back keeps _ID in step with the object just accessed; if an
                // exception skips this call, _ID keeps its old value.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
