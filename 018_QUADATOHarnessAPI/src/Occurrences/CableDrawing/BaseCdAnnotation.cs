/*
 * Exposes a cable-drawing annotation occurrence through API property objects, each reading or
 * writing a core annotation object found by ID. Most accessors follow one path: HpdAccessBegin
 * checks that the API is initialized, finds the object by _ID and confirms it is still registered;
 * the value is then read or converted, and HpdAccessEnd copies the object's ID back into _ID.
 * Setters write the core property by reflection and then hand the old and new values to
 * InvokePropertyStorageCommand. Caught exceptions are passed through
 * ExceptionResolver.ResolveAllExceptions before being rethrown. Other properties call helper
 * methods on this, and the obsolete names forward to the same helpers as their replacements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;

using HEventV2 = QUADATO.Harness.Core.Events.NamedEvents;

using HpdBaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;
using HpdOccNAnnotation = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNAnnotation;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Abstract base for cable-drawing annotations; the only constructor is internal, so subclasses
    /// can exist only inside this assembly.
    /// </summary>
    public abstract class BaseCdAnnotation : BaseCdDrawableOccurrence, IBase2DAnnotation, IBase2DAnnotationInternal
    {
        /// <summary>
        /// Obsolete : Kept for backward compatibility, use SymbolShape instead. This property defines the symbol shape of the annotation by
        /// the property value form ApiEnums.ApiEndSymbolType enum.
        /// </summary>
        [Obsolete("The property is obsolete form version 2.9 SP2. Use SymbolShape instead.")]
        public ApiEndSymbolType EndSymbolType
        {
            get 
            { 
                // Uses the same getter helper as SymbolShape, so both names read and write one
                // underlying value.
                return this.GetSymbolShape();
            }

            set 
            {
                this.SetSymbolShape(value); 
            }
        }

        /// <summary>
        /// This property defines the symbol shape of the annotation by
        /// the property value form ApiEnums.ApiEndSymbolType enum.
        /// </summary>
        public ApiEndSymbolType SymbolShape
        {
            get
            {
                return this.GetSymbolShape();
            }

            set
            {
                this.SetSymbolShape(value);
            }
        }

        /// <summary>
        /// Obsolete : Kept for backward compatibility, use SymbolShapeSize instead. This property defines the symbol shape size of the annotation by
        /// the property value form ApiProperties.LengthProperty class.
        /// </summary>
        [Obsolete("The property is obsolete form version 2.9 SP2. Use SymbolShapeSize instead.")]
        public LengthProperty EndSymbolSize
        {
            get
            {
                // Shares GetSymbolShapeSize/SetSymbolShapeSize with SymbolShapeSize, so setting
                // either name changes both.
                return this.GetSymbolShapeSize();
            }

            set
            {
                this.SetSymbolShapeSize(value);
            }
        }

        /// <summary>
        /// This property defines the symbol shape size of the annotation by
        /// the property value form ApiProperties.LengthProperty class.
        /// </summary>
        public LengthProperty SymbolShapeSize
        {
            get
            {
                return this.GetSymbolShapeSize();
            }

            set
            {
                this.SetSymbolShapeSize(value);
            }
        }

        /// <summary>
        /// Obsolete below property, use TextBox instead, kept for backward compatibility
        /// Gets or sets the border type of 2D annotation
        /// </summary>
        [Obsolete("The property is obsolete form version 2.9 SP2. Use TextBox instead.")]
        public ApiBorderType BorderType
        {
            get
            {
                // Forwards to the same helpers as TextBox; BorderType and TextBox always report
                // the same value.
                return this.GetTextBox();
            }

            set
            {
                this.SetTextBox(value);
            }
        }

        /// <summary>
        /// Obsolete below property, use TextBoxVisible instead, kept for backward compatibility
        /// Gets or Sets 2D Annotation's Border Visibility
        /// </summary>
        [Obsolete(" is obsolete form version 2.9 SP2. Use TextBoxVisible instead.")]
        public BooleanProperty BorderVisible
        {
            get
            {
                // Forwards to the TextBoxVisible helpers, so both names share one stored
                // visibility.
                return this.GetTextBoxVisible();
            }

            set
            {
                this.SetTextBoxVisible(value);
            }
        }

        /// <summary>
        /// Gets or sets the border type of 2D annotation
        /// </summary>
        public ApiBorderType TextBox
        {
            get
            {
                return this.GetTextBox();
            }

            set
            {
                this.SetTextBox(value);
            }
        }
        /// <summary>
        /// Gets or Sets 2D Annotation's Border Visibility
        /// </summary>
        public BooleanProperty TextBoxVisible
        {
            get
            {
                return this.GetTextBoxVisible();
            }

            set
            {
                this.SetTextBoxVisible(value);
            }
        }
        /// <summary>
        /// Gets or Sets the font.
        /// </summary>
        ApiFont IBase2DAnnotationInternal.FontInternal
        {
            // This explicit interface member is reachable only through IBase2DAnnotationInternal,
            // and it is the one place here that can set the font, because the public Font property
            // has only a getter.
            get
            {
                return this.GetFont();
            }
            set
            {
                this.SetFont(value);
            }
        }


        /// <inheritdoc />
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list is created before the try block so the variable is definitely
                // assigned; once the try completes it is always replaced by the filled list.
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each call builds a new list, wrapping every core property in a
                    // UserDefinedProperty with an API property object, so callers get a snapshot
                    // rather than the core collection itself.
                    properties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    properties.RaiseListChangedEvents = true;
                    // Edits made to the returned list are reported to ChangeUserDefinedProperties
                    // through ListChanged, without going through this property's setter.
                    properties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return properties;
            }

            set
            {
                try
                {
                    //Check each value for duplicates
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // A repeated name counts only when the property types also match. Two
                        // entries named "A" that both hold BooleanProperty give a count of 2 and
                        // reach this throw, while "A" as BooleanProperty plus "A" as TextProperty
                        // passes.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Create a PropertyList to refresh the new values
                    Core.Props.Collections.PropertyList properties = new Core.Props.Collections.PropertyList();
                    // The list built here replaces the whole existing property set, so any
                    // user-defined property not present in value is dropped.
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    HpdBaseOccurrence hpdOccurrence = hpdObject;
                    hpdOccurrence.Properties = properties;

                    //Invoke the property change event
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(HEventV2.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps the core bool in a new BooleanProperty; changing the returned object
                    // does not write back to the occurrence.
                    value = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    // A null argument is rejected before any object lookup, so a null set never
                    // reaches the core object.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be captured before the reflection write below, because
                    // InvokePropertyStorageCommand needs both the previous and the new value.
                    var oldValue = hpdObject.Selectable;
                    // Unboxes value.Value, so a Value that is not a boxed bool throws here, before
                    // the occurrence is touched.
                    var newValue = (bool)value.Value;

                    // The property is looked up on the runtime type of the core object, so a
                    // subclass's own Selectable declaration is the one written.
                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("Selectable");

                    // The new value is already stored on the object before the storage command is
                    // invoked.
                    occPropInfo.SetValue(hpdObject, newValue);
                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string cmdName = occPropInfo.Name;
                    // The command name is the property name only when it carries an
                    // EditorAttribute, with inherited attributes included. For example, a
                    // Selectable without that attribute gives "" and one with it gives
                    // "Selectable".
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Width_VH is the core value behind LineThickness, so thickness is read from
                    // the width value holder.
                    value = new LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Width_VH;
                    // GetValueHolder converts the API length into the core value holder type that
                    // Width_VH stores.
                    var newValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("Width_VH");

                    occPropInfo.SetValue(hpdObject, newValue);
                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string cmdName = occPropInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public ApiLinePattern LinePattern
        {
            get
            {
                // Delegates to OccNbPropertyExtension with this instance, so lookup and validation
                // for the pattern happen in that helper rather than through this class's
                // HpdAccessBegin.
                return OccNbPropertyExtension.GetLinePattern(this);
            }

            set
            {
                OccNbPropertyExtension.SetLinePattern(this, value);
            }
        }

        /// <inheritdoc />
        public ColorProperty Color
        {
            get
            {
                ColorProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core FlexColor is wrapped in a new ColorProperty on each read.
                    value = new ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Color;
                    // value.Value must be a System.Drawing.Color, because the cast throws on
                    // anything else; the result is converted to the core FlexColor type.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("Color");

                    occPropInfo.SetValue(hpdObject, newValue);
                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string cmdName = occPropInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps onto the core
                    // AvoidApplyDisplayConfiguration flag.
                    value = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    // Reflection targets the core property name AvoidApplyDisplayConfiguration, so
                    // this name, not the API property name, reaches the storage command.
                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");

                    occPropInfo.SetValue(hpdObject, newValue);
                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string cmdName = occPropInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public Transform2DProperty<LengthProperty> TextPosition
        {
            get
            {
                // Call the TextPosition Extension method.
                return this.GetTextPosition();
            }

            set
            {
                // Unlike the other setters, this one has no try/catch, so the null check and any
                // exception from SetTextPosition propagate without going through
                // ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Call the TextPosition Extension method.
                this.SetTextPosition(value);
            }
        }

        /// <inheritdoc />
        public TextProperty Text
        {
            get
            {
                TextProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Text is read from the core TextUI member.
                    value = new TextProperty(hpdObject.TextUI);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.TextUI;
                    // A reference cast, so a null Value passes through as a null string, while a
                    // non-string Value throws.
                    var newValue = (string)value.Value;

                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("TextUI");

                    occPropInfo.SetValue(hpdObject, newValue);

                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string cmdName = occPropInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public ApiFont Font
        {
            // Read-only here; setting the font goes through the explicit
            // IBase2DAnnotationInternal.FontInternal member instead.
            get
            {
                // Call the Font Extension method.
                return this.GetFont();
            }
        }

        /// <inheritdoc />
        public DecimalProperty LineSpacing
        {
            get
            {
                return this.GetLineSpacing();
            }

            set
            {
                // The null check runs outside any try block, so its exception is not passed
                // through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetLineSpacing(value);
            }
        }

        /// <inheritdoc />
        public AngleProperty TextAngle
        {
            get
            {
                AngleProperty value;
                try
                {
                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The angle comes from the core TextRotation_VH value holder.
                    value = new AngleProperty(hpdObject.TextRotation_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HpdOccNAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.TextRotation_VH;
                    // GetValueHolder converts the API angle into the holder type that
                    // TextRotation_VH expects.
                    var newValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo occPropInfo = hpdObject.GetType().GetProperty("TextRotation_VH");

                    occPropInfo.SetValue(hpdObject, newValue);

                    var attributes = occPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string cmdName = occPropInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        cmdName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, occPropInfo.Name, oldValue, newValue, cmdName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only stores the ID through the base constructor; the core object is looked up again by
        /// that ID on every access.
        /// </summary>
        internal BaseCdAnnotation(string id) : base(id)
        {
        }

        /// <summary>
        /// Every direct core access in this class goes through this method: it checks API state,
        /// then existence, then registration, in that order, and it either throws or returns a
        /// non-null object.
        /// </summary>
        internal HpdOccNAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup is attempted before HpdApi reports
            // Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast means an ID that resolves to a non-annotation occurrence gives null and
            // is reported as missing, just like an unknown ID.
            HpdOccNAnnotation hpdObject = HpdSelfControler.FindInstance(this._ID) as HpdOccNAnnotation;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            HpdBaseOccurrence hpdObjectOccData = hpdObject;
            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted. OccBaseNailStatic instances skip this check.
            if (hpdObject != null && !hpdObjectOccData.ParentOrganizer.IsOccRegistered(hpdObjectOccData) && !(hpdObjectOccData is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the core object so later lookups use the ID it currently reports. It
        /// is not reached when an accessor throws between Begin and End, and a null object is
        /// ignored.
        /// </summary>
        internal void HpdAccessEnd(HpdOccNAnnotation hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
