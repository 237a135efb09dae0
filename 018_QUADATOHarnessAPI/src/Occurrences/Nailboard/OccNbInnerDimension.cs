using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents an inner dimension within a nail board.
    /// </summary>
    public class OccNbInnerDimension : BaseNbDimension
    {
        /// <summary>
        /// Gets or sets the text rotation property of the inner dimension.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public AngleProperty TextAngle
        {
            get
            {
                try
                {
                    //ACQUIRE HPD OBJECT
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var textAngle = new AngleProperty(occInnerDimension.TextRotation_VH);
                    //RELEASE HPD OBJECT
                    HpdAccessEnd(occInnerDimension);
                    return textAngle;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    //ACQUIRE HPD OBJECT
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the assignment so the storage command can
                    // record both states for undo.
                    ValueHolder oldTextAngle = occInnerDimension.TextRotation_VH;
                    ValueHolder newTextAngle = value.GetValueHolder();
                    occInnerDimension.TextRotation_VH = newTextAngle;
                    // Recorded after the assignment, with the old and new value holders.
                    InvokePropertyStorageCommand(occInnerDimension, "TextRotation_VH", oldTextAngle, newTextAngle);
                    //RELEASE HPD OBJECT
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the control points of the inner dimension.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public IEnumerable<BaseNbControlPoint> ControlPoints
        {
            get
            {
                // Stays null unless the two-point check below succeeds, so callers must handle a
                // null result.
                IEnumerable<BaseNbControlPoint> controlPoints = null;
                try
                {
                    //ACQUIRE HPD OBJECT
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // As control points may not be considered as dependent objects for inner dimensions,
                    // we have to get them via 
                    // the explicit call of relation - RelationType.NinnerDimension__owns__NbasePoint
                    List<BaseOccurrence> hpdControlPoints =
                        occInnerDimension.ParentOrganizer.GetMasterOccs(
                            occInnerDimension, RelationType.NinnerDimension__owns__NbasePoint);

                    // Control points are returned only when the relation yields exactly two base
                    // points; any other count or type leaves the result null rather than an empty
                    // sequence.
                    if (hpdControlPoints.Count == 2 && hpdControlPoints[0] is OccNBasePoint &&
                        hpdControlPoints[1] is OccNBasePoint)
                    {
                        // Select is deferred, so the API wrappers are built when the caller
                        // enumerates, after HpdAccessEnd has run and without the state checks.
                        controlPoints = hpdControlPoints.Select(p => _occFactory.GetApiOccurrence(p) as BaseNbControlPoint);
                    }

                    //RELEASE HPD OBJECT
                    HpdAccessEnd(occInnerDimension);

                    return controlPoints;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the user-defined properties associated with the occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var propertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The list is a snapshot: it is built from the current properties, and edits
                    // reach the object only through the ListChanged handler attached below.
                    propertyList = new BindingList<UserDefinedProperty>(occInnerDimension.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList()
                        .ToList());
                    propertyList.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so building it raises no
                    // change notifications.
                    propertyList.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return propertyList;
            }
            set
            {
                try
                {
                    // Rejects the whole set when two entries share both name and property type;
                    // equal names with different types are allowed.
                    if (value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    OccNInnerDimension occInnerDimension =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The property list is replaced wholesale, not merged, so omitted entries are
                    // removed.
                    var newPropList = new PropertyList();
                    newPropList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // No property storage command is recorded here, unlike the scalar setters;
                    // only the event below is raised.
                    occInnerDimension.Properties = newPropList;

                    // Fire Event that properties of the document has been changed.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] { occInnerDimension?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the occurrence is selectable.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public override BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var selectable = new BooleanProperty(occInnerDimension.Selectable);
                    HpdAccessEnd(occInnerDimension);
                    return selectable;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldSelectable = occInnerDimension.Selectable;
                    // The cast throws if the property value is not a bool; the exception is passed
                    // to the resolver.
                    var newSelectable = (bool)value.Value;

                    // invoke the event for the hpd object
                    System.Reflection.PropertyInfo property = occInnerDimension.GetType().GetProperty("Selectable");
                    property.SetValue(occInnerDimension, newSelectable);
                    object[] customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = property.Name;
                    // The property name is passed to the command only when the property carries an
                    // EditorAttribute; otherwise an empty string is passed.
                    if (customAttributes == null || customAttributes.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(occInnerDimension, property.Name, oldSelectable, newSelectable, propertyName);
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness of an occurrence or dimension.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public override LengthProperty LineThickness
        {
            get
            {
                try
                {
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var lineThicknesss = new LengthProperty(occInnerDimension.Width_VH);
                    HpdAccessEnd(occInnerDimension);
                    return lineThicknesss;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldLineThickness = occInnerDimension.Width_VH;
                    var newLineThickness = value.GetValueHolder();

                    // invoke the event for the hpd object
                    System.Reflection.PropertyInfo property = occInnerDimension.GetType().GetProperty("Width_VH");
                    // Width_VH is set through reflection on the runtime type, so the property must
                    // exist there or GetProperty returns null and SetValue throws.
                    property.SetValue(occInnerDimension, newLineThickness);
                    object[] customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(occInnerDimension, property.Name, oldLineThickness, newLineThickness, propertyName);
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of an occurrence.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public override ColorProperty Color
        {
            get
            {
                try
                {
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var color = new ColorProperty(occInnerDimension.Color);
                    HpdAccessEnd(occInnerDimension);
                    return color;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldColor = occInnerDimension.Color;
                    // The cast requires the value to hold a System.Drawing.Color before it is
                    // wrapped in a FlexColor.
                    var newColor = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    // invoke the event for the hpd object
                    System.Reflection.PropertyInfo property = occInnerDimension.GetType().GetProperty("Color");
                    property.SetValue(occInnerDimension, newColor);
                    object[] customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(occInnerDimension, property.Name, oldColor, newColor, propertyName);
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to avoid applying display configuration.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not in an initialized state.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the occurrence with the specified ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence has been deleted from the document.</exception>
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var avoidDisplayConfiguration =
                        new BooleanProperty(occInnerDimension.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(occInnerDimension);
                    return avoidDisplayConfiguration;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNInnerDimension occInnerDimension = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldAvoidDisplayConfiguration = occInnerDimension.AvoidApplyDisplayConfiguration;
                    var newAvoidDisplayConfiguration = (bool)value.Value;

                    // invoke the event for the hpd object
                    System.Reflection.PropertyInfo property = occInnerDimension.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    property.SetValue(occInnerDimension, newAvoidDisplayConfiguration);
                    object[] customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(occInnerDimension, property.Name, oldAvoidDisplayConfiguration,
                        newAvoidDisplayConfiguration, propertyName);
                    HpdAccessEnd(occInnerDimension);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccNbInnerDimension(string id) : base(id)
        {

        }

        /// <summary>
        /// Every accessor calls this first, so API state, object existence and registration are
        /// checked on each read and write, not once per wrapper.
        /// </summary>
        internal OccNInnerDimension HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Validation of API State
            HpdApi instance = HpdApi.GetInstance();
            // Any state other than Initialized is rejected before the occurrence store is touched.
            if (instance.Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Validate occurrence ID
            OccNInnerDimension occInnerDimension = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNInnerDimension;
            if (occInnerDimension == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // Check if Occurrence is active and registered with ParentOrganizer.
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence obj = occInnerDimension;
            // An object that still exists but is no longer registered with its organizer counts as
            // deleted, except static nails, which are exempt from the registration check.
            if (occInnerDimension != null &&
                !obj.ParentOrganizer.IsOccRegistered(obj) && !(
                    obj is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }
            return occInnerDimension;
        }

        /// <summary>
        /// Copies the object's current ID back into _ID so later lookups follow it; a null argument
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNInnerDimension hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
