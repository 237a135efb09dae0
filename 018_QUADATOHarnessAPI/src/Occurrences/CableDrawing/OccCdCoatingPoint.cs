using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using OccurrenceInterfaces = QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OccCCoatingPoint = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCCoatingPoint;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a coating point of a cable drawing. Coating point - a point, which helps to define
    /// coating shape (e.g. polygon). Note - it does not represents a point, which is used to draw coating.
    /// Coating point always has a parent (occurrence, which contains other child occurrences).
    /// It is impossible to change coating point position and to remove coating point.
    /// </summary>
    public class OccCdCoatingPoint : BaseCdOccurrence, OccurrenceInterfaces.I2DPositionReadOnly
    {
        #region Public API

        /// <summary>
        /// Position of occurrence.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
        }

        /// <summary>
        /// Collection of coating point user-defined properties represented by API UserDefinedProperty.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var apiProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var occCoatingPoint = HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperties = new BindingList<UserDefinedProperty>
                        (occCoatingPoint.Properties.Select(p =>
                        {
                            var apiProp = new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p));
                            return apiProp;
                        }).ToList());
                    apiProperties.RaiseListChangedEvents = true;
                    // As for the circle, edits to the returned copy are written back through
                    // ChangeUserDefinedProperties.
                    apiProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(occCoatingPoint);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
                return apiProperties;
            }
            set
            {
                try
                {                    
                    // A name may repeat only across different property types; an exact name and
                    // type duplicate rejects the whole list before anything is stored.
                    if (value.ToList<UserDefinedProperty>().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var occCoatingPoint = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Clear HD property collection and refill it with UserDefinedProperties.
                    var propertyList = new PropertyList();
                    // Replaces all stored properties at once, so omitted entries are removed.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList<QUADATO.Harness.Core.Props.Property>());
                    occCoatingPoint.Properties = propertyList;
                    //Here we use an event with a parameter name "Properties" - this parameter name is used to identify
                    //that we are dealing with changed properties on the occurrence.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occCoatingPoint.ParentOrganizer, "Properties" });
                    HpdAccessEnd(occCoatingPoint);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"></param>
        internal OccCdCoatingPoint(string id) : base(id) { }

        #region Internal implementation

        /// <summary>
        /// Same checks as the circle accessor, but the lookup only accepts an OccCCoatingPoint; an
        /// ID of another type counts as not existing.
        /// </summary>
        internal OccCCoatingPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            var occ = BaseOccurrence.FindInstance(_ID) as OccCCoatingPoint;
            if (occ == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            var baseOcc = occ as BaseOccurrence;
            if (occ != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return occ;
        }
        internal void HpdAccessEnd(OccCCoatingPoint hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion
    }
}
