/*
 * Exposes a nailboard 2D annotation to API callers as typed property wrappers over a core
 * OccNAnnotation looked up by ID. Each accessor brackets its work between HpdAccessBegin, which
 * checks that the API is initialized and that the occurrence still exists and is registered, and
 * HpdAccessEnd, which copies the core object's ID back into _ID. Most setters keep the old value,
 * write the new one through reflection, then pass old value, new value and a caption to
 * InvokePropertyStorageCommand. Any exception along the way is rethrown after conversion by
 * ExceptionResolver.ResolveAllExceptions. Line pattern, symbol, text box, text position, font and
 * line spacing are delegated to helper methods.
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
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a 2D annotation.
    /// </summary>
    public abstract class BaseNbAnnotation : BaseNbDrawableOccurrence, I2DStyleableOccurrence, IBase2DAnnotation, IBase2DAnnotationInternal
    {
        /// <inheritdoc /> 
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Builds a new BindingList on every read, so two reads return two separate lists, each
            // filled from the core object's Properties at the moment of the call.
            get
            {
                // This empty list is replaced once the core object is read; if reading fails, the
                // exception is rethrown and the empty list is never returned.
                var props = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty with the same PropertyName
                    // and an API property wrapper created by ApiObjectFactory.CreateApiProperty.
                    props = new BindingList<UserDefinedProperty>(d.Properties.ToList().Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    props.RaiseListChangedEvents = true;
                    // Subscribing here routes edits made to the returned list (add, remove,
                    // change) to ChangeUserDefinedProperties; without it, edits would stay only in
                    // the list.
                    props.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    // Every failure, including the API state and lookup exceptions from
                    // HpdAccessBegin, leaves as the exception produced by
                    // ExceptionResolver.ResolveAllExceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return props;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property. For example, two entries named "Length" that
                    // both hold a LengthProperty throw, while "Length" as a LengthProperty plus
                    // "Length" as a TextProperty pass. Each entry is compared with every entry, so
                    // the cost grows with the square of the count.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before the core object is fetched, so a duplicate
                    // list is rejected without touching the occurrence.
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList props = new PropertyList();
                    // The whole core list is replaced by a new PropertyList built from the passed
                    // entries; an empty input clears all user-defined properties.
                    props.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    d.Properties = props;
                    // Unlike the single-value setters, this assignment does not go through
                    // InvokePropertyStorageCommand; it only raises PropGrid_Update for the parent
                    // organizer, naming the Properties member.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, d.ParentOrganizer, nameof(d.Properties));
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether an annotation can be selected.
        /// </summary>
        public BooleanProperty Selectable
        {
            // Returns a new BooleanProperty built from the bool read at this moment.
            get
            {
                BooleanProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    property = new BooleanProperty(d.Selectable);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    // A null argument fails here, before HpdAccessBegin, and is rethrown through
                    // the resolver like any other failure.
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before the reflective write below, because
                    // afterwards the core object only holds the new value, and both are needed by
                    // the storage command.
                    bool  oldValVBln = d.Selectable;
                    bool  newValVBln = (bool)value.Value;
                    // The reflected property name is also passed on as the property name argument
                    // of InvokePropertyStorageCommand, so the string must match the core member
                    // exactly.
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(d, newValVBln);
                    // The caption stays the property name only when the core property carries an
                    // EditorAttribute; otherwise an empty caption is passed to the storage
                    // command.
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    // Receives the core object, the property name, old and new values and the
                    // caption after the value has already been written.
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    // If any earlier step throws, this call is skipped and _ID keeps its previous
                    // value.
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the annotation line.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Line thickness is stored in the core object's Width_VH value holder.
                    property = new LengthProperty(d.Width_VH);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder  oldValVBln = d.Width_VH;
                    // The length is converted to the core ValueHolder form through GetValueHolder
                    // before the reflective write to Width_VH.
                    ValueHolder  newValVBln = value.GetValueHolder();
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(d, newValVBln);
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line pattern of the annotation.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            // Read and write are both delegated to GetLinePattern and SetLinePattern, without the
            // try/catch wrapping used by the other properties here.
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Gets or sets the line color of the annotation.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    property = new ColorProperty(d.Color);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor  oldValVBln = d.Color;
                    // Value is cast to System.Drawing.Color and wrapped in a FlexColor; if Value
                    // holds another type, the cast throws and the resolver converts that
                    // exception.
                    FlexColor  newValVBln = new FlexColor((System.Drawing.Color)value.Value);
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("Color");
                    propertyInfo.SetValue(d, newValVBln);
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the term AvoidDisplayConfiguration.
        /// If property AvoidDisplayConfiguration is true then property IsInvalidated of the ProjectDisplayConfiguration is not changed.
        /// If property AvoidDisplayConfiguration is false then property IsInvalidated of the ProjectDisplayConfiguration is changed to true.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name AvoidDisplayConfiguration maps to the core member
                    // AvoidApplyDisplayConfiguration.
                    property = new BooleanProperty(d.AvoidApplyDisplayConfiguration);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool  oldValVBln = d.AvoidApplyDisplayConfiguration;
                    bool  newValVBln = (bool)value.Value;
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propertyInfo.SetValue(d, newValVBln);
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation shape end. For more info, see <seealso cref="ApiEndSymbolType"/>.
        /// </summary>
        [Obsolete(message: "The property is obsolete form version 2.9 SP2. Use " + nameof(SymbolShape) + " instead.")]
        public ApiEndSymbolType EndSymbolType
        {
            // Uses the same GetSymbolShape and SetSymbolShape helpers as SymbolShape, so both
            // names read and write one value.
            get => this.GetSymbolShape();
            set => this.SetSymbolShape(value);
        }

        /// <summary>
        /// Gets or sets the annotation shape end. For more info, see <seealso cref="ApiEndSymbolType"/>.
        /// </summary>
        public ApiEndSymbolType SymbolShape
        {
            // Shares its storage with the obsolete EndSymbolType through the same helper methods.
            get => this.GetSymbolShape();
            set => this.SetSymbolShape(value);
        }
        
        /// <summary>
        /// Gets or sets the annotation shape end size. For more info, see <seealso cref="LengthProperty"/>.
        /// </summary>
        [Obsolete(message: "The property is obsolete form version 2.9 SP2. Use " + nameof(SymbolShapeSize) + " instead.")]
        public LengthProperty EndSymbolSize
        {
            // Uses the same size helpers as SymbolShapeSize, so both names read and write one
            // value.
            get => this.GetSymbolShapeSize();
            set => this.SetSymbolShapeSize(value);
        }

        /// <summary>
        /// Gets or sets the annotation shape end size. For more info, see <seealso cref="LengthProperty"/>.
        /// </summary>
        public LengthProperty SymbolShapeSize
        {
            get => this.GetSymbolShapeSize();
            set => this.SetSymbolShapeSize(value);
        }

        /// <summary>
        /// Gets or sets the annotation block. For more info, see <seealso cref="ApiBorderType"/>.
        /// </summary>
        [Obsolete(message: "The property is obsolete form version 2.9 SP2. Use " + nameof(TextBox) + " instead.")]
        public ApiBorderType BorderType
        {
            // Alias of TextBox; both go through GetTextBox and SetTextBox.
            get => this.GetTextBox();
            set => this.SetTextBox(value);
        }

        /// <summary>
        /// Gets or sets whether the border type is visible. This property has no affect if border type is set to <see cref="ApiBorderType.None">None</see>.
        /// </summary>
        [Obsolete(message: "The property is obsolete form version 2.9 SP2. Use " + nameof(TextBoxVisible) + " instead.")]
        public BooleanProperty BorderVisible
        {
            // Alias of TextBoxVisible through GetTextBoxVisible and SetTextBoxVisible.
            get => this.GetTextBoxVisible();
            set => this.SetTextBoxVisible(value);
        }

        /// <summary>
        /// Gets or sets the annotation block. For more info, see <seealso cref="ApiBorderType"/>.
        /// </summary>
        public ApiBorderType TextBox
        {
            get => this.GetTextBox();
            set => this.SetTextBox(value);
        }

        /// <summary>
        /// Gets or sets whether the border type is visible. This property has no affect if border type is set to <see cref="ApiBorderType.None">None</see>.
        /// </summary>
        public BooleanProperty TextBoxVisible
        {
            get => this.GetTextBoxVisible();
            set => this.SetTextBoxVisible(value);
        }

        /// <inheritdoc /> 
        public Transform2DProperty<LengthProperty> TextPosition
        {
            get => this.GetTextPosition();
            set 
            {
                // The null check runs outside any try/catch here, so its exception is not passed
                // through ExceptionResolver by this setter.
                Validations.ValidateNonNullArguments(() => value);
                this.SetTextPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the annotation text.
        /// </summary>
        public TextProperty Text
        {
            get
            {
                TextProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The annotation text is read from and written to the core member TextUI.
                    property = new TextProperty(d.TextUI);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    string  oldValVBln = d.TextUI;
                    // Value is cast to string; a non-string Value makes the cast throw, and the
                    // resolver converts that exception.
                    string  newValVBln = (string)value.Value;
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("TextUI");
                    propertyInfo.SetValue(d, newValVBln);
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the annotation font.
        /// </summary>
        public ApiFont Font => this.GetFont();

        /// <summary>
        /// Font is read-only on the public API; writing it is possible only through the
        /// IBase2DAnnotationInternal interface, which calls SetFont.
        /// </summary>
        ApiFont IBase2DAnnotationInternal.FontInternal
        {
            get => this.GetFont();
            set => this.SetFont(value);
        }

        /// <summary>
        /// Gets or sets the distance between lines for multi line paragraph.
        /// </summary>
        public DecimalProperty LineSpacing
        {
            get => this.GetLineSpacing();
            set
            {
                // Null is rejected before SetLineSpacing is reached.
                Validations.ValidateNonNullArguments(() => value);
                this.SetLineSpacing(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the text.
        /// </summary>
        public AngleProperty TextAngle
        {
            get
            {
                AngleProperty property;

                try
                {
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The text angle comes from the core TextRotation_VH value holder.
                    property = new AngleProperty(d.TextRotation_VH);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccNAnnotation d = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder  oldValVBln = d.TextRotation_VH;
                    ValueHolder  newValVBln = value.GetValueHolder();
                    // Writes the rotation reflectively to TextRotation_VH, the same member the
                    // getter reads.
                    System.Reflection.PropertyInfo propertyInfo = d.GetType().GetProperty("TextRotation_VH");
                    propertyInfo.SetValue(d, newValVBln);
                    System.ComponentModel.EditorAttribute[] attributes = (System.ComponentModel.EditorAttribute[])propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string caption = propertyInfo.Name;
                    if(attributes == null || attributes.Length == 0)
                    {
                       caption = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(d, propertyInfo.Name, oldValVBln, newValVBln, caption);
                    this.HpdAccessEnd(d);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only keeps the occurrence ID through the base constructor; every property looks up the
        /// core object by that ID on each access.
        /// </summary>
        internal BaseNbAnnotation(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves the core object for this wrapper and throws instead of returning null, so
        /// callers can use the result directly.
        /// </summary>
        internal OccNAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so a not-initialized API reports
            // HpdApiNotInitializedException even when the ID would also be invalid.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no instance has this ID and when the instance
            // found is not an OccNAnnotation; both cases end in the ObjectInvalidException below.
            OccNAnnotation hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNAnnotation;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = hpdObject;

            // An occurrence its parent organizer no longer registers counts as deleted, except
            // OccBaseNailStatic instances, which pass this check even when not registered.
            if (occ != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Must be called after a successful HpdAccessBegin; copying the core ID back keeps _ID
        /// equal to the current ID of the core object. A null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccNAnnotation hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
