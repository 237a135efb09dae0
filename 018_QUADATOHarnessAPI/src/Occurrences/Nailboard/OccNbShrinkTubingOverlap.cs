/*
 * Wraps the overlap of two shrink tubes in the project model and reaches it only through the
 * stored ID. Each getter resolves the model object through HpdAccessBegin, reads one field into a
 * new API property object and then calls HpdAccessEnd. Overlap lengths, the overlap flag, the
 * length correction and the length are read-only. The name and the user defined properties can be
 * written. Since every read resolves the object again, two reads return values taken at different
 * moments and can differ if the model changed in between. All exceptions are passed through
 * ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents overlap of two shrink tubes
    /// </summary>
    public class OccNbShrinkTubingOverlap : BaseNbOccurrence
    {
        public override TextProperty Name
        {
            get { return base.Name; }
            set
            {
                // Null is rejected before SetName runs, so the stored name is never replaced by
                // null.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetName(value);
            }
        }

        /// <summary>
        /// Gets or sets User Defined Properties
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new BindingList on each read from the model's property collection,
                    // with values created by ApiObjectFactory. Edits to it reach the model only
                    // through ChangeUserDefinedProperties.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Subscribed after the list is filled, so building the list raises no events.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // An entry is a duplicate when another entry has both the same name and the
                    // same property type. For example, two Length-typed "Tape" entries throw,
                    // while one Length and one Text "Tape" pass. The check happens before
                    // HpdAccessBegin, so a rejected list leaves the model untouched.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the whole collection, so any property left out of value is removed
                    // from the model.
                    hpdObject.Properties = propertyList;
                    // Tells the property grid that "Properties" changed for the object's parent
                    // organizer once the new collection is in place.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Supplier and Manufacturer are computed by base methods on every read rather than stored.
        /// </summary>
        public LibraryPartNumber Supplier => GetSupplier();

        public LibraryPartNumber Manufacturer => GetManufacturer();

        /// <summary>
        /// Gets Outer Overlap Length property
        /// </summary>
        public LengthProperty OuterOverlapLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each overlap length wraps the model's value as found at the time of the
                    // call.
                    value = new LengthProperty(hpdObject.OverlapLengthOuter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets Inner Overlap Length property
        /// </summary>
        public LengthProperty InnerOverlapLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.OverlapLengthInner);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets Total Overlap Length property
        /// </summary>
        public LengthProperty TotalOverlapLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.OverlapLengthTotal);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets Overlapping Component property
        /// </summary>
        public BooleanProperty OverlappingComponent
        {
            get
            {
                BooleanProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reports the model's ComponentOverlapped flag as a BooleanProperty.
                    value = new BooleanProperty(hpdObject.ComponentOverlapped);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets Length Correction property
        /// </summary>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The model's LengthCorrection is exposed as a percentage.
                    value = new PercentProperty(hpdObject.LengthCorrection);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets Length property
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccNShrinkTubeOverlap hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length is read from the model's Length_VH field.
                    value = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Only code in the same assembly can create this wrapper, and it holds nothing but the ID.
        /// </summary>
        internal OccNbShrinkTubingOverlap(string id) : base(id)
        {
        }

        #region Harness Professional Data API

        /// <summary>
        /// The dataRequest argument is not used here. Lookups by an unknown ID throw
        /// ObjectInvalidException, and lookups while the API is not initialized throw
        /// HpdApiNotInitializedException.
        /// </summary>
        internal OccNShrinkTubeOverlap HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            var hpdObject = OccNShrinkTubeOverlap.FindInstance(_ID) as OccNShrinkTubeOverlap;
            if (hpdObject == null) throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            var basedObject = hpdObject as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
            // An object that is no longer registered with its parent organizer counts as deleted,
            // unless it is an OccBaseNailStatic.
            if (hpdObject != null && !basedObject.ParentOrganizer.IsOccRegistered(basedObject) && !(basedObject is OccBaseNailStatic)) throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNShrinkTubeOverlap hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the model's current ID back, so the next access looks up that ID.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
