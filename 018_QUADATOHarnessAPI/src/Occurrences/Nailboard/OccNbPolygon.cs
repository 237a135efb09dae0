/*
 * Exposes a core polygon occurrence through API property wrappers, holding only its ID and looking
 * up the core object again on every access. Each directly implemented accessor follows the same
 * order: HpdAccessBegin checks the API state and resolves and validates the occurrence, then the
 * value is read or written, then HpdAccessEnd copies the ID back. Setters capture the old value,
 * write the new one through reflection and pass both to InvokePropertyStorageCommand. Line
 * pattern, position, points and filling go to shared helper methods instead. Exceptions from the
 * directly implemented accessors are passed through ExceptionResolver before they reach the
 * caller.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using HpdOccNpPolygon = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPolygon;
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// The OccNbPolygn class is the API representation of the QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPolygon class.
    /// OccNbPolygon is a closed polygonal chain that is drawn with a line and, which is over filled. In contrast to the OccNbPolyline class, the OccNbPolygon class returns a closed shape composed of straight line segments and points. 
    /// </summary>
    /// <remarks>
    /// To make the object visible, the layer on which this object is created must be active in the DocStrPlacementDefinition object. 
    /// </remarks>
    /// <refers to="QUADATO.Harness.API.Occurrences.Nailboard.OccNbPolyline.Appoint(DocStrObject,PointF[])"/> 
    public class OccNbPolygon : BaseNbGeometricObject, IOccPolygon
    {
        /// <summary>
        /// Gets or sets all user-defined properties for the polygon.
        /// </summary>
        /// <refers to="QUADATO.Harness.API.Occurrences.Nailboard.OccNbPolyline.UserDefinedProperties"/> 
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedPropertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    // Opening access first ensures the API is initialized and that the occurrence
                    // still exists and is registered, so a stale ID fails here rather than while
                    // reading Properties.
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty carrying its name and an
                    // API property built by ApiObjectFactory. The result is a new snapshot list,
                    // so editing it does not change the core object directly.
                    userDefinedPropertyList = new BindingList<UserDefinedProperty>(
                        hpdPolygon.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Edits to the returned list only reach the core object through ListChanged
                    // events, so raising those events must stay enabled.
                    userDefinedPropertyList.RaiseListChangedEvents = true;

                    // The handler is attached only after the list has been filled, so building the
                    // snapshot raises no change events. Adding or removing items later calls
                    // ChangeUserDefinedProperties.
                    userDefinedPropertyList.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    // If anything before this line throws, HpdAccessEnd is skipped and control
                    // goes straight to the catch block.
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    // Every failure, including the API and occurrence checks in HpdAccessBegin,
                    // leaves the getter as whatever ExceptionResolver produces.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedPropertyList;
            }

            set
            {
                try
                {
                    // For each item, this counts the entries that have the same name and the same
                    // runtime Property type, and any count above one is rejected. For example, two
                    // "Length" entries that are both DecimalProperty give a count of 2 and throw.
                    // "Length" as DecimalProperty next to "Length" as BooleanProperty gives 1 for
                    // each and is allowed. The check scans the whole list once per item.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        /// <exception cref="DuplicateUserDefinedPropertyException"/>
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The duplicate check runs before access is opened, so rejected input never
                    // touches the core object.
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList propertyList = new PropertyList();
                    // Each API property is converted back to its core form. The new list replaces
                    // the old one, so core properties missing from value are dropped.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpdPolygon.Properties = propertyList;
                    // Assigning the properties directly does not issue a property command, so
                    // listeners are told through the PropGrid_Update event, keyed by the parent
                    // organizer and the name of the changed property.
                    QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                    {
                    hpdPolygon?.ParentOrganizer,
                    nameof (HpdOccNpPolygon.Properties)
                    });
                    // Access is closed only after the update event has been raised.
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value that determines whether the drawing object itself can be selected in the GUI.
        /// </summary>
        /// <remarks>
        /// Note: When the object is not selectable, all commands that are invoked for that object have no effect.
        /// Initial value: true.
        /// </remarks>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The current flag is copied into a new BooleanProperty, so changing the
                    // returned object does not write back to the polygon.
                    result = new BooleanProperty(hpdPolygon.Selectable);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    /// <exception cref="NullReferenceException"/>
                    Validations.ValidateNonNullArguments(() => value);
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common); 
                    // The old value is read before the write because the storage command needs
                    // both the previous and the new state.
                    bool oldSelectable = hpdPolygon.Selectable;
                    // The cast throws when value.Value is not a bool, and that exception also goes
                    // through ExceptionResolver.
                    bool newSelectable = (bool)value.Value;

                    // Reflection is used so that the same PropertyInfo provides both the write and
                    // the property name passed to the storage command.
                    PropertyInfo pi = hpdPolygon.GetType().GetProperty(nameof(hpdPolygon.Selectable));
                    pi.SetValue(hpdPolygon, newSelectable);
                    // The display name is kept only when the property, or one it inherits from,
                    // carries an EditorAttribute. Otherwise an empty name is passed on.
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameToDisplay = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    // Passes the owner, property name, old and new values and display name to the
                    // base command helper after the value has already been written.
                    InvokePropertyStorageCommand(hpdPolygon, pi.Name, oldSelectable, newSelectable, nameToDisplay);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Line thickness is stored on the core object as the Width_VH value holder.
                    result = new LengthProperty(hpdPolygon.Width_VH);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    /// <exception cref="NullReferenceException"/>
                    Validations.ValidateNonNullArguments(() => value);
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common); 
                    // The previous holder is kept before it is replaced, so the storage command
                    // can compare the old thickness with the new one.
                    ValueHolder oldLineThickness = hpdPolygon.Width_VH;
                    // The new thickness is passed on as the ValueHolder produced by the
                    // LengthProperty, not as a plain number.
                    ValueHolder newLineThickness = value.GetValueHolder();

                    PropertyInfo pi = hpdPolygon.GetType().GetProperty(nameof(hpdPolygon.Width_VH));
                    pi.SetValue(hpdPolygon, newLineThickness);
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameToDisplay = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdPolygon, pi.Name, oldLineThickness, newLineThickness, nameToDisplay);
                    HpdAccessEnd(hpdPolygon);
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
        /// <exception cref="InvalidArgumentException"/>
        public ApiLinePattern LinePattern
        {
            get
            {
                // Reading and writing the pattern is handled entirely by the shared helpers,
                // including any InvalidArgumentException.
                return this.GetLinePattern();
            }

            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Gets or sets color.
        /// </summary>
        /// <exception cref="NullReferenceException"/>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped in a ColorProperty for the caller.
                    result = new ColorProperty(hpdPolygon.Color);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    /// <exception cref="NullReferenceException"/>
                    Validations.ValidateNonNullArguments(() => value);
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common); 
                    // The old colour is captured before the write, so the storage command receives
                    // both the previous and the new colour.
                    FlexColor oldColor = hpdPolygon.Color;
                    // Converts the API colour into the core FlexColor type. A non-Color value
                    // makes this cast throw.
                    FlexColor newColor = new FlexColor((System.Drawing.Color)value.Value);

                    PropertyInfo pi = hpdPolygon.GetType().GetProperty(nameof(hpdPolygon.Color));
                    pi.SetValue(hpdPolygon, newColor);
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameToDisplay = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    // Same storage-command pattern as the other setters, with FlexColor values as
                    // the old and new states.
                    InvokePropertyStorageCommand(hpdPolygon, pi.Name, oldColor, newColor, nameToDisplay);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the position of the object coordinate system to the reference coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Position is read and written by the shared helpers instead of through
                // HpdAccessBegin in this class.
                return this.GetPosition();
            }

            set
            {
                /// <exception cref="NullReferenceException"/>
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets rotation angle.
        /// </summary>
        /// <exception cref="NullReferenceException"/>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty result;
                try
                {
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rotation is read from the Rotation_VH holder and wrapped as an
                    // AngleProperty.
                    result = new AngleProperty(hpdPolygon.Rotation_VH);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    /// <exception cref="NullReferenceException"/>
                    Validations.ValidateNonNullArguments(() => value);
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common); 
                    // The old angle holder is kept before it is replaced, so the storage command
                    // can record the change.
                    ValueHolder oldAngle = hpdPolygon.Rotation_VH;
                    ValueHolder newAngle = value.GetValueHolder();

                    PropertyInfo pi = hpdPolygon.GetType().GetProperty(nameof(hpdPolygon.Rotation_VH));
                    pi.SetValue(hpdPolygon, newAngle);
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameToDisplay = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdPolygon, pi.Name, oldAngle, newAngle, nameToDisplay);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets scale factor.
        /// </summary>
        /// <exception cref="NullReferenceException"/>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty result;
                try
                {
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The scale factor is read from the Scale_VH holder and wrapped as a
                    // DecimalProperty.
                    result = new DecimalProperty(hpdPolygon.Scale_VH);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    /// <exception cref="NullReferenceException"/>
                    Validations.ValidateNonNullArguments(() => value);
                    HpdOccNpPolygon hpdPolygon = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same old-then-new capture as the other setters, applied to the Scale_VH
                    // holder.
                    ValueHolder oldScale = hpdPolygon.Scale_VH;
                    ValueHolder newScale = value.GetValueHolder();

                    PropertyInfo pi = hpdPolygon.GetType().GetProperty(nameof(hpdPolygon.Scale_VH));
                    pi.SetValue(hpdPolygon, newScale);
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameToDisplay = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdPolygon, pi.Name, oldScale, newScale, nameToDisplay);
                    HpdAccessEnd(hpdPolygon);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets polygon points.
        /// </summary>
        /// <exception cref="NullReferenceException"/>
        public List<Transform2DProperty<LengthProperty>> PointsPositions
        {
            get
            {
                // Returns the list built by the shared helper. This class does not wrap each
                // vertex itself.
                return this.GetPointsPositions();
            }

            set
            {
                /// <exception cref="NullReferenceException"/>
                Validations.ValidateNonNullArguments(() => value);
                // Null is rejected before the list is handed to the helper, again without a try
                // block here.
                this.SetPointsPositions(value);
            }
        }

        /// <summary>
        /// Gets or sets filling.
        /// </summary>
        /// <exception cref="NullReferenceException"/>
        public ApiFilling Filling
        {
            get
            {
                // Filling is read through the shared helper, like line pattern and position.
                return this.GetFilling();
            }

            set
            {
                /// <exception cref="NullReferenceException"/>
                Validations.ValidateNonNullArguments(() => value);
                // Null is rejected here before the helper receives the filling.
                this.SetFilling(value);
            }
        }

        /// <summary>
        /// Only the ID is stored. Every accessor looks up the core occurrence by this ID, so the
        /// object never caches the core polygon.
        /// </summary>
        internal OccNbPolygon(string id) : base(id)
        { }

        /// <summary>
        /// Begins ProjectCore (HPD) occurrence access.
        /// </summary>
        /// <param name="dataRequest">Determines what is about to be changed on the object, its form or its attributes.</param>
        /// <returns>The Harness.ProjectCore.Occurrences.Nailboard.OccNPolygon object.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="OccurrenceDeletedException"/>
        internal HpdOccNpPolygon HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Fails before any lookup when the API instance is not initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Looks the ID up among all base occurrences. The as-cast gives null when the ID
            // belongs to a different occurrence type, which is then reported like a missing
            // object.
            HpdOccNpPolygon hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpdOccNpPolygon;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseHpdObject = hpdObject;
            // An occurrence that exists but is no longer registered with its parent organizer
            // counts as deleted. OccBaseNailStatic instances skip the registration check.
            if (hpdObject != null && !baseHpdObject.ParentOrganizer.IsOccRegistered(baseHpdObject) && !(baseHpdObject is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                // Not in nailboard document.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            // The returned core object is what the accessors read and write before HpdAccessEnd is
            // called.
            return hpdObject;
        }

        /// <summary>
        /// Ends ProjectCore (HPD) occurrence access.
        /// </summary>
        /// <param name="hpdObject">ProjectCore (HPD) object, which access has to be closed.</param>
        internal void HpdAccessEnd(HpdOccNpPolygon hpdObject)
        {
            // A null argument is ignored, leaving the stored ID as it was.
            if (hpdObject != null)
            {
                // Copies the core object's ID back, so later lookups use whatever ID the core
                // object holds after the access.
                this._ID = hpdObject.ID;
            }
        }
    }
}
