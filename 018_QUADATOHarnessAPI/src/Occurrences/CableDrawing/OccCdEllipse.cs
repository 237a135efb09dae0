/*
 * Exposes a cable drawing ellipse through the API. It covers user-defined properties,
 * selectability, line thickness, color, rotation and scale, and hands line pattern, position,
 * vertex positions and filling to extension helpers. Each local accessor runs the same cycle:
 * HpdAccessBegin checks the API state and finds the nailboard ellipse by its stored ID, the value
 * is read or written, and HpdAccessEnd copies the object's ID back into _ID. Setters write the new
 * value to a named property through reflection and then pass the old and new values to
 * InvokePropertyStorageCommand. Failures in these accessors are rethrown through
 * ExceptionResolver.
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
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Enums = QUADATO.Harness.API.Common.Enums;
using Hpd = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
	/// CdEllipse - Provides access to tangible cable drawing objects.
	/// </summary>
	public class OccCdEllipse : BaseCdGeometricObject, IOccEllipse
    {
		#region Properties
        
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
                // This stays empty only until the lookup succeeds; if the lookup fails, the
                // exception is rethrown instead of returning it.
                BindingList<UserDefinedProperty> userProps = new BindingList<UserDefinedProperty>();
            
                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Builds a new BindingList on every get, pairing each stored property's name
                    // with an API property made by ApiObjectFactory.
                    userProps = new BindingList<UserDefinedProperty>
                        (hpdObject.Properties.Select(p =>
                            new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userProps.RaiseListChangedEvents = true;
                    // Adding, removing or changing items in the returned list raises ListChanged,
                    // which calls ChangeUserDefinedProperties.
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
                    // Each entry is compared with the whole list, including itself, so a count
                    // above one means a real duplicate. A name used with two different property
                    // types passes, but the same name and type used twice throws before the
                    // ellipse is touched.
                    if (value.ToList().Exists(p =>
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    PropertyList userProps = new PropertyList();
                    // Each entry is converted with CreateHpDUserDefinedProperty, and the resulting
                    // list replaces the stored one in full.
                    userProps.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = userProps;
                    // The PropGrid_Update event is raised only after the new list has been
                    // assigned.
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
        /// Gets and sets whether the occurrence is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                
                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Copies the stored flag into a new BooleanProperty on each call.
                    value = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // A null value throws here, before the lookup, so the ellipse is not changed.
                    Validations.ValidateNonNullArguments(() => value);

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that
                    // InvokePropertyStorageCommand receives the value as it was.
                    var oldPropertyValue = hpdObject.Selectable;
                    // This is an unboxing cast, so a Value that is not a bool throws
                    // InvalidCastException, which then goes through ExceptionResolver.
                    var newPropertyValue = (bool) value.Value; 
                    // The string must match a property on OccNEllipse exactly. For an unknown name
                    // Type.GetProperty returns null, and the SetValue call below then fails.
                    var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    // The ellipse already holds the new value before the storage command is
                    // invoked.
                    propertyInfo.SetValue(hpdObject,newPropertyValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    // The unit passed on is the property's name if the property carries an
                    // EditorAttribute (inherited ones count), and the empty string if it does not.
                    var unit = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        unit = string.Empty;
                    }
                    // Arguments are passed in the order object, property name, old value, new
                    // value, unit.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, unit);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
		/// <summary>
        /// Gets and sets the line width of this CdEllipse.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty value;

                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Wraps the stored Width_VH holder in a LengthProperty.
                    value = new LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // A null value throws before any lookup or write.
                    Validations.ValidateNonNullArguments(() => value);

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObject.Width_VH;
                    // The holder is assigned to Width_VH by reflection, so it must fit that
                    // property's type, or SetValue throws.
                    var newPropertyValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(hpdObject,newPropertyValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var unit = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        unit = string.Empty;
                    }
                    // The storage command receives the holder that was read before the write.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, unit);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets and sets the line pattern of the occurrence
        /// </summary>
        public Enums.ApiLinePattern LinePattern
        {
            // Both directions delegate to OccGeometricObjectsExtension; the value is an enum, so
            // there is no null check.
            get => OccGeometricObjectsExtension.GetLinePattern(this);
            set => OccGeometricObjectsExtension.SetLinePattern(this, value);
        }
        /// <summary>
        /// Gets and sets the color of the occurrence
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty value;
                
                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Wraps the stored color in a new ColorProperty.
                    value = new ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObject.Color;
                    // Value must be a System.Drawing.Color, or the cast throws; it is wrapped in a
                    // FlexColor, the form that is written to Color.
                    var newPropertyValue = new MathLib.Styling.FlexColor((System.Drawing.Color) value.Value); 
                    var propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject,newPropertyValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var unit = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        unit = string.Empty;
                    }
                    // Stores the FlexColor values from before and after the write.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, unit);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
		/// <summary>
        /// Gets and sets the position of the CdEllipse occurrence.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // Position is read and written through TranslatableExtensions. Unlike the accessors
            // that use HpdAccessBegin, it has no try/catch in this class, so errors are not passed
            // through ExceptionResolver here.
            get => TranslatableExtensions.GetPosition(this);
		    set
		    {
		        // Null is rejected before TranslatableExtensions.SetPosition is called.
		        Validations.ValidateNonNullArguments(() => value);
		        TranslatableExtensions.SetPosition(this, value);
		    }
        }
		/// <summary>
        /// Gets and sets the rotation of the CdEllipse occurrence.
        /// </summary>
		public AngleProperty Rotation
        {
            get
            {
                AngleProperty value;
                
                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Wraps the stored Rotation_VH holder in an AngleProperty.
                    value = new AngleProperty(hpdObject.Rotation_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObject.Rotation_VH;
                    // The holder goes into Rotation_VH by reflection and must fit that property's
                    // type.
                    var newPropertyValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty("Rotation_VH");
                    propertyInfo.SetValue(hpdObject,newPropertyValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var unit = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        unit = string.Empty;
                    }
                    // Rotation follows the same reflection-and-command order as the other setters.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, unit);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
		/// <summary>
        /// Gets and sets the scale-factor of the CdEllipse occurrence.
        /// </summary>
		public DecimalProperty Scale
        {
            get
            {
                DecimalProperty value;
                
                try
                {
                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Wraps the stored Scale_VH holder in a DecimalProperty.
                    value = new DecimalProperty(hpdObject.Scale_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    Hpd.Occurrences.Nailboard.OccNEllipse hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObject.Scale_VH;
                    // The holder goes into Scale_VH by reflection and must fit that property's
                    // type.
                    var newPropertyValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
                    propertyInfo.SetValue(hpdObject,newPropertyValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var unit = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        unit = string.Empty;
                    }
                    // The storage command receives the scale from before the write and the scale
                    // now held.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldPropertyValue, newPropertyValue, unit);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets and sets the MainVertexPosition of the GeometricObject occurrence.
        /// </summary>
        public Transform2DProperty<LengthProperty> MainVertexPosition
        {
            // Reading is left to OccGeometricObjectsExtension; this class adds no try/catch.
            get => OccGeometricObjectsExtension.GetMainVertexPosition(this);
            set
            {
                // A null position is rejected before the helper is called.
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetMainVertexPosition(this, value);
            }
        }
        /// <summary>
        /// Gets and sets the AuxiliaryVertexPosition of the GeometricObject occurrence.
        /// </summary>
        public Transform2DProperty<LengthProperty> AuxiliaryVertexPosition
        {
            // As with MainVertexPosition, reading and writing are delegated and null is checked
            // first on set.
            get => OccGeometricObjectsExtension.GetAuxiliaryVertexPosition(this);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetAuxiliaryVertexPosition(this, value);
            }
        }
        /// <summary>
        /// Gets and sets the Filling of the GraphicalObject occurrence.
        /// </summary>
        public ApiFilling Filling
        {
            // Filling is delegated in both directions, and a null value throws before SetFilling
            // is called.
            get => OccGeometricObjectsExtension.GetFilling(this);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetFilling(this, value);
            }
        }

		#endregion
		
        #region Constructors

        /// <summary>
        /// This constructor does no lookup of its own; an ID with no matching ellipse is reported
        /// only when an accessor calls HpdAccessBegin.
        /// </summary>
        internal OccCdEllipse(string id) : base(id) { }

        #endregion

        #region "Hpd Accessors"

        /// <summary>
        /// Turns _ID into the live ellipse or throws. The API state check comes first, so no lookup
        /// is tried before initialization.
        /// </summary>
        internal Hpd.Occurrences.Nailboard.OccNEllipse HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
    
            // The as cast gives null both for an unknown ID and for an occurrence of another type,
            // and both cases lead to ObjectInvalidException.
            var hpdObject = Hpd.SelfControler<Hpd.Occurrences.BaseOccurrence>.FindInstance(_ID) as Hpd.Occurrences.Nailboard.OccNEllipse;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            Hpd.Occurrences.BaseOccurrence baseOcc = hpdObject;
            // An ellipse whose organizer no longer registers it throws OccurrenceDeletedException;
            // static nails are exempt from this check.
            if (hpdObject != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is Hpd.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document." +
                    " It is no more valid.");
            }
    
            return hpdObject;
        }

        /// <summary>
        /// Keeps _ID equal to the object's current ID so the next lookup uses it; a null object
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(Hpd.Occurrences.Nailboard.OccNEllipse hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
