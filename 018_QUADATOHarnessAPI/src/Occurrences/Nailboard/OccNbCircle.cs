/*
 * Exposes a nailboard circle to API callers as a thin wrapper that keeps the occurrence ID in _ID
 * and looks up the core circle object again on every property access. Each accessor written out in
 * this class follows the same sequence. HpdAccessBegin checks the API state and resolves the ID to
 * a live OccNCircle, then the value is read or written, then HpdAccessEnd copies the core object's
 * ID back. Any exception is passed through ExceptionResolver before being rethrown. Setters write
 * through reflection by core property name and then hand old and new values to
 * InvokePropertyStorageCommand, while user-defined properties instead replace the core list
 * wholesale and raise a property-grid update event. Position, Radius, Filling and LinePattern
 * delegate to shared extension helpers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents an QUADATO API Circle occurrence in the nailboard environment. It is a 2D graphical representation whose every component (line) has the same distance from the position specified by the center point. 
    /// </summary>
    [Description(@"Represents an QUADATO API Circle occurrence in the nailboard environment. It is a 2D graphical representation whose every component (line) has the same distance from the position specified by the center point. ")]
    [ComVisible(false)]
    public class OccNbCircle : BaseNbGeometricObject, IOccCircle, I2DTransformable, I2DRotateable
    {
        #region Properties

        /// <summary>
        /// The getter builds a fresh snapshot list on every read, and the setter replaces the whole
        /// core property list with the one given.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Placeholder that is replaced once the core object has been read; if reading
                // fails, the exception propagates and this empty list is never returned.
                System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> result = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
                try
                {
                    // Throws if the API is not initialized or the occurrence is missing or
                    // deleted; see HpdAccessBegin below.
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty pairing its PropertyName
                    // with an API property built by ApiObjectFactory. The outer select is a
                    // pass-through, so order and count match the core list, and an empty core list
                    // gives an empty BindingList.
                    result = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>((from p in (from p in hpdObject.Properties
                                                                                                                                    select new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, QUADATO.Harness.API.Internal.ApiObjectFactory.CreateApiProperty(p))).ToList()
                                                                                                                          select p).ToList());
                    // Notifications are switched on and the handler is attached only after the
                    // list is filled, so building it raises no ListChanged events. Later adds,
                    // removes or item changes made by the caller on the returned list reach
                    // ChangeUserDefinedProperties.
                    result.RaiseListChangedEvents = true;
                    result.ListChanged += this.ChangeUserDefinedProperties;
                    // Refreshes _ID from the core object; reached only on success, because any
                    // exception jumps straight to the catch.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    // Every failure, including the API-state, missing and deleted occurrence
                    // exceptions, leaves the API in the form ExceptionResolver gives it.
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }

            set
            {
                try
                {
                    // Rejects the list if any name appears more than once with the same runtime
                    // property type. For example, two entries ("Len", LengthProperty) give a count
                    // of 2 and fail. ("Len", LengthProperty) plus ("Len", BooleanProperty) each
                    // count 1 and pass, so same-named entries of different types are allowed. The
                    // check runs before the core object is fetched, so a rejected list leaves the
                    // stored properties untouched.
                    if (value.ToList().Exists((QUADATO.Harness.API.ApiProperties.UserDefinedProperty p
                        ) => value.Count((QUADATO.Harness.API.ApiProperties.UserDefinedProperty r) => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // Thrown inside the try, so this exception also goes through
                        // ExceptionResolver below.
                        throw new QUADATO.Harness.API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each API entry is converted back to a core property in list order.
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p
                        => p.CreateHpDUserDefinedProperty()).ToList());
                    // The new list replaces the old one outright, so any core property not present
                    // in value is dropped.
                    hpdObject.Properties = properties;
                    // Asks listeners to refresh the "Properties" entry for the parent organizer.
                    // Unlike the other setters, this path does not call
                    // InvokePropertyStorageCommand with old and new values.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[2]
                    {
                        hpdObject.ParentOrganizer,
                        "Properties"
                    });
                    // Runs only after the core list has been replaced and the event raised.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the object can be selected in the GUI.
        /// </summary>
        [Description(@"Gets or sets whether the object can be selected in the GUI.")]
        [DisplayName("Selectable")]
        [Category("Behavior")]
        [Browsable(true)]
        [ReadOnly(false)]
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core bool is wrapped in a new BooleanProperty; the returned object is
                    // built on each read.
                    result = new QUADATO.Harness.API.ApiProperties.BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }

            set
            {
                try
                {
                    // precondition
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Null is rejected above, before the core object is resolved, so a null value
                    // never reaches the core object.
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the write so the storage command below receives both the
                    // previous and the new state.
                    bool oldValue = hpdObject.Selectable;
                    // Unboxing cast: value.Value must hold a bool, otherwise an
                    // InvalidCastException is raised and then converted by ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The core member is found by name. If the string stops matching a public
                    // property on the runtime type, GetProperty returns null and SetValue throws
                    // NullReferenceException. The same holds for the name strings in the other
                    // setters.
                    var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);

                    // Passing true includes EditorAttribute declarations inherited from base
                    // definitions of the property.
                    var attrs = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string groupName = propertyInfo.Name;
                    // The group name stays the property name only when the core property carries
                    // an EditorAttribute; otherwise it is empty. For example, a property with no
                    // Editor attribute gives groupName "".
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    // The core value is already changed at this point; the command receives the
                    // name, old value, new value and group name.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, groupName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the lines that consist of the geometric object.
        /// </summary>
        [Description(@"Gets or sets the thickness of the lines that consist of the geometric object.")]
        [DisplayName("LineThickness")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // LineThickness is backed by the core Width_VH value holder, not by a property
                    // named after it.
                    result = new QUADATO.Harness.API.ApiProperties.LengthProperty(hpdObject.Width_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }

            set
            {
                try
                {
                    // precondition
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    Harness.Core.Props.ValueHolder oldValue = hpdObject.Width_VH;
                    // Converts the API length into the core ValueHolder form before storing it.
                    Harness.Core.Props.ValueHolder newValue = (value as QUADATO.Harness.API.ApiProperties.LengthProperty).GetValueHolder();
                    // Writes Width_VH, the same member the getter reads, so a set followed by a
                    // get round-trips.
                    var propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(hpdObject, newValue);

                    var attrs = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string groupName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, groupName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pattern of the lines that consist of the geometric object.
        /// </summary>
        [Description(@"Gets or sets the pattern of the lines that consist of the geometric object.")]
        [DisplayName("LinePattern")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
        {
            // Line pattern is read and written entirely by the shared extension helper, which
            // receives this circle.
            get { return QUADATO.Harness.API.Common.OccGeometricObjectsExtension.GetLinePattern(this); }
            set { QUADATO.Harness.API.Common.OccGeometricObjectsExtension.SetLinePattern(this, value); }
        }

        /// <summary>
        /// Gets or sets the color of the lines that consist of the geometric object.
        /// </summary>
        [Description(@"Gets or sets the color of the lines that consist of the geometric object.")]
        [DisplayName("Color")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core FlexColor is wrapped in a new API ColorProperty on each read.
                    result = new QUADATO.Harness.API.ApiProperties.ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }

            set
            {
                try
                {
                    // precondition
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor oldValue = hpdObject.Color;
                    // value.Value must hold a System.Drawing.Color; it is wrapped in a new
                    // FlexColor before storing, and the prior FlexColor is kept above for the
                    // command.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    var propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject, newValue);

                    var attrs = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string groupName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, groupName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the origin 2D position.
        /// </summary>
        [Description(@"Gets or sets the origin 2D position.")]
        [DisplayName("Position")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Position
        {
            // Position is handled by TranslatableExtensions; this class only adds the null check
            // in the setter.
            get { return QUADATO.Harness.API.Common.TranslatableExtensions.GetPosition(this); }
            set
            {
                // precondition
                QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                QUADATO.Harness.API.Common.TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the angle to the object X axis.
        /// </summary>
        [Description(@"Gets or sets the angle to the object X axis.")]
        [DisplayName("Rotation")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty result;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Rotation is backed by the core Rotation_VH value holder.
                    result = new QUADATO.Harness.API.ApiProperties.AngleProperty(hpdObject.Rotation_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }

            set
            {
                try
                {
                    // precondition
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    Harness.Core.Props.ValueHolder oldValue = hpdObject.Rotation_VH;
                    Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
                    // Writes Rotation_VH, the same member the getter reads.
                    var propertyInfo = hpdObject.GetType().GetProperty("Rotation_VH");
                    propertyInfo.SetValue(hpdObject, newValue);

                    var attrs = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string groupName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, groupName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale of the object.
        /// </summary>
        [Description(@"Gets or sets the scale of the object.")]
        [DisplayName("Scale")]
        [Category("Stylable object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty result;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Scale is read directly from the core Scale_VH value holder.
                    result = new QUADATO.Harness.API.ApiProperties.DecimalProperty(hpdObject.Scale_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }

            set
            {
                try
                {
                    // precondition
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCircle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    Harness.Core.Props.ValueHolder oldValue = hpdObject.Scale_VH;
                    Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
                    // Writes Scale_VH, the same member the getter reads.
                    var propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
                    propertyInfo.SetValue(hpdObject, newValue);

                    var attrs = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string groupName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, groupName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the circle radius.
        /// </summary>
        [Description(@"Gets or sets the circle radius.")]
        [DisplayName("Radius")]
        [Category("2D line object")]
        [Browsable(true)]
        [ReadOnly(false)]
        public LengthProperty Radius
        {
            // Radius is read and written by the shared geometric-object helper; null is rejected
            // before SetRadius is called.
            get { return QUADATO.Harness.API.Common.OccGeometricObjectsExtension.GetRadius(this); }
            set
            {
                // precondition
                QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                QUADATO.Harness.API.Common.OccGeometricObjectsExtension.SetRadius(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the filling for this object.
        /// </summary>
        [Description(@"Gets or sets the filling for this object.")]
        [DisplayName("Filling")]
        [Category("2D line object")]
        [Browsable(false)]
        [ReadOnly(false)]
        public QUADATO.Harness.API.DataStructures.ApiFilling Filling
        {
            // Browsable(false) hides Filling from property grids, but it stays readable and
            // settable from code through the shared helper.
            get { return QUADATO.Harness.API.Common.OccGeometricObjectsExtension.GetFilling(this); }
            set
            {
                // precondition
                QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                QUADATO.Harness.API.Common.OccGeometricObjectsExtension.SetFilling(this, value);
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Internal, so circles are created only inside this assembly, from an occurrence ID that
        /// HpdAccessBegin later resolves.
        /// </summary>
        internal OccNbCircle(string id)
            : base(id)
        {
        }
        #endregion Constructors

        #region Internal Methods
        /// <summary>
        /// Every directly implemented accessor in this class starts here. The checks run in order:
        /// the API is initialized, the ID resolves to an OccNCircle, and the occurrence is still
        /// registered unless it is an OccBaseNailStatic.
        /// </summary>
        internal OccNCircle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked before any lookup, so no core object is touched while the API is in any
            // other state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no occurrence has this ID and when the ID belongs
            // to an occurrence of another type, so both cases end in the exception below.
            OccNCircle hpdObject = (QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNCircle);

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted; OccBaseNailStatic instances are exempt from this check.
            if ((hpdObject != null) &&
                (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false) &&
                !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Called after a successful access to keep the wrapper's ID equal to the core object's
        /// current ID, so the next lookup uses that ID.
        /// </summary>
        internal void HpdAccessEnd(OccNCircle hpdObject)
        {
            if (hpdObject != null)
            {
                // A null argument leaves _ID unchanged.
                this._ID = hpdObject.ID;
            }
        }
        #endregion Internal Methods
    }
}
