/*
 * Exposes one polyline occurrence of a cable drawing to API callers, keeping only its ID and
 * resolving the live project object again on every property access. Each accessor brackets its
 * work between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state, finds the
 * occurrence by _ID and confirms it is still registered. HpdAccessEnd writes the object's current
 * ID back into _ID. Setters record the old and new value and pass both to
 * InvokePropertyStorageCommand. Any exception raised inside these brackets is rethrown through
 * ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <inheritdoc cref="OccCdPolyline" />
    /// <summary>
    /// Occurrence representing a polyline in Cable Harness drawing (3D or projection).
    /// </summary>
    /// /// <remarks>
    /// <p>
    /// To leverage the value provided by the API features - such as traceability links, API Function controls, HarnessAPI triggered events and API actions it becomes necessary to manipulate data inside HarnessCommHost using this class.
    /// </p>
    /// </remarks>
    /// <since>2.9.0.903</since>
    /// <include file="../APIDocs/DocExamples.xml" path="CD/Occ[@class='OccCdPolyline']/*" />
    public class OccCdPolyline : BaseCdGeometricObject, IOccPolyLine
    {
        /// <summary>
        /// Instances are created only inside this assembly from an existing occurrence ID; no
        /// project object is looked up until a property is first accessed.
        /// </summary>
        internal OccCdPolyline(string id)
            : base(id)
        {
        }
        /// <inheritdoc cref="IUserDefinedProperties.UserDefinedProperties" />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Returns a new list on every call, so two reads never share a list and edits to one
            // are not seen in the other.
            get
            {
                BindingList<UserDefinedProperty> props = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property is wrapped with its own name and an API property built
                    // by ApiObjectFactory, keeping the source order.
                    props = new BindingList<UserDefinedProperty>(hpdObj.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    props.RaiseListChangedEvents = true;
                    // Edits made to the returned list reach the occurrence only through
                    // ChangeUserDefinedProperties, because the list holds wrappers and not the
                    // stored properties themselves.
                    props.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    // If the lookup fails, HpdAccessEnd is skipped and _ID keeps its previous
                    // value.
                    throw e.ResolveAllExceptions();
                }
                return props;
            }
            set
            {
                try
                {
                    // A duplicate is a second entry with both the same Name and the same runtime
                    // property type. For example, two entries named "Len" that both hold a
                    // LengthProperty count 2 and throw, while "Len" as a LengthProperty plus "Len"
                    // as a BooleanProperty is accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    // The incoming entries are converted to stored properties, and that list
                    // replaces the whole existing set rather than merging with it, so properties
                    // left out of value are removed.
                    propList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpdObj.Properties = propList;
                    // Tells the property grid of the owning organizer to refresh its "Properties"
                    // view. This event call is used instead of InvokePropertyStorageCommand, so no
                    // old and new values are recorded for this change.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObj.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="OccCdPolyline.Selectable" />
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Copies the current flag into a new BooleanProperty, so changing the returned
                    // object later does not touch the occurrence.
                    returnValue = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // A null value is rejected before the occurrence is looked up, so a null
                    // assignment leaves the object unchanged.
                    Validations.ValidateNonNullArguments(() => value);
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value before the change is captured first so that both the old and new
                    // values can be passed to the storage command below.
                    var v1 = hpdObj.Selectable;
                    // Value is cast straight to bool, so a BooleanProperty whose Value is not a
                    // bool fails here and the exception is passed through ResolveAllExceptions.
                    var v2 = (bool)value.Value;
                    // The property is looked up by name through reflection, because its
                    // PropertyInfo is needed both to write the value and to read its attributes.
                    var property = hpdObj.GetType().GetProperty("Selectable");
                    property.SetValue(hpdObj, v2);
                    var editorCustomAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyNamePlaceholder = property.Name;
                    // The property name is passed on only when the member carries an
                    // EditorAttribute, either declared or inherited; otherwise an empty string
                    // goes to the storage command.
                    if (editorCustomAttributes == null || editorCustomAttributes.Length == 0)
                    {
                        propertyNamePlaceholder = string.Empty;
                    }
                    // Runs after the value has been written, and receives the old value, the new
                    // value and the name chosen above.
                    InvokePropertyStorageCommand(hpdObj, property.Name, v1, v2, propertyNamePlaceholder);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc cref="OccCdPolyline.LineThickness" />
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineThickness is stored on the occurrence as Width_VH, so reading it wraps
                    // that value holder in a LengthProperty.
                    returnValue = new LengthProperty(hpdObj.Width_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var v1 = hpdObj.Width_VH;
                    // The new value is a value holder taken from the LengthProperty, not a plain
                    // number, matching the type stored in Width_VH.
                    var v2 = value.GetValueHolder();
                    var property = hpdObj.GetType().GetProperty("Width_VH");
                    property.SetValue(hpdObj, v2);
                    var editorCustomAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyNamePlaceholder = property.Name;
                    if (editorCustomAttributes == null || editorCustomAttributes.Length == 0)
                    {
                        propertyNamePlaceholder = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, property.Name, v1, v2, propertyNamePlaceholder);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc cref="OccCdPolyline.LinePattern" />
        public ApiLinePattern LinePattern
        {
            // Reading and writing are done by GetLinePattern and SetLinePattern, which work on
            // this occurrence as a whole instead of using the reflection pattern of the other
            // setters.
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <inheritdoc cref="OccCdPolyline.Color" />
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnValue;
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new ColorProperty(hpdObj.Color);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var v1 = hpdObj.Color;
                    // Value is cast to System.Drawing.Color and wrapped in a FlexColor, the type
                    // stored on the occurrence.
                    var v2 = new FlexColor((System.Drawing.Color)value.Value);
                    var property = hpdObj.GetType().GetProperty("Color");
                    property.SetValue(hpdObj, v2);
                    var editorCustomAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyNamePlaceholder = property.Name;
                    if (editorCustomAttributes == null || editorCustomAttributes.Length == 0)
                    {
                        propertyNamePlaceholder = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, property.Name, v1, v2, propertyNamePlaceholder);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc cref="OccCdPolyline.Position" />
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                // This null check runs outside any try block, so its exception is not passed
                // through ResolveAllExceptions, unlike the checks in the single-value setters.
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <inheritdoc cref="OccCdPolyline.Rotation" />
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty returnValue;
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rotation is kept as the value holder Rotation_VH and is wrapped in an
                    // AngleProperty when read.
                    returnValue = new AngleProperty(hpdObj.Rotation_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var v1 = hpdObj.Rotation_VH;
                    var v2 = value.GetValueHolder();
                    var property = hpdObj.GetType().GetProperty("Rotation_VH");
                    property.SetValue(hpdObj, v2);
                    var editorCustomAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyNamePlaceholder = property.Name;
                    if (editorCustomAttributes == null || editorCustomAttributes.Length == 0)
                    {
                        propertyNamePlaceholder = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, property.Name, v1, v2, propertyNamePlaceholder);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc cref="OccCdPolyline.Scale" />
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty returnValue;
                try
                {
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale has no unit, so Scale_VH is returned as a DecimalProperty rather than
                    // a length or an angle.
                    returnValue = new DecimalProperty(hpdObj.Scale_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNPolyline hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var v1 = hpdObj.Scale_VH;
                    var v2 = value.GetValueHolder();
                    var property = hpdObj.GetType().GetProperty("Scale_VH");
                    property.SetValue(hpdObj, v2);
                    var editorCustomAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyNamePlaceholder = property.Name;
                    if (editorCustomAttributes == null || editorCustomAttributes.Length == 0)
                    {
                        propertyNamePlaceholder = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, property.Name, v1, v2, propertyNamePlaceholder);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc cref="OccCdPolyline.PointsPositions" />
        public List<Transform2DProperty<LengthProperty>> PointsPositions
        {
            // The point list is built by GetPointsPositions. Assigning a whole new list is the
            // only route through SetPointsPositions, and a null list is rejected first.
            get => this.GetPointsPositions();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPointsPositions(value);
            }
        }
        #region Other/Internal/Private

        /// <summary>
        /// Runs at the start of every property access and throws instead of returning null. The
        /// three checks run in order: the API must be initialized, the ID must resolve to an
        /// OccNPolyline, and the occurrence must still be registered.
        /// </summary>
        internal OccNPolyline HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Looks the ID up through SelfControler. The as-cast makes an occurrence of another
            // type behave the same as a missing ID, so both cases throw ObjectInvalidException.
            OccNPolyline hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNPolyline;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObj;
            // Throws only when the occurrence is not registered with its ParentOrganizer. Static
            // nailboard occurrences (OccBaseNailStatic) are let through even when they are not
            // registered.
            if (!(occurrence == null || occurrence.ParentOrganizer.IsOccRegistered(occurrence) || occurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }
        /// <summary>
        /// Updates _ID from the object's current ID so that later lookups use that ID. When
        /// hpdObject is null, _ID is left unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNPolyline hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
