/*
 * Wraps one cable-drawing label occurrence, which it knows only by its string ID, as a set of API
 * properties. Most properties follow the same cycle: HpdAccessBegin finds the live core label for
 * the ID, the property reads or writes one field, and HpdAccessEnd copies the core ID back into
 * this wrapper. Setters capture the old value before writing and then report old and new values
 * through InvokePropertyStorageCommand. UserDefinedProperties is the exception: it raises a
 * PropGrid_Update event instead. Color, line settings, position, decorations, label text and
 * electrical options are handed to shared extension helpers. Properties that access the core
 * object directly route every exception through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using HCommon = QUADATO.Harness.Common;
using HCore = QUADATO.Harness.Core;
using HOccCDCBase = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using HpdProps = QUADATO.Harness.Core.Props;
using System.ComponentModel;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Keeps no label data of its own beyond the ID inherited from the base class, so each property
    /// access goes back to the core object and sees its current state.
    /// </summary>
    public class OccCdLabel : BaseCdDrawableOccurrence, IOcc2DLabel, ICdControlPointShowDrawing
    {
        #region Properties

        /// <summary>Gets/sets the width of the label.</summary>
        public LengthProperty Width
        {
            get
            {
                // Declared before the try so the object exists for the whole block; if an
                // exception occurs, HpdAccessEnd is skipped and the stored ID is not refreshed.
                HOccCDCBase.OccCLabel hpdObject = null;
                LengthProperty width;
                try
                {
                    // HpdAccessBegin throws if the API is not initialized, if no label has this
                    // ID, or if the label was removed from its organizer; the catch below converts
                    // all of these.
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core value holder is wrapped in a new LengthProperty, so the caller gets
                    // a fresh wrapper on every read.
                    width = new LengthProperty(hpdObject.Width);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // The resolver returns the exception to throw, so callers see resolved API
                    // exception types rather than the raw core exceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return width;
            }
            set
            {
                try
                {
                    // Null is rejected first, so a null value fails validation even when
                    // ShowDrawing is off.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // Width can only be changed while ShowDrawing is true; ShowDrawing is read
                    // through its own getter, which does its own begin and end access before this
                    // setter opens the core object.
                    if ((bool)!ShowDrawing)
                        throw new PropertyIsNotEnabledException("Property is not available if ShowDrawing is false.");
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder must be read before the assignment on the next lines, or the
                    // storage command would get the new value twice.
                    HpdProps.ValueHolder oldValueHolder = hpdObject.Width;
                    HpdProps.ValueHolder newValueHolder = value.GetValueHolder();
                    hpdObject.Width = newValueHolder;
                    // The name string must match the core property name, because the storage
                    // command records the change under that name.
                    InvokePropertyStorageCommand(hpdObject, "Width", oldValueHolder, newValueHolder);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets/sets the height of the label.</summary>
        public LengthProperty Height
        {
            // Same pattern as Width, but reads the core Height holder.
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                LengthProperty height;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    height = new LengthProperty(hpdObject.Height);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return height;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // Height has the same ShowDrawing rule as Width, so a label that is not drawn
                    // rejects changes to either size.
                    if ((bool)!ShowDrawing)
                        throw new PropertyIsNotEnabledException("Property is not available if ShowDrawing is false.");
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdProps.ValueHolder oldValueHolder = hpdObject.Height;
                    HpdProps.ValueHolder newValueHolder = value.GetValueHolder();
                    hpdObject.Height = newValueHolder;
                    // Reports the change under the name "Height" with the holders captured before
                    // and after the write.
                    InvokePropertyStorageCommand(hpdObject, "Height", oldValueHolder, newValueHolder);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public ColorProperty Color
        {
            // Handled entirely by the shared helper, which does its own core access and error
            // handling.
            get { return OccCdPropertyExtension.GetColor(this); }

            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                // The cast to ICdControlPointShowDrawing picks the SetColor overload for that
                // interface.
                OccCdPropertyExtension.SetColor((ICdControlPointShowDrawing)this, value);
            }
        }

        /// <inheritdoc/>
        public ApiLinePattern LinePattern
        {
            get
            {
                // Line pattern is read and written through the shared helper; unlike Color and
                // LineThickness, this setter makes no null check of its own.
                return OccCdPropertyExtension.GetLinePattern(this);
            }

            set
            {
                OccCdPropertyExtension.SetLinePattern(this, value);
            }
        }

        /// <inheritdoc/>
        public LengthProperty LineThickness
        {
            get { return OccCdPropertyExtension.GetLineThickness(this); }

            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                OccCdPropertyExtension.SetLineThickness(this, value);
            }
        }

        /// <summary>Gets/sets label position and rotation angle.</summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // The cast to I2DTranslatable picks the translatable overload of GetPosition; position
            // and rotation come back together in one Transform2DProperty.
            get { return TranslatableExtensions.GetPosition((I2DTranslatable)this); }

            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <inheritdoc/>
        public IEnumerable<DecorationItem> Decorations
        {
            // Read-only; the decoration list is built by the shared 2D helper.
            get { return Occ2DUtilsExtension.GetDecorations(this); }
        }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                // The empty list is only an initial value; it is replaced once the core properties
                // are read.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty that keeps the core
                    // property name and gets an API property built by the factory.
                    userDefinedProperties = new BindingList<UserDefinedProperty>((hpdObject.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))).ToList());
                    // Turning on ListChanged makes the returned list live, so adding, removing or
                    // changing entries triggers ChangeUserDefinedProperties. Every read builds a
                    // new list with its own handler.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }

            set
            {
                try
                {
                    // Rejects the input when two entries share both Name and the runtime type of
                    // Property. For example, two entries named "Len" that both hold a
                    // LengthProperty give a count of 2 and throw, but "Len" as a LengthProperty
                    // and "Len" as a TextProperty are accepted. A null value makes ToList throw
                    // ArgumentNullException, which is then resolved like any other error.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core list is replaced as a whole, not merged. An empty input clears all
                    // user-defined properties on the label.
                    PropertyList newUserDefinedProperties = new PropertyList();
                    // Each API entry converts itself into a core property.
                    newUserDefinedProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = newUserDefinedProperties;
                    // This change is announced through the PropGrid_Update event and not through
                    // a property storage command like the other setters. The event payload is the
                    // parent organizer and the name "Properties".
                    HCommon.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, nameof(hpdObject.Properties) });
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public LibraryPartNumber Supplier
        {
            // Computed by the base class helper; the same holds for Manufacturer below.
            get { return GetSupplier(); }
        }

        /// <inheritdoc/>
        public LibraryPartNumber Manufacturer
        {
            get { return GetManufacturer(); }
        }

        /// <inheritdoc/>
        public BooleanProperty Selectable
        {
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                BooleanProperty selectable;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core bool in a new BooleanProperty on each read.
                    selectable = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return selectable;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.Selectable;
                    // Value is cast to bool, so it must hold a bool; otherwise the cast throws and
                    // the error goes through the resolver.
                    bool newValue = (bool)value.Value;
                    // The property is set through reflection by name, so that the same
                    // PropertyInfo can be checked for attributes below; the name string must match
                    // the core property.
                    System.Reflection.PropertyInfo hpdProperty = hpdObject.GetType().GetProperty("Selectable");
                    hpdProperty.SetValue(hpdObject, newValue);
                    // Searches inherited attributes as well. Only a core property that carries an
                    // EditorAttribute keeps its name as the property path.
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyPath = hpdProperty.Name;
                    // With no EditorAttribute, the path becomes an empty string while the property
                    // name is still passed on its own.
                    if (attributes == null || (attributes != null && attributes.Length == 0))
                    {
                        propertyPath = String.Empty;
                    }
                    // This overload takes the property path as an extra fifth argument, in
                    // addition to the name and the old and new bool values.
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/sets if the items is used during labeling to display cable structure, or avoided.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                BooleanProperty avoidDisplayConfiguration;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name differs from the core field: this property maps to
                    // AvoidApplyDisplayConfiguration.
                    avoidDisplayConfiguration = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return avoidDisplayConfiguration;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;
                    // Reflection uses the core name AvoidApplyDisplayConfiguration, so the storage
                    // command also records that name, not the API property name.
                    System.Reflection.PropertyInfo hpdProperty = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    hpdProperty.SetValue(hpdObject, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyPath = hpdProperty.Name;
                    if (attributes == null || (attributes != null && attributes.Length == 0))
                    {
                        propertyPath = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return ElectricalOptionsMemberExtensions.GetElectricalOptions(this); }
        }

        /// <summary>Read/write. Gets the Size in lenth dimension.</summary>
        public LengthProperty Size
        {
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                LengthProperty size;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size is backed by the core Size_VH value holder, which is separate from
                    // Width and Height.
                    size = new LengthProperty(hpdObject.Size_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return size;
            }
            set
            {
                try
                {
                    // Unlike Width and Height, Size can be changed while ShowDrawing is false.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdProps.ValueHolder oldValueHolder = hpdObject.Size_VH;
                    HpdProps.ValueHolder newValueHolder = value.GetValueHolder();
                    // Uses the same reflection and EditorAttribute path rule as the bool setters,
                    // but passes value holders instead of bools.
                    System.Reflection.PropertyInfo hpdProperty = hpdObject.GetType().GetProperty("Size_VH");
                    hpdProperty.SetValue(hpdObject, newValueHolder);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyPath = hpdProperty.Name;
                    if (attributes == null || (attributes != null && attributes.Length == 0))
                    {
                        propertyPath = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValueHolder, newValueHolder, propertyPath);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the item should be drawn during documentation processes (or not).
        /// </summary>
        public BooleanProperty ShowDrawing
        {
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                BooleanProperty showDrawing;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This getter is also what the Width and Height setters use to decide whether
                    // they may write.
                    showDrawing = new BooleanProperty(hpdObject.ShowDrawing);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return showDrawing;
            }
            set
            {
                try
                {
                    // Setting ShowDrawing has no precondition of its own; setting it to false
                    // disables later Width and Height changes.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.ShowDrawing;
                    bool newValue = (bool)value.Value;
                    // Reflection-based write with the same EditorAttribute path rule as
                    // Selectable.
                    System.Reflection.PropertyInfo hpdProperty = hpdObject.GetType().GetProperty("ShowDrawing");
                    hpdProperty.SetValue(hpdObject, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyPath = hpdProperty.Name;
                    if (attributes == null || (attributes != null && attributes.Length == 0))
                    {
                        propertyPath = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the symbol-display should be drawn during documentation or not.
        /// </summary>
        public BooleanProperty ShowSymbol
        {
            // Same read and write pattern as ShowDrawing, backed by the core ShowSymbol flag; no
            // other property here depends on it.
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                BooleanProperty showSymbol;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    showSymbol = new BooleanProperty(hpdObject.ShowSymbol);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return showSymbol;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HOccCDCBase.OccCLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.ShowSymbol;
                    bool newValue = (bool)value.Value;
                    // The name string must match the core ShowSymbol property for reflection and
                    // the storage command.
                    System.Reflection.PropertyInfo hpdProperty = hpdObject.GetType().GetProperty("ShowSymbol");
                    hpdProperty.SetValue(hpdObject, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyPath = hpdProperty.Name;
                    if (attributes == null || (attributes != null && attributes.Length == 0))
                    {
                        propertyPath = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read only. Gets whether the user has customized the label - text change or label position manually.
        /// </summary>
        public BooleanProperty CustomizedText
        {
            // Read-only; there is no setter, so this flag cannot be changed through this API.
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                BooleanProperty customizedText;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    customizedText = new BooleanProperty(hpdObject.CustomizedText);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return customizedText;
            }
        }

        /// <summary>
        /// Read only. Gets the text for this label.
        /// </summary>
        public TextProperty LabelText
        {
            // Read-only; the text comes from the shared label helper.
            get { return LabelExtension.GetLabelText(this); }
        }

        /// <summary>
        /// Read only. Gets the label width (calculated value). This value is not retained upon save/open operations. It is calculated again after open im API.
        /// </summary>
        public LengthProperty LabelWidth
        {
            // Read-only; it reads the core Width_RO value, which is separate from the settable
            // Width property.
            get
            {
                HOccCDCBase.OccCLabel hpdObject = null;
                LengthProperty labelWidth;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    labelWidth = new LengthProperty(hpdObject.Width_RO);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return labelWidth;
            }
        }
        #endregion Properties

        #region Constructors and Destructor

        /// <summary>Internal constructor. Do not use.</summary>
        /// <param name="id">String. ID of the new occurrence.</param>
        internal OccCdLabel(string id)
            : base(id)
        {
        }

        #endregion Constructors and Destructor



        /// <summary>
        /// Hides the base access method with one that returns the concrete label type. The checks
        /// run in order: API state, lookup by ID, then registration.
        /// </summary>
        internal new HOccCDCBase.OccCLabel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Fails before any lookup when the API is not in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The "as" cast gives null when the ID belongs to an occurrence that is not a label,
            // so that case is also reported as not existing.
            HOccCDCBase.OccCLabel hpdObject = QUADATO.Harness.ProjectCore.SelfControler<HpdOcc.BaseOccurrence>.FindInstance(this._ID) as HOccCDCBase.OccCLabel;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            // An occurrence that is found but no longer registered in its parent organizer is
            // treated as deleted. Instances of OccBaseNailStatic are exempt from this check.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is HpdOcc.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID, so the next HpdAccessBegin looks up by the
        /// ID the core object now has; a null argument leaves _ID unchanged.
        /// </summary>
        internal new void HpdAccessEnd(HOccCDCBase.OccCLabel hpdObject)
        {
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
    }
}
