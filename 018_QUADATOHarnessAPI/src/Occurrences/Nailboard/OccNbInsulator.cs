/*
 * Exposes one nailboard insulator occurrence, found by its ID, through typed API properties. Most
 * accessors share one pattern: HpdAccessBegin resolves and checks the core OccNCableForkInsulator,
 * the value is read or written, and HpdAccessEnd copies the core ID back into _ID. Any exception
 * is rethrown through Exceptions.ExceptionResolver. Setters write the core property through
 * reflection, then pass the property name with the old and new values to
 * InvokePropertyStorageCommand. Color switches between the plain and the pattern color depending
 * on whether Hatch is set. LinePattern and LineThickness first check ShowProperty and throw
 * PropertyDoesNotExistException when the core object hides the property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.API.Common;

using HpdProjectCore = QUADATO.Harness.ProjectCore;
using ApiDataReaderRequest = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;
using ApiLinePattern = QUADATO.Harness.API.Common.Enums.ApiLinePattern;
using BooleanProperty = QUADATO.Harness.API.ApiProperties.BooleanProperty;
using ColorProperty = QUADATO.Harness.API.ApiProperties.ColorProperty;
using EventProvider = QUADATO.Harness.Core.Events.EventProvider;
using FlexColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using HatchInfo = QUADATO.Harness.API.DataStructures.Appearance.HatchInfo;
using HpdApiNotInitializedException = QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException;
using LengthProperty = QUADATO.Harness.API.ApiProperties.LengthProperty;
using LPattern = QUADATO.Harness.MathLib.Styling.LPattern;
using NamedEvents = QUADATO.Harness.Core.Events.NamedEvents;
using ObjectInvalidException = QUADATO.Harness.API.Exceptions.ObjectInvalidException;
using OccBaseNailStatic = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic;
using OccBaseNailboard = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard;
using OccNBasePath = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNBasePath;
using OccNChannel = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNChannel;
using OccNCableForkInsulator = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCableForkInsulator;
using OccurrenceDeletedException = QUADATO.Harness.API.Exceptions.OccurrenceDeletedException;
using PropertyDoesNotExistException = QUADATO.Harness.API.Exceptions.PropertyDoesNotExistException;
using TextProperty = QUADATO.Harness.API.ApiProperties.TextProperty;
using UserDefinedProperty = QUADATO.Harness.API.ApiProperties.UserDefinedProperty;
using PropertyList = QUADATO.Harness.Core.Props.Collections.PropertyList;
using Singleton = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>Represents an insulator on an QUADATO Harness proE nailboard drawing.</summary>
    public class OccNbInsulator : BaseNbDrawableOccurrence, QUADATO.Harness.API.Occurrences.Interfaces.I2DStyleableOccurrence, QUADATO.Harness.API.Occurrences.Interfaces.INbControlPath, QUADATO.Harness.API.Occurrences.Interfaces.IOcc2DControlPath
    {
        /// <summary>Gets or sets the user-defined properties of the occurrence.</summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each call builds a new BindingList from the core object's current properties, so two
            // calls return two separate lists. ChangeUserDefinedProperties is subscribed only to
            // the list returned by that call.
            get
            {
                // The returned list is only ever the one built inside the try; if anything fails,
                // the catch rethrows and this empty list is never returned.
                BindingList<UserDefinedProperty> udProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty that keeps the core
                    // property's name. Its typed API value comes from
                    // Internal.ApiObjectFactory.CreateApiProperty.
                    udProperties =
                            new BindingList<UserDefinedProperty>
                            (
                                hpdObject.Properties
                                         .Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p)))
                                         .ToList()
                                         .ToList()
                            );
                    // Change events are switched on and subscribed only after the list is filled,
                    // so building it from the core properties does not invoke the handler. Later
                    // adds, removes and item changes on the returned list do invoke it.
                    udProperties.RaiseListChangedEvents = true;
                    udProperties.ListChanged += ChangeUserDefinedProperties;

                    // Runs only when the read succeeded; on an exception _ID is left as it was.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every exception from the read, including the access checks in
                    // HpdAccessBegin, leaves as the exception produced by ResolveAllExceptions.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return udProperties;
            }
            // The assigned list replaces the core property list as a whole, so any property
            // missing from value is dropped from the occurrence.
            set
            {
                try
                {
                    // An entry counts as a duplicate only when both its name and the runtime type
                    // of its Property match another entry. For example, two "Len" entries both
                    // holding a LengthProperty give a count of 2 and throw. A "Len" TextProperty
                    // next to a "Len" LengthProperty is accepted. The check runs before
                    // HpdAccessBegin, so a rejected list never touches the core object.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each API entry is converted by CreateHpDUserDefinedProperty into the core
                    // form, keeping the order of value.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.ToList()
                                               .Select(p => p.CreateHpDUserDefinedProperty())
                                               .ToList());

                    hpdObject.Properties = propertyList;
                    // Raised after the new list is assigned, so PropGrid_Update listeners for the
                    // parent organizer see the "Properties" change with the new values.
                    Singleton.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets or sets a value that determines whether options should be applied to the occurrence.</summary>
        public BooleanProperty Selectable
        {
            // Returns a new BooleanProperty built from the core Selectable value at the moment of
            // the call.
            get
            {
                BooleanProperty _Selectable;

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    _Selectable = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _Selectable;
            }
            set
            {
                try
                {
                    // The null check runs before HpdAccessBegin, so a null argument fails without
                    // resolving the core object.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be captured before SetValue below, because it is handed
                    // to InvokePropertyStorageCommand together with the new one.
                    bool oldValue = hpdObject.Selectable;
                    // value.Value must hold a bool; any other content throws InvalidCastException,
                    // which the catch passes to ResolveAllExceptions.
                    bool newValue = (bool)value.Value;
                    // Getting the PropertyInfo gives both the name passed to the storage command
                    // and the attributes used for the description.
                    System.Reflection.PropertyInfo info = hpdObject.GetType().GetProperty("Selectable");

                    info.SetValue(hpdObject, (bool)value.Value);
                    // The inherit flag is true, so an EditorAttribute declared on an overridden
                    // base property also counts.
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = info.Name;

                    // The description is the property name only when the property carries an
                    // EditorAttribute; otherwise it is an empty string.
                    if (attributes == null || attributes.Length == 0)
                        description = String.Empty;

                    // Must come after SetValue, so the command receives the value already written
                    // to the core object together with the one it replaced.
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets or sets a value that determines whether options should be applied to the occurrence.</summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            // Maps to the core AvoidApplyDisplayConfiguration flag, not to a property with this
            // API name.
            get
            {
                BooleanProperty _AvoidDisplayConfiguration;

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    _AvoidDisplayConfiguration = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _AvoidDisplayConfiguration;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;
                    // The reflected name "AvoidApplyDisplayConfiguration" is the one given to
                    // InvokePropertyStorageCommand and used for the description.
                    System.Reflection.PropertyInfo info = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");

                    info.SetValue(hpdObject, (bool)value.Value);
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = info.Name;

                    // Same rule as in Selectable: without an EditorAttribute the description
                    // passed on is empty.
                    if (attributes == null || attributes.Length == 0)
                        description = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets the length of the occurrence.</summary>
        public LengthProperty Length
        {
            // Read-only; wraps the core Length_VH holder in a new LengthProperty on each call.
            get
            {
                LengthProperty _Length;

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    _Length = new LengthProperty(hpdObject.Length_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _Length;
            }
        }

        /// <summary>Gets the outside diameter of the occurrence.</summary>
        public LengthProperty OutsideDiameter
        {
            // Read-only; wraps the core OutsideDiameter_VH holder in a new LengthProperty on each
            // call.
            get
            {
                LengthProperty _OutsideDiameter;

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    _OutsideDiameter = new LengthProperty(hpdObject.OutsideDiameter_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _OutsideDiameter;
            }
        }

        /// <summary>Gets or sets the hatch for this occurrence.</summary>
        public HatchInfo Hatch { get { return this.GetHatch(); } set { this.SetHatch(value); } }

        /// <summary>Gets the material code of the occurrence.</summary>
        public TextProperty MaterialCode
        {
            // Read-only; returns a new TextProperty made from the core MaterialCode on each call.
            get
            {
                TextProperty _MaterialCode;

                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    _MaterialCode = new TextProperty(hpdObject.MaterialCode);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _MaterialCode;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="OccNbInsulator"/> class using an occurrence ID.</summary>
        /// <param name="id">A <see langword="string"/> that represents an occurrence ID.</param>
        internal OccNbInsulator(string id)
            : base(id)
        {
            // Empty
        }

        /// <summary>
        /// Checks run in a fixed order: the API must be initialized, the ID must resolve to an
        /// OccNCableForkInsulator, and the occurrence must still be registered. Every public
        /// accessor that calls this method therefore fails with one of these three exceptions
        /// before it reads or writes anything.
        /// </summary>
        internal OccNCableForkInsulator HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast returns null both when no occurrence has this ID and when the
            // occurrence with this ID is of another type; both cases end in
            // ObjectInvalidException.
            OccNCableForkInsulator hpdObject = HpdProjectCore.SelfControler<HpdProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNCableForkInsulator;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            HpdProjectCore.Occurrences.BaseOccurrence hpdBaseOccurrence = hpdObject;
            // An occurrence its parent organizer no longer has registered counts as deleted,
            // except OccBaseNailStatic instances, which pass even when unregistered.
            if (hpdObject != null && !hpdBaseOccurrence.ParentOrganizer.IsOccRegistered(hpdBaseOccurrence) && !(hpdBaseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID, so later HpdAccessBegin calls look up
        /// the same core object by whatever ID it now has. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNCableForkInsulator hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>The occurrence's color, or, if <see cref="Hatch"/> is not <see langword="null"/>, its pattern's color.</summary>
        /// <remarks>Can be used to override the layer definitions.</remarks>
        public ColorProperty Color
        {
            // Reads Hatch, which goes through GetHatch, on top of the core access opened here.
            get
            {
                ColorProperty _Color;
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // With no hatch the plain Color is returned; with a hatch the PatternColor is
                    // returned instead.
                    if (Hatch == null)
                        _Color = new ColorProperty(hpdObject.Color);
                    else
                        _Color = new ColorProperty(hpdObject.PatternColor);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return _Color;
            }
            // The same Hatch test picks both the old value and the reflected property name, so the
            // recorded change always refers to the color that was written.
            set
            {
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor oldValue = Hatch == null ? hpdObject.Color : hpdObject.PatternColor;
                    // value.Value must hold a System.Drawing.Color, which is wrapped in a new
                    // FlexColor before it is stored.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    System.Reflection.PropertyInfo info = hpdObject.GetType().GetProperty(Hatch == null ? "Color" : "PatternColor");

                    info.SetValue(hpdObject, newValue);
                    // Unlike the bool setters, this passes null as the description.
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, null);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets or sets the line pattern.</summary>
        public ApiLinePattern LinePattern
        {
            // Throws PropertyDoesNotExistException when the core object reports through
            // ShowProperty that it does not show LinePattern.
            get
            {
                ApiLinePattern _LinePattern;
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // An enum-to-enum cast converts by underlying numeric value, so each core
                    // LPattern member maps to the ApiLinePattern member that has the same number.
                    _LinePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Besides the exception, ResolveAllExceptions also receives the three
                    // exception types that this accessor and HpdAccessBegin raise themselves.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(
                        ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException)
                    );
                }
                return _LinePattern;
            }
            set
            {
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The visibility check runs before any value is read or written, so a hidden
                    // property is never changed.
                    if (!hpdObject.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    LPattern oldValue = hpdObject.LinePattern;
                    // Converted by numeric value, the reverse of the getter's cast.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    System.Reflection.PropertyInfo info = hpdObject.GetType().GetProperty("LinePattern");

                    info.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(
                        ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException)
                    );
                }
            }
        }

        /// <summary>
        /// Maps to the core Width_VH holder and is available only when ShowProperty reports
        /// Width_VH as shown.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                // The catch always rethrows, so this null is never returned; the property's value
                // comes only from the core holder.
                LengthProperty _LineThickness = null;
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Width_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    _LineThickness = new LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(
                        ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException)
                    );
                }
                return _LineThickness;
            }
            set
            {
                try
                {
                    OccNCableForkInsulator hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdObject.ShowProperty("Width_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The existing core holder is kept as the old value before the new holder
                    // replaces it.
                    var oldValue = hpdObject.Width_VH;
                    // The core object receives the holder taken from the API LengthProperty
                    // through GetValueHolder, not a plain number.
                    var newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo info = hpdObject.GetType().GetProperty("Width_VH");
                    info.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Resolved with the same three exception types as in the getter.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(
                        ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException)
                    );
                }
            }
        }

        /// <summary>Returns a list of <see cref="BaseNbControlPoint"/> which describes the control points of this occurrence.</summary>
        public IReadOnlyList<BaseNbControlPoint> GetControlPoints() => this.GetControlPointsNb();
    }
}
