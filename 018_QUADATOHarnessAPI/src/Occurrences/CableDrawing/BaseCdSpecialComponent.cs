/*
 * Exposes the drawing, styling and status properties of a cable drawing special component
 * occurrence through API property wrappers. Every accessor first calls HpdAccessBegin, which looks
 * up the core occurrence by the stored _ID and checks the API state, then reads or writes one
 * member, then calls HpdAccessEnd, which copies the occurrence's ID back into _ID. Most setters
 * keep the old value, assign the new one by reflection using the member's name, and pass both
 * values to InvokePropertyStorageCommand. Any exception raised inside an accessor, including ones
 * thrown deliberately, is rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// A class including common properties to classes used as base for cable drawing special components.
    /// </summary>
    public abstract class BaseCdSpecialComponent : BaseCdDrawableOccurrence, I2DSpecialComponent, I2DTranslatable
    {
        /// <summary>
        /// Get/set the Size_VH value from/to the Harness data structure.
        /// </summary>
        public LengthProperty DrawingSize
        {
            // Reading fails unless the core object reports that Size_VH can be shown; the value is
            // then wrapped in a new LengthProperty.
            get
            {
                LengthProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // ShowProperty decides whether Size_VH is currently available; when it returns
                    // false, both the getter and the setter refuse with
                    // PropertyDoesNotExistException rather than returning or writing a value.
                    if (!hpdObject.ShowProperty("Size_VH")) // check if property can be shown
                    {
                        throw new PropertyDoesNotExistException("Property does not exist when drawing is not shown.");
                    }

                    // Each read wraps the core ValueHolder in a fresh LengthProperty.
                    result = new LengthProperty(hpdObject.Size_VH);

                    // This line is reached only on success; if anything above throws, HpdAccessEnd
                    // is skipped and _ID is left unchanged.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // This call passes no extra exception types, whereas the Color, LinePattern
                    // and LineThickness getters pass HpdApiNotInitializedException and
                    // ObjectInvalidException.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Size_VH")) // check if property can be shown
                    {
                        throw new PropertyDoesNotExistException("Property does not exist when drawing is not shown.");
                    }

                    // The old value must be read before the assignment below, because the storage
                    // command needs both the previous and the new value.
                    ValueHolder oldVal = hpdObject.Size_VH;
                    ValueHolder newVal = value.GetValueHolder();

                    // The member is found by its name string, so a rename of Size_VH on the core
                    // type makes GetProperty return null and the next line throw inside the try.
                    var propertyInfo = hpdObject.GetType().GetProperty("Size_VH");
                    propertyInfo.SetValue(hpdObject, newVal);
                    // The property name becomes the storage key, so it must match the core member
                    // that was just assigned.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Get/set the Size from/to the Harness data structure
        /// </summary>
        public LengthProperty Size
        {
            // Size has no logic of its own; reads and writes go through DrawingSize, including its
            // ShowProperty check and its exceptions.
            get => DrawingSize;
            set => DrawingSize = value;
        }

        /// <summary>
        /// Get/set the Color value from/to the Harness data structure.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized"</exception> 
        /// <exception cref="ObjectInvalidException">Exception is thrown when occurrence does not exist.</exception> 
        public ColorProperty Color
        {
            // Unlike the setter, the getter does not check ShowProperty, so the color can be read
            // even when it cannot be edited.
            get
            {
                ColorProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Color")) // check if property can be shown
                    {
                        // Here a hidden property means PropertyIsNotEnabledException, not the
                        // PropertyDoesNotExistException used by DrawingSize.
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    FlexColor oldVal = hpdObject.Color;
                    // value.Value is cast to System.Drawing.Color; a value of any other type
                    // throws InvalidCastException, which the catch block passes to the resolver.
                    FlexColor newVal = new FlexColor((System.Drawing.Color)value.Value);

                    var propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject, newVal);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public Transform2DProperty<LengthProperty> Position
        {
            // The cast to I2DTranslatable and the fully qualified name select the Common
            // TranslatableExtensions.GetPosition helper for this instance.
            get => QUADATO.Harness.API.Common.TranslatableExtensions.GetPosition((I2DTranslatable)this);
            set
            {
                // A null value is rejected before SetPosition is reached.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetPosition(value);
            }
        }

        public ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // An enum-to-enum cast copies the numeric value, so this relies on LPattern
                    // and ApiLinePattern using the same underlying numbers for matching members.
                    result = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("LinePattern")) // check if property can be shown
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    LPattern oldVal = hpdObject.LinePattern;
                    // This is the reverse numeric cast; an ApiLinePattern value with no matching
                    // LPattern member is still stored as its raw number.
                    LPattern newVal = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    var propertyInfo = hpdObject.GetType().GetProperty("LinePattern");
                    propertyInfo.SetValue(hpdObject, newVal);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // LineThickness is backed by the core member LineW_VH; the getter does not
                    // check ShowProperty, but the setter requires it.
                    result = new LengthProperty(hpdObject.LineW_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The check uses the core member name LineW_VH, not the API property name.
                    if (!hpdObject.ShowProperty("LineW_VH")) // check if property can be shown
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    ValueHolder oldVal = hpdObject.LineW_VH;
                    ValueHolder newVal = value.GetValueHolder();

                    var propertyInfo = hpdObject.GetType().GetProperty("LineW_VH");
                    propertyInfo.SetValue(hpdObject, newVal);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<DecorationItem> Decorations => Occ2DUtilsExtension.GetDecorations(this);

        /// <summary>
        /// Gets/sets the userdefined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list is replaced on success; if the try block throws, the method
                // throws instead of returning it.
                var ret = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty built by
                    // ApiObjectFactory.CreateApiProperty, so every read returns a new snapshot
                    // list and not a live view of the core collection.
                    ret = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // ListChanged fires only while RaiseListChangedEvents is true, and the handler
                    // subscribed next depends on that to see edits to the returned list.
                    ret.RaiseListChangedEvents = true;

                    // This method is handling in the changes that were made in the ApiResult collection
                    ret.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return ret;
            }
            // The setter replaces the entire core property collection with the given list rather
            // than merging into it.
            set
            {
                // Two entries count as duplicates only when both the name and the runtime type of
                // Property match; for example, two "Length" text properties throw, while a text
                // property and an integer property both named "Length" are accepted. This check
                // runs before HpdAccessBegin.
                try
                {
                    // Duplication!
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each API entry is turned back into a core property by
                    // CreateHpDUserDefinedProperty, and the new list goes into a fresh
                    // PropertyList.
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
                    // Properties is assigned through the BaseOccurrence type directly, not by
                    // reflection, and this setter does not call InvokePropertyStorageCommand.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
                    occurrence.Properties = propertyList;
                    // The PropGrid_Update event receives the occurrence's parent organizer and the
                    // name "Properties" as its arguments.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occurrence?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Supplier and Manufacturer are computed by their helper methods on every read and are not
        /// cached.
        /// </summary>
        public LibraryPartNumber Supplier => GetSupplier();

        public LibraryPartNumber Manufacturer => GetManufacturer();

        /// <summary>
        /// Gets/sets the selectable.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized".</exception> 
        /// <exception cref="ObjectInvalidException">Exception is thrown when occurrence does not exist.</exception> 
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads have no ShowProperty check and no null check; only the API state and
                    // occurrence checks in HpdAccessBegin apply.
                    result = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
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
                    // The null check comes before HpdAccessBegin, so a null value is rejected
                    // without looking up the occurrence.
                    Validations.ValidateNonNullArguments(() => new object[]
                    {
                        value
                    });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.Selectable;
                    // value.Value is cast to bool; any other type throws InvalidCastException,
                    // which the resolver then handles.
                    var newVal = (bool)value.Value;

                    var propertyInfo = (hpdObject.GetType()).GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newVal);

                    // The storage tag is the property name only when the core member, or one it
                    // inherits from, carries an EditorAttribute; otherwise an empty tag is passed.
                    Object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageTag = propertyInfo.Name;
                    if (null == attributes || attributes.Length == 0)
                    {
                        storageTag = string.Empty;
                    }

                    // This overload receives the storage tag as a fifth argument, unlike the
                    // four-argument calls in the size, color and style setters.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, storageTag);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/sets the apply display configuration.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized"</exception> 
        /// <exception cref="ObjectInvalidException">Exception is thrown when occurrence does not exist.</exception> 
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps to the core member
                    // AvoidApplyDisplayConfiguration.
                    result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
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
                    Validations.ValidateNonNullArguments(() => new object[]
                    {
                        value
                    });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.AvoidApplyDisplayConfiguration;
                    var newVal = (bool)value.Value;

                    // The reflection lookup must use the core name AvoidApplyDisplayConfiguration,
                    // because the API property name does not exist on the core type.
                    var propertyInfo = (hpdObject.GetType()).GetProperty("AvoidApplyDisplayConfiguration");
                    propertyInfo.SetValue(hpdObject, newVal);

                    // The EditorAttribute rule is the same as in Selectable: without the
                    // attribute, an empty storage tag is passed.
                    Object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageTag = propertyInfo.Name;
                    if (null == attributes || attributes.Length == 0)
                    {
                        storageTag = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, storageTag);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the electrical options.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized".</exception>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Gets/sets the display drawing flag.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized".</exception>
        /// <exception cref="ObjectInvalidException">Exception is thrown when occurrence does not exist.</exception> 
        public BooleanProperty ShowDrawing
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The flag is read without any ShowProperty check; writes follow the same
                    // null-check, reflection and storage-tag steps as Selectable.
                    result = new BooleanProperty(hpdObject.ShowDrawing);

                    HpdAccessEnd(hpdObject);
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
                    Validations.ValidateNonNullArguments(() => new object[]
                    {
                        value
                    });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.ShowDrawing;
                    var newVal = (bool)value.Value;

                    var propertyInfo = (hpdObject.GetType()).GetProperty("ShowDrawing");
                    // The setter does not call ShowProperty; the new flag is assigned as soon as
                    // the null check and HpdAccessBegin succeed.
                    propertyInfo.SetValue(hpdObject, newVal);

                    Object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageTag = propertyInfo.Name;
                    if (null == attributes || attributes.Length == 0)
                    {
                        storageTag = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, storageTag);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/sets the display symbol flag.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not in a state "Initialized".</exception>
        /// <exception cref="ObjectInvalidException">Exception is thrown when occurrence does not exist.</exception> 
        public BooleanProperty ShowSymbol
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // ShowSymbol is read the same way as ShowDrawing but from the core member
                    // ShowSymbol.
                    result = new BooleanProperty(hpdObject.ShowSymbol);

                    HpdAccessEnd(hpdObject);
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
                    Validations.ValidateNonNullArguments(() => new object[]
                    {
                        value
                    });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.ShowSymbol;
                    var newVal = (bool)value.Value;

                    var propertyInfo = (hpdObject.GetType()).GetProperty("ShowSymbol");
                    // The assignment happens before the storage command, so the command sees the
                    // flag already changed on the core object.
                    propertyInfo.SetValue(hpdObject, newVal);

                    Object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageTag = propertyInfo.Name;
                    if (null == attributes || attributes.Length == 0)
                    {
                        storageTag = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldVal, newVal, storageTag);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// RefDes is read-only; each read wraps the current core value in a new TextProperty.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                TextProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new TextProperty(hpdObject.RefDes);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        public IntegerProperty NumberOfPins
        {
            get
            {
                IntegerProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name NumberOfPins maps to the core member PinCount.
                    result = new IntegerProperty(hpdObject.PinCount);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // CavitySize is read-only and is wrapped in a new LengthProperty on every
                    // read.
                    result = new LengthProperty(hpdObject.CavitySize);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        public LengthProperty SpecialComponentSize
        {
            get
            {
                LengthProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name SpecialComponentSize maps to the core member SpliceSize_VH.
                    result = new LengthProperty(hpdObject.SpliceSize_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create wrappers; it
        /// passes the occurrence ID to the base class and does no lookup.
        /// </summary>
        internal BaseCdSpecialComponent(string id) : base(id)
        {

        }

        /// <summary>
        /// Checks run in a fixed order: API state, then existence and type, then registration. Each
        /// failure raises its own exception type.
        /// </summary>
        internal OccCSpecialComponentBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // FindInstance looks up the ID among BaseOccurrence instances; the as-cast gives null
            // when the occurrence is of another type, so that case is reported the same way as a
            // missing ID.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCSpecialComponentBase;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                // An occurrence that its parent organizer no longer registers is treated as
                // deleted, except OccBaseNailStatic instances, which skip this check.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Callers run this only after a successful access, which keeps _ID equal to the ID the
        /// core object currently reports; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCSpecialComponentBase hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
