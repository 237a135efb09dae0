/*
 * Exposes one nailboard rectangle occurrence through the public API by holding only its ID and
 * resolving the live internal OccNRectangle on every property access. Each direct getter and
 * setter wraps its work between HpdAccessBegin, which checks API state, existence and
 * registration, and HpdAccessEnd, which copies the object's ID back into _ID. Setters write the
 * new value by reflection, then hand the old and new values to InvokePropertyStorageCommand. They
 * pass the property name as the action name only when that property carries an EditorAttribute.
 * Failures inside these blocks are rethrown through ExceptionResolver.ResolveAllExceptions, while
 * line pattern, position, corner points and filling are delegated to extension helpers.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents nailboard shape which can be rotated, scaled and flipped.
    /// </summary>
    public class OccNbRectangle : BaseNbGeometricObject, IOccRectangle
    {
        /// <summary>
        /// Gets or sets user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Builds a fresh BindingList on every read, so two reads give two separate lists.
            // Edits made to a returned list reach the occurrence only through the ListChanged
            // handler subscribed below.
            get
            {
                // Initialised empty only so the variable is assigned; it is replaced once the
                // occurrence has been read.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each internal property becomes a UserDefinedProperty named after its
                    // PropertyName, with its value wrapped by ApiObjectFactory.CreateApiProperty.
                    // An occurrence with no properties yields an empty list.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(((from hpdProperty in hpdOccurrence.Properties select new UserDefinedProperty(hpdProperty.PropertyName, ApiObjectFactory.CreateApiProperty(hpdProperty))).ToList()).ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Subscribed after the list is filled, so building the list fires no
                    // ChangeUserDefinedProperties calls; only later edits by the caller do.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    // Every failure, including the state, existence and deletion checks in
                    // HpdAccessBegin, leaves through ExceptionResolver, so callers see its
                    // resolved exception rather than the raw one.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }

            // Replaces the whole stored list rather than merging, so any property left out of
            // value is dropped from the occurrence.
            set
            {
                try
                {
                    // Rejects the input when a name occurs more than once with the same runtime
                    // property type. For example, two entries named "Len" both holding
                    // LengthProperty throw, while "Len" as LengthProperty plus "Len" as
                    // AngleProperty pass. A null list fails inside ToList, and that error goes
                    // through the catch block.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList hpdUserDefinedPropertyList = new PropertyList();
                    // Each entry converts itself with CreateHpDUserDefinedProperty, and the order
                    // of value is kept in the new PropertyList.
                    hpdUserDefinedPropertyList.AddRange(((from hpdProperty in value.ToList() select hpdProperty.CreateHpDUserDefinedProperty())).ToList());
                    hpdOccurrence.Properties = hpdUserDefinedPropertyList;
                    // Raises the PropGrid_Update event against the parent organizer so
                    // listeners see the new list. This goes through the event provider, not
                    // through the undo-aware property storage used by the scalar setters.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the rectangle is selectable or not.
        /// </summary>
        public new BooleanProperty Selectable
        {
            // Wraps the stored flag in a new BooleanProperty on each read. Because this member
            // hides the base Selectable with new, which one runs depends on the static type of the
            // reference.
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdOcc.Selectable);
                    HpdAccessEnd(hpdOcc);
                    return result;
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
                    // A null value is rejected before HpdAccessBegin, so nothing on the occurrence
                    // changes for null.
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Selectable;
                    // The cast requires value.Value to hold a bool; any other content throws
                    // InvalidCastException, which passes through the catch block.
                    bool newValue = (bool)value.Value;
                    // Looked up on the runtime type by name, so the same PropertyInfo both writes
                    // the value and is checked for an EditorAttribute below.
                    PropertyInfo pi = hpdOcc.GetType().GetProperty(nameof(hpdOcc.Selectable));
                    // The write happens before the storage command, so
                    // InvokePropertyStorageCommand sees an occurrence that already holds newValue,
                    // with the earlier value kept in oldValue.
                    pi.SetValue(hpdOcc, newValue);
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameOfAction = pi.Name;
                    // With no EditorAttribute the action name becomes empty; with one it stays the
                    // property name, here "Selectable".
                    if (attributes == null || attributes.Length == 0)
                    {
                        // default
                        nameOfAction = String.Empty;
                    }
                    // Old and new values go together, for example false then true, so the property
                    // storage receives the full before and after pair.
                    InvokePropertyStorageCommand(hpdOcc, pi.Name, oldValue, newValue, nameOfAction);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets line thickness. Line thickness can be set using flexvalues.
        /// </summary>
        public LengthProperty LineThickness
        {
            // Reads the Width_VH value holder rather than a plain number, so a flex value set
            // earlier comes back as a LengthProperty over that holder.
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdOccurrence.Width_VH);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The holder is captured before the reflective write replaces it, so oldValue
                    // still refers to the previous holder.
                    ValueHolder oldValue = hpdOccurrence.Width_VH;
                    // The LengthProperty supplies the holder that is written as Width_VH.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo pi = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Width_VH));
                    pi.SetValue(hpdOccurrence, newValue);
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameOfAction = pi.Name;
                    // Same action-name rule as Selectable: "Width_VH" when the property has an
                    // EditorAttribute, empty otherwise.
                    if (attributes == null || attributes.Length == 0)
                    {
                        // default
                        nameOfAction = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue, nameOfAction);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets line pattern.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                // This getter has no try block of its own, so access checks and exception wrapping
                // for the line pattern are left to the extension helper.
                return OccGeometricObjectsExtension.GetLinePattern(this);
            }

            set
            {
                OccGeometricObjectsExtension.SetLinePattern(this, value);
            }
        }

        /// <summary>
        /// Gets or sets color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The stored colour is returned wrapped in a new ColorProperty on each read.
                    var result = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccurrence.Color;
                    // The API value must hold a System.Drawing.Color, which is wrapped in a
                    // FlexColor before being assigned to the occurrence's Color property; any
                    // other payload throws on the cast.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo pi = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Color));
                    pi.SetValue(hpdOccurrence, newValue);
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameOfAction = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        // default
                        nameOfAction = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue, nameOfAction);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets 2D Position.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Position is read and written through extension methods on this object; only the
                // setter adds a null check here.
                return this.GetPosition();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets 2D Rotation.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation is returned as an AngleProperty built over the Rotation_VH holder,
                    // so flex values are kept.
                    var result = new AngleProperty(hpdOccurrence.Rotation_VH);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdOccurrence.Rotation_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo pi = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Rotation_VH));
                    pi.SetValue(hpdOccurrence, newValue);
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameOfAction = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        // default
                        nameOfAction = String.Empty;
                    }
                    // The action name is "Rotation_VH" or empty by the same EditorAttribute rule,
                    // and the undo-aware storage receives both the previous and the new holder.
                    InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue, nameOfAction);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Scale of the item.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale is returned as a DecimalProperty built over the Scale_VH holder.
                    var result = new DecimalProperty(hpdOccurrence.Scale_VH);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdOccurrence.Scale_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo pi = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Scale_VH));
                    pi.SetValue(hpdOccurrence, newValue);
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameOfAction = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        // default
                        nameOfAction = String.Empty;
                    }
                    // Same storage step as Rotation, with "Scale_VH" as the action name only when
                    // the property carries an EditorAttribute.
                    InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue, nameOfAction);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets position of top left point of rectangle.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point1Position
        {
            get
            {
                // All four corner points follow one pattern: getters delegate directly, and
                // setters reject null before delegating to the matching helper.
                return OccGeometricObjectsExtension.GetPoint1Position(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint1Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets position of top right point of rectangle.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point2Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint2Position(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint2Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets position of bottom right point of rectangle.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point3Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint3Position(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint3Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets position of bottom left point of rectangle.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point4Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint4Position(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint4Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets Fill.
        /// </summary>
        public ApiFilling Filling
        {
            get
            {
                // Filling is read through the extension helper without opening an access block
                // here.
                return OccGeometricObjectsExtension.GetFilling(this);
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetFilling(this, value);
            }
        }

        /// <summary>
        /// Stores only the ID through the base constructor. No internal object is looked up at
        /// construction, so an unknown ID surfaces on first property access as
        /// ObjectInvalidException.
        /// </summary>
        internal OccNbRectangle(string id) : base(id)
        {
        }

        internal OccNRectangle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // API state is checked first, so with an uninitialised API no registry lookup is
            // attempted.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Looks up the ID among all BaseOccurrence instances. The as-cast means an ID
            // belonging to an occurrence of another type is treated the same as a missing one.
            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNRectangle;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(String.Concat("Occurrence with this ID (", this._ID, ") does not exist."));
            }

            var occurrence = hpdObject as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
            // An object still found by ID but no longer registered with its parent organizer
            // counts as deleted. OccBaseNailStatic instances skip this registration check.
            if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(String.Concat("Occurrence (", _ID, ") is deleted from this document. It is no more valid."));
            }
            return hpdObject;
        }

        /// <summary>
        /// Copies the internal object's current ID back into _ID, so a changed ID is followed on
        /// the next access; a null argument leaves _ID as it was. Each accessor calls this only
        /// after its work succeeds, so an exception skips the copy.
        /// </summary>
        internal void HpdAccessEnd(OccNRectangle hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
