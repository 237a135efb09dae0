/*
 * Exposes a cable-drawing arc occurrence to API callers by resolving the core OccNArc object that
 * matches the stored ID on every access and reading or writing its fields. The accessors
 * implemented directly here bracket their work between HpdAccessBegin and HpdAccessEnd.
 * HpdAccessBegin checks the API state and confirms the occurrence still exists and is registered.
 * HpdAccessEnd copies the core object's ID back into _ID. Getters wrap core values in API property
 * objects, and the typed setters write the core property through reflection, then pass the old and
 * new values to InvokePropertyStorageCommand. Failures in those accessors are rethrown through
 * ExceptionResolver.ResolveAllExceptions, while line pattern, position and the three point
 * positions are delegated to shared extension helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Holds no arc data itself; the only state used is the inherited _ID, so every value is read
    /// live from the core object and reflects changes made elsewhere since the last call.
    /// </summary>
    public class OccCdArc : BaseCdGeometricObject, Interfaces.IOccArc
    {
        /// <summary>
        /// Maps the core object's property collection to name/value pairs in both directions: the
        /// getter builds a detached list, and the setter replaces the whole core collection.
        /// </summary>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts empty only so the variable is assigned; any failure is rethrown from the
                // catch block, so this empty list is never returned.
                BindingList<ApiProperties.UserDefinedProperty> localUserDefinedProperties = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    // Each get builds a new BindingList from a snapshot of the core properties, so
                    // two reads give independent lists and a held list does not track later
                    // changes made by other paths.
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    localUserDefinedProperties = new BindingList<ApiProperties.UserDefinedProperty>(
                        (from p in hpdObject.Properties.ToList()
                         select new ApiProperties.UserDefinedProperty
                         (p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList()
                    );
                    localUserDefinedProperties.RaiseListChangedEvents = true;
                    // Caller edits to the returned list raise ListChanged and are handed to
                    // ChangeUserDefinedProperties; the handler is attached only after the list is
                    // filled, so populating it calls no handler.
                    localUserDefinedProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);

                    // Reached only when the mapping succeeded; on an exception _ID is left
                    // unchanged.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Any failure here, including those raised by HpdAccessBegin, is converted by
                    // ResolveAllExceptions into the exception the caller receives.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return localUserDefinedProperties;
            }
            set
            {
                try
                {
                    // Rejects input in which two entries share both Name and runtime Property
                    // type; each entry counts itself once, so a count above one marks a duplicate.
                    // For example, two entries named Length that both hold a LengthProperty count
                    // 2 and throw, while Length as LengthProperty plus Length as DecimalProperty
                    // passes. The check runs before HpdAccessBegin, so rejected input leaves the
                    // core object untouched, and a null value fails in ToList and is resolved in
                    // the catch block.
                    if (value.ToList().Exists(p => { return value.Count(r => (r.Name == p.Name && r.Property.GetType() == p.Property.GetType())) > 1; }))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The core collection is replaced wholesale, so any existing property absent
                    // from value is dropped, and an empty value clears them all.
                    Core.Props.Collections.PropertyList newProperty = new Core.Props.Collections.PropertyList();
                    newProperty.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // Unlike the typed setters below, this assignment goes straight to the core
                    // object without InvokePropertyStorageCommand.
                    hpdObject.Properties = newProperty;

                    // The PropGrid_Update named event is raised after the assignment, carrying the
                    // arc's parent organizer and the member name Properties.
                    QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Wraps the core Selectable flag; the setter uses the same read-old, reflect-set, record
        /// sequence as the other typed setters.
        /// </summary>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    // Null is rejected before the core object is resolved, so a null argument
                    // never reaches HpdAccessBegin.
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Selectable;
                    // value.Value is unboxed to bool; a non-bool payload throws
                    // InvalidCastException before anything is written.
                    var newValue = (bool)value.Value;

                    // The lookup uses the API member's name, so it relies on OccNArc exposing a
                    // property also called Selectable for the reflected write to succeed.
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(OccCdArc.Selectable));
                    propertyInfo.SetValue(hpdObject, newValue);

                    // The editor name passed on is the property's name when an EditorAttribute is
                    // declared on it (inherited attributes included) and an empty string when none
                    // is.
                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    // Runs after the reflected write, so the core object already holds newValue
                    // when the inherited InvokePropertyStorageCommand receives the property name,
                    // both values and the editor name.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Line thickness is the core Width_VH value; because the API and core names differ, the
        /// reflection lookup below uses the core member name.
        /// </summary>
        public ApiProperties.LengthProperty LineThickness
        {
            get
            {
                ApiProperties.LengthProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Width_VH;
                    // GetValueHolder converts the API length into the holder form stored in
                    // Width_VH; that same holder is both written and passed on as newValue.
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(ProjectCore.Occurrences.Nailboard.OccNArc.Width_VH));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Reading and writing are delegated to OccGeometricObjectsExtension; no access bracketing
        /// or exception resolution happens in this accessor itself.
        /// </summary>
        public Common.Enums.ApiLinePattern LinePattern
        {
            get
            {
                return Common.OccGeometricObjectsExtension.GetLinePattern(this);
            }
            set
            {
                Common.OccGeometricObjectsExtension.SetLinePattern(this, value);
            }
        }

        /// <summary>
        /// Stored on the core object as a FlexColor; the getter wraps it directly, and the setter
        /// converts from System.Drawing.Color.
        /// </summary>
        public ApiProperties.ColorProperty Color
        {
            get
            {
                ApiProperties.ColorProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Color;
                    // value.Value must hold a System.Drawing.Color; any other payload fails the
                    // cast and is resolved in the catch block.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    // As with Selectable, the API member name is looked up, so the core type must
                    // expose a property named Color.
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(OccCdArc.Color));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Goes through TranslatableExtensions instead of this class's HpdAccessBegin/HpdAccessEnd
        /// pair; the setter adds only the null check.
        /// </summary>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Position
        {
            get
            {
                return Common.TranslatableExtensions.GetPosition(this);
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                Common.TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Maps to the core Rotation_VH angle; getter and setter follow the same pattern as
        /// LineThickness.
        /// </summary>
        public ApiProperties.AngleProperty Rotation
        {
            get
            {
                ApiProperties.AngleProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.AngleProperty(hpdObject.Rotation_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Rotation_VH;
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(ProjectCore.Occurrences.Nailboard.OccNArc.Rotation_VH));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to Scale_VH and is exposed as a DecimalProperty; the setter records old and new
        /// holders like the other typed setters.
        /// </summary>
        public ApiProperties.DecimalProperty Scale
        {
            get
            {
                ApiProperties.DecimalProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.DecimalProperty(hpdObject.Scale_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Scale_VH;
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(ProjectCore.Occurrences.Nailboard.OccNArc.Scale_VH));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to the core Radius_VH holder as a LengthProperty.
        /// </summary>
        public ApiProperties.LengthProperty Radius
        {
            get
            {
                ApiProperties.LengthProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.LengthProperty(hpdObject.Radius_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Radius_VH;
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(ProjectCore.Occurrences.Nailboard.OccNArc.Radius_VH));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to Angle_VH and is independent of Rotation, which reads Rotation_VH.
        /// </summary>
        public ApiProperties.AngleProperty Angle
        {
            get
            {
                ApiProperties.AngleProperty returnProperty;
                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    returnProperty = new ApiProperties.AngleProperty(hpdObject.Angle_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    ProjectCore.Occurrences.Nailboard.OccNArc hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Angle_VH;
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(ProjectCore.Occurrences.Nailboard.OccNArc.Angle_VH));
                    propertyInfo.SetValue(hpdObject, newValue);

                    var propertyAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditorName = propertyInfo.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                        propertyEditorName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets starting point position of arc.
        /// </summary>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> StartingPointPosition
        {
            get
            {
                return Common.OccGeometricObjectsExtension.GetStartingPointPosition(this);
            }
            set
            {
                // Null is rejected here; the actual read and write of the arc's starting point are
                // done by OccGeometricObjectsExtension.
                Common.Validations.ValidateNonNullArguments(() => value);
                Common.OccGeometricObjectsExtension.SetStartingPointPosition(this, value);
            }
        }

        /// <summary>
        /// Gets or sets center point position of arc.
        /// </summary>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> CenterPointPosition
        {
            get
            {
                return Common.OccGeometricObjectsExtension.GetCenterPointPosition(this);
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // Same delegation as the starting point, applied to the center point.
                Common.OccGeometricObjectsExtension.SetCenterPointPosition(this, value);
            }
        }

        /// <summary>
        /// Gets or sets end point position of arc..
        /// </summary>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> EndPointPosition
        {
            get
            {
                return Common.OccGeometricObjectsExtension.GetEndPointPosition(this);
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // Same delegation as the starting and center points, applied to the end point.
                Common.OccGeometricObjectsExtension.SetEndPointPosition(this, value);
            }
        }

        /// <summary>
        /// Only the ID is stored, so an unknown ID does not fail at construction; it fails at the
        /// first property access.
        /// </summary>
        internal OccCdArc(string id) : base(id) { }

        /// <summary>
        /// Resolves the live core arc for _ID and rejects access when the API is not initialized,
        /// when the ID is unknown or belongs to another occurrence kind, or when the occurrence was
        /// removed from its organizer.
        /// </summary>
        internal ProjectCore.Occurrences.Nailboard.OccNArc HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // The state check comes first, so an uninitialized API is reported even when the ID
            // would not resolve.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null when the ID belongs to a different occurrence kind, so a
            // wrong-kind ID and a missing ID both produce the same ObjectInvalidException.
            ProjectCore.Occurrences.Nailboard.OccNArc checkedHpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Nailboard.OccNArc;

            if (checkedHpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else if (!checkedHpdObject.ParentOrganizer.IsOccRegistered(checkedHpdObject) && !(checkedHpdObject is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                // An occurrence still found by ID but no longer registered with its parent
                // organizer counts as deleted; OccBaseNailStatic instances are exempt from this
                // test.
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return checkedHpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID, so later lookups use whatever ID the core
        /// object now carries; a null argument leaves _ID as it was. Callers invoke this after
        /// their work, not in a finally block, so a failed access skips the refresh.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Nailboard.OccNArc hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
