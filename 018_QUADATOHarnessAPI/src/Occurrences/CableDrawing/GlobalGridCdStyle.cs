using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using System.Linq.Expressions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Grid style occurrence class.
    /// </summary>
    public class GlobalGridCdStyle : BaseCdOccurrence, I2DGlobalGridStyle
    {
        /// <summary>
        /// List of user defined property/ISO objects on the current occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list and is replaced inside the try block once the core
                // object has been read.
                var retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property is wrapped with its PropertyName and an API property
                    // built by ApiObjectFactory, so the returned list is a new snapshot on every
                    // read.
                    retVal = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // Subscribing ChangeUserDefinedProperties to ListChanged means adding,
                    // removing or changing items in the returned list invokes that handler on this
                    // occurrence.
                    retVal.RaiseListChangedEvents = true;
                    retVal.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including those from HpdAccessBegin, is passed through
                    // ExceptionResolver.ResolveAllExceptions and the resolved exception is thrown
                    // instead.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property; for example two "Weight" entries that both
                    // hold a LengthProperty give a count of 2 and throw, while "Weight" as a
                    // LengthProperty next to "Weight" as a ColorProperty is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core object's property list is replaced as a whole by the converted
                    // entries, not merged with the existing ones.
                    PropertyList properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = properties;

                    // The PropGrid_Update event is raised with the parent organizer and the name
                    // "Properties" after the new list has been assigned, and before HpdAccessEnd
                    // runs.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the grid line width from the core object's Width_VH value holder.
                    retVal = new LengthProperty(hpdObject.Width_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // The null check runs before the core object is accessed, so a null value
                    // never reaches the core object.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous value holder is captured before it is overwritten, so that both
                    // old and new values can be handed to InvokePropertyStorageCommand.
                    ValueHolder VH_old = hpdObject.Width_VH;
                    ValueHolder VH_new = value.GetValueHolder();
                    var type = hpdObject.GetType();
                    // The property is set through reflection so that the same PropertyInfo also
                    // supplies the name and attributes used below.
                    var property = type.GetProperty("Width_VH");
                    property.SetValue(hpdObject, VH_new);

                    // The path equals the property name only when Width_VH carries an
                    // EditorAttribute, inherited attributes included; otherwise an empty path is
                    // passed on.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var path = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        path = string.Empty;
                    }

                    // Receives the property name, old and new value holders and the path computed
                    // above, after the new value is already set on the core object.
                    InvokePropertyStorageCommand(hpdObject, property.Name, VH_old, VH_new, path);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the core object's Color and wraps it in a ColorProperty.
                    retVal = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });                    
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var VH_old = hpdObject.Color;
                    // The API value is cast to System.Drawing.Color and wrapped in a FlexColor; if
                    // Value holds another type the cast throws and the catch block resolves that
                    // exception.
                    var VH_new = new FlexColor((System.Drawing.Color)value.Value);
                    var type = hpdObject.GetType();
                    var property = type.GetProperty("Color");
                    property.SetValue(hpdObject, VH_new);

                    // Uses the same rule as LineThickness: the path is "Color" only when an
                    // EditorAttribute is present, otherwise empty.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var path = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        path = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, property.Name, VH_old, VH_new, path);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Distance of grid lines (horizontal and vertical).
        /// </summary>
        public Transform2DProperty<LengthProperty> Distance
        {
            // Reading and writing the spacing go through GetDistance and SetDistance rather than
            // the core object directly.
            get => this.GetDistance();

            set
            {
                // Null is rejected here before SetDistance is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetDistance(value);
            }
        }

        /// <summary>
        /// Line style.
        /// </summary>
        public ApiGridLinePattern LinePattern
        {
            get => this.GetLinePattern();

            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="id">Occurrence ID.</param>
        internal GlobalGridCdStyle(string id) : base(id)
        {
        }
        
        /// <summary>
        /// This is called when the Api object request the HPD object.
        /// </summary>
        /// <param name="dataRequest">Informs which data will be requested. Common values are used to request all data but also optimize it.</param>
        /// <returns>The project core object from HPD.</returns>
        internal OccNGlobalGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Three checks run in order: the API must be initialized, the ID must resolve to an
            // OccNGlobalGrid, and the occurrence must still be registered.
            OccNGlobalGrid retVal = null;

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast yields null for an occurrence of another type, so a wrong type is
            // reported the same way as a missing ID.
            retVal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNGlobalGrid;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = retVal;
            // An occurrence no longer registered with its parent organizer counts as deleted,
            // except OccBaseNailStatic instances, which pass this check regardless of
            // registration.
            if (occ != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// This is called when the Api object ends with the request of the HPD object.
        /// </summary>
        /// <param name="hpdObject">The project core object from HPD.</param>
        internal void HpdAccessEnd(OccNGlobalGrid hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes the stored ID from the core object, so later calls look up the ID the
                // core object currently has.
                this._ID = hpdObject.ID;
            }
        }

    }
}
