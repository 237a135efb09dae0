/*
 * Exposes a circle from a cable drawing through the public API by holding only its string ID and
 * finding the live OccNCircle again on each property access. Each accessor calls HpdAccessBegin,
 * which checks that the API is initialized and that the occurrence still exists and is registered.
 * The accessor then reads or writes the object and finishes with HpdAccessEnd, which copies the
 * object's current ID back into _ID. The Selectable, LineThickness, Color, Rotation and Scale
 * setters write through reflection and pass the old and new values to
 * InvokePropertyStorageCommand. LinePattern, Position, Radius and Filling hand their work to
 * shared Get/Set helpers. Exceptions from the try blocks are rethrown after
 * ExceptionResolver.ResolveAllExceptions converts them.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using OccurrenceInterfaces = QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using QUADATO.Harness.MathLib.Styling;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a closed line consisting of a set of points and a point, which is a center of the circle.
    /// </summary>
    public class OccCdCircle : BaseCdGeometricObject, OccurrenceInterfaces.IOccCircle
    {
        #region Public API

        /// <summary>
        /// Collection of circle user-defined properties represented by API UserDefinedProperty.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get 
            {
                // Only a placeholder: it is replaced inside the try, and any failure rethrows, so
                // the caller never gets this empty list.
                var apiProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    // The lookup runs on every get, so a deleted or unknown circle throws here
                    // rather than returning stale data.
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common); 
                    apiProperties = new BindingList<UserDefinedProperty>
                        (occ.Properties.Select(p =>
                        {
                            // Each core property becomes an API UserDefinedProperty with the same
                            // name, and its value is wrapped by the factory for that property's
                            // type.
                            var apiProp = new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p));
                            return apiProp;
                        }).ToList()); 
                    // The list is a new snapshot on each get. A caller's add, remove or edit on it
                    // reaches the occurrence only through the ChangeUserDefinedProperties handler
                    // attached below, and each new snapshot gets its own handler.
                    apiProperties.RaiseListChangedEvents = true;
                    apiProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    // Runs only when the read succeeded, and keeps _ID in step with the core
                    // object.
                    HpdAccessEnd(occ);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
                return apiProperties;
            }
            set 
            {
                try
                {
                    // An entry counts as a duplicate only if both its name and its property type
                    // match another entry. For example, two "Length" entries of the same type give
                    // a count of 2 and throw, while a "Length" text property beside a "Length"
                    // length property is allowed. The check is pairwise, so its cost grows with
                    // the square of the list size.
                    if (value.ToList<UserDefinedProperty>().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before the occurrence lookup, so a bad list throws
                    // even for a circle that no longer exists.
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Clear HD property collection and refill it with UserDefinedProperties.
                    var propertyList = new PropertyList();
                    // The whole core collection is replaced, not merged, so an empty value removes
                    // every user-defined property.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList<Property>());
                    occ.Properties = propertyList;
                    //Here we use an event with a parameter name "Properties" - this parameter name is used to identify
                    //that we are dealing with changed properties on the occurrence.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occ.ParentOrganizer, "Properties" });
                    // Skipped when any earlier step throws, and then _ID is not refreshed.
                    HpdAccessEnd(occ); 
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Value, which identifies whether an occurrence can be selected by LMB
        /// </summary>
        public BooleanProperty Selectable 
        {
            get
            {
                try
                {
                    // The getter returns a new BooleanProperty built from the raw flag, so
                    // changing it does not write back; assign it to Selectable to apply a change.
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //raw data
                    var result = new BooleanProperty(dataAcc.Selectable);
                    HpdAccessEnd(dataAcc);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    // The null check comes first, so a null argument fails before the occurrence
                    // is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before the reflective write, because the storage
                    // command below needs both the old and the new value.
                    var oldValue = dataAcc.Selectable;
                    // Unboxing requires that value.Value holds a bool; any other content throws,
                    // and ExceptionResolver converts that exception.
                    var newValue = (bool)value.Value;

                    // Reflection finds the property by its string name, so this name must match a
                    // public property on the core circle type.
                    System.Reflection.PropertyInfo prop = dataAcc.GetType().GetProperty("Selectable");
                    prop.SetValue(dataAcc, newValue);

                    // the propertyname coming from reflection neeeds to be modified for the undo/redo stack
                    Object[] editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    // The reflected name goes into the undo/redo record only when the property has
                    // an EditorAttribute; otherwise an empty name is passed.
                    string undoRedoPropertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoRedoPropertyName = string.Empty;
                    }
                    // The new value is already written by this point; the call records the change
                    // along with the property name and both values.
                    InvokePropertyStorageCommand(dataAcc, prop.Name, oldValue, newValue, undoRedoPropertyName);
                    HpdAccessEnd(dataAcc);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness that is used to draw occurrence.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is a ValueHolder, and LengthProperty wraps it for the API.
                    var result = new LengthProperty(dataAcc.Width_VH);
                    HpdAccessEnd(dataAcc);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = dataAcc.Width_VH;
                    // The API length becomes the core ValueHolder that is stored on Width_VH and
                    // recorded as the new value.
                    ValueHolder newValue = value.GetValueHolder();

                    // This follows the same reflect, write, then record order as Selectable, but
                    // it targets Width_VH.
                    System.Reflection.PropertyInfo prop = dataAcc.GetType().GetProperty("Width_VH");
                    prop.SetValue(dataAcc, newValue);

                    // the propertyname coming from reflection neeeds to be modified for the undo/redo stack
                    Object[] editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoRedoPropertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoRedoPropertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(dataAcc, prop.Name, oldValue, newValue, undoRedoPropertyName);
                    HpdAccessEnd(dataAcc);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Provides display pattern of occurrence shape.
        /// </summary>
        public ApiLinePattern LinePattern 
        {
            // Both directions go to shared line-pattern helpers, and this wrapper adds no null
            // check or exception conversion.
            get { return this.GetLinePattern(); }
            set { this.SetLinePattern(value); }
        }

        /// <summary>
        /// Color of the occurrence which will be displayed in the corresponding occurrence look after the next occurrence repaint is triggered.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped as an API ColorProperty.
                    var result = new ColorProperty(dataAcc.Color);
                    HpdAccessEnd(dataAcc);
                    return result;
                }
                catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor oldValue = dataAcc.Color;
                    // value.Value must hold a System.Drawing.Color, which is converted into the
                    // core FlexColor type before it is written.
                    FlexColor newValue = new FlexColor((Color)value.Value);

                    System.Reflection.PropertyInfo prop = dataAcc.GetType().GetProperty("Color");
                    prop.SetValue(dataAcc, newValue);

                    // the propertyname coming from reflection neeeds to be modified for the undo/redo stack
                    Object[] editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoRedoPropertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoRedoPropertyName = String.Empty;
                    }

                    // The old and new values are FlexColor instances, so undo restores the core
                    // color type and not the API wrapper.
                    InvokePropertyStorageCommand(dataAcc,
                        prop.Name,
                        oldValue,
                        newValue,
                        undoRedoPropertyName);
                    HpdAccessEnd(dataAcc);
                }
                catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
            }
        }
        
        /// <summary>
        /// Position of occurrence. Note - the same coordinate set is used for all points.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // The position is read by the shared helper, which builds a transform of length
                // properties.
                return this.GetPosition();
            }
            set
            {
                // There is no try/catch here, so only the null check happens in this setter and
                // all other handling is left to SetPosition.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        public ApiProperties.AngleProperty Rotation
        {
            get
            {
                try
                {
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation_VH is a ValueHolder, wrapped here as the API AngleProperty.
                    var result = new ApiProperties.AngleProperty(dataAcc.Rotation_VH);
                    HpdAccessEnd(dataAcc);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = dataAcc.Rotation_VH;
                    // The API angle becomes the ValueHolder that is written to Rotation_VH and
                    // recorded for undo/redo.
                    ValueHolder newValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo prop = dataAcc.GetType().GetProperty("Rotation_VH");
                    prop.SetValue(dataAcc, newValue);

                    // the propertyname coming from reflection neeeds to be modified for the undo/redo stack
                    Object[] editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoRedoPropertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoRedoPropertyName = string.Empty;
                    }

                    InvokePropertyStorageCommand(dataAcc, prop.Name, oldValue, newValue, undoRedoPropertyName);
                    HpdAccessEnd(dataAcc);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Gets or sets the scaling factor.
        /// </summary>
        public DecimalProperty Scale
        {
            get{
                try
                {
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The scale factor is read from Scale_VH and wrapped as a DecimalProperty.
                    var result = new DecimalProperty(dataAcc.Scale_VH);
                    HpdAccessEnd(dataAcc);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var dataAcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = dataAcc.Scale_VH;
                    // The decimal is converted to a ValueHolder, so the old and new values
                    // recorded below have the same type.
                    ValueHolder newValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo prop = dataAcc.GetType().GetProperty("Scale_VH");
                    prop.SetValue(dataAcc, newValue);

                    // the propertyname coming from reflection neeeds to be modified for the undo/redo stack
                    Object[] editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoRedoPropertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoRedoPropertyName = string.Empty;
                    }

                    InvokePropertyStorageCommand(dataAcc, prop.Name, oldValue, newValue, undoRedoPropertyName);
                    HpdAccessEnd(dataAcc);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Gets or sets a radius of the circle.
        /// </summary>
        public LengthProperty Radius
        {
            // The radius is read and written through shared helpers, and only the setter adds a
            // null check first.
            get { return this.GetRadius(); }
            set 
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRadius(value); 
            }
        }

        /// <summary>
        /// Gets or sets a filling of the circle.
        /// </summary>
        public ApiFilling Filling
        {
            // The filling is handled the same way as the radius: a shared helper does the work,
            // and the setter checks for null first.
            get { return this.GetFilling(); }
            set 
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFilling(value);
            }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"></param>
        internal OccCdCircle(string id) : base(id) { } 

        #region Internal implementation

        /// <summary>
        /// Turns the stored ID into the live core circle, or throws. The checks run in order: the
        /// API must be initialized, the ID must resolve to an OccNCircle, and the occurrence must
        /// still be registered with its organizer.
        /// </summary>
        internal OccNCircle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // If the ID belongs to an occurrence of another type, the cast yields null, so it is
            // reported as non-existent just like an unknown ID.
            var occ = BaseOccurrence.FindInstance(_ID) as OccNCircle;
            if (occ == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            var baseOcc = occ as BaseOccurrence;
            // A static nail occurrence is exempt from the registration check; any other
            // unregistered occurrence counts as deleted from the document.
            if (occ != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return occ;
        }
        /// <summary>
        /// Copies the core object's ID back into _ID, so later calls find it by its current ID; a
        /// null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNCircle hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion
    }
}
