/*
 * Exposes one text occurrence of a cable drawing to API callers. It stores only an ID and looks up
 * the underlying OccNText object again on every property access. Properties that touch the object
 * directly follow one pattern. HpdAccessBegin validates and returns the object, the value is read
 * or written, and HpdAccessEnd copies the object's ID back into the stored ID. Writes go through
 * reflection, and the old and new values are handed to InvokePropertyStorageCommand. Location,
 * position, alignment, line spacing and font are handled by Get/Set helper methods after a null
 * check. Exceptions in the directly accessing properties pass through
 * ExceptionResolver.ResolveAllExceptions before they are rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Common;
    using Common.Enums;
    using Exceptions;
    using Interfaces;
    using Internal;
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Nailboard;
    using Core.Props.Collections;
    using ApiProperties;
    using QUADATO.Harness.API.Settings.Common;
    using QUADATO.Harness.API.Internal;

    /// <summary>
    /// OccCdText represents the occurrence of a text in CD.
    /// </summary>
    public class OccCdText : BaseCdGeometricObject, IOccText
    {
        /// <summary>
        /// HorizontalLocation of the target text in the active/passive page.
        /// </summary>
        public ApiTextHorizontalLocation HorizontalLocation
        {
            get => this.GetHorizontalLocation();
            set
            {
                // A null value is rejected here, so SetHorizontalLocation never receives null.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetHorizontalLocation(value);
            }
        }

        /// <summary>
        /// VerticalLocation of the target text in the active/passive page
        /// </summary>
        public ApiTextVerticalLocation VerticalLocation
        {
            get => this.GetVerticalLocation();
            set
            {
                // A null value is rejected here, so SetVerticalLocation never receives null.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetVerticalLocation(value);
            }
        }

        /// <summary>
        /// UserDefinedProperties of this single text.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is replaced inside the try block, so the result is empty only
                // when the object has no properties.
                var udp = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = this.HpdAccessBegin();
                    // Each stored property becomes a UserDefinedProperty keyed by its
                    // PropertyName, with its value converted by ApiObjectFactory. Every getter
                    // call builds a new list, so changing the returned list does not touch the
                    // object directly.
                    udp = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

                    udp.RaiseListChangedEvents = true;
                    // Edits to the returned list raise ListChanged, which is handled by
                    // ChangeUserDefinedProperties. Each getter call subscribes the handler to a
                    // different list instance.
                    udp.ListChanged += ChangeUserDefinedProperties;
                    // This line runs only when nothing above threw, so a failed read leaves the
                    // stored ID unchanged.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return udp;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate only when another entry has the same Name and
                    // the same runtime type of Property. For example, two "Length" entries that
                    // are both DecimalProperty give a count of 2 and throw. "Length" as a
                    // DecimalProperty plus "Length" as a TextProperty each count 1 and pass.
                    if (value.ToList().Exists(p =>
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // This throw sits inside the try block, so it also goes through
                        // ResolveAllExceptions.
                        throw new DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    var hpdObject = this.HpdAccessBegin();
                    // The object's property list is replaced as a whole rather than merged, so any
                    // property missing from value is removed.
                    var hpDProps = new PropertyList();
                    hpDProps.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = hpDProps;
                    // Publishes PropGrid_Update with the parent organizer and the "Properties"
                    // name so listeners can refresh. This happens while the object is still open,
                    // before HpdAccessEnd.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Is given text selectable/visible in CD?
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    // Before any read, HpdAccessBegin throws if the API is not initialized or if
                    // the occurrence is missing or deleted.
                    var hpdObject = this.HpdAccessBegin();
                    retVal = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin();
                    // The old value is captured before the reflective write so that the storage
                    // command receives both values.
                    var oldValue = hpdObject.Selectable;
                    // This is an unboxing cast, so a Value that is not a boxed bool throws
                    // InvalidCastException, which the catch block then resolves.
                    var newValue = (bool)value.Value;
                    // The property is located by its name string on the runtime type. If that name
                    // does not match a property, GetProperty returns null and the next line
                    // throws.
                    var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    // The description is the property name when the property carries an
                    // EditorAttribute (inherited ones included), and an empty string otherwise.
                    var description = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }

                    // The same object, name, old value, new value and description pattern is
                    // repeated in every reflective setter of this class.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue,
                        description);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Color of the text.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    var hpdObject = this.HpdAccessBegin();
                    retVal = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin();
                    var oldValue = hpdObject.Color;
                    // Value must be a System.Drawing.Color, which is wrapped in a FlexColor before
                    // being stored.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    var propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    // The EditorAttribute check decides whether the storage command gets "Color"
                    // or an empty description.
                    var description = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue,
                        description);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Position of the text in the active/passive page.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Scale of the text
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty retVal;
                try
                {
                    var hpdObject = this.HpdAccessBegin();
                    // Scale is read from Scale_VH, and the stored value is wrapped in a
                    // DecimalProperty.
                    retVal = new DecimalProperty(hpdObject.Scale_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin();
                    var oldValue = hpdObject.Scale_VH;
                    // The value holder from the DecimalProperty is stored as it is into Scale_VH,
                    // with no conversion.
                    var newValue = value.GetValueHolder();
                    // The reflection name here is "Scale_VH", not "Scale". It must stay in step
                    // with the property read above.
                    var propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    var description = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue,
                        description);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Actual text (string of characters)
        /// </summary>
        public TextProperty Text
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdObject = this.HpdAccessBegin();
                    // The text is read from TextUI.
                    retVal = new TextProperty(hpdObject.TextUI);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin();
                    var oldValue = hpdObject.TextUI;
                    // A null Value passes this reference cast and is written to TextUI as null.
                    var newValue = (string)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty("TextUI");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    var description = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue,
                        description);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Alignment of the text
        /// </summary>
        public ApiTextAlignment Alignment
        {
            get => this.GetAlignment();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAlignment(value);
            }
        }

        /// <summary>
        /// LineSpacing of the text lines
        /// </summary>
        public DecimalProperty LineSpacing
        {
            get => this.GetLineSpacing();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetLineSpacing(value);
            }
        }

        /// <summary>
        /// Font of the text
        /// </summary>
        public ApiFont Font
        {
            get => this.GetFont();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFont(value);
            }
        }

        /// <summary>
        /// Angle of rotation of the text
        /// </summary>
        public AngleProperty TextAngle
        {
            get
            {
                AngleProperty retVal;
                try
                {
                    var hpdObject = this.HpdAccessBegin();
                    // The rotation comes from TextRotation_VH, wrapped as an AngleProperty.
                    retVal = new AngleProperty(hpdObject.TextRotation_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin();
                    var oldValue = hpdObject.TextRotation_VH;
                    // As with Scale, the AngleProperty's value holder is written directly into
                    // TextRotation_VH.
                    var newValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty("TextRotation_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    var description = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue,
                        description);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is passed to the base. The actual occurrence is resolved later, on each
        /// access, through HpdAccessBegin.
        /// </summary>
        internal OccCdText(string id) : base(id)
        {
        }

        /// <summary>
        /// This hides the base method with new and returns the concrete OccNText. It runs three
        /// checks in order: the API must be initialized, the ID must resolve to an OccNText, and
        /// the occurrence must still be registered with its parent organizer. The dataRequest
        /// parameter is not read in this body.
        /// </summary>
        internal new OccNText HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because the lookup uses "as", an ID that belongs to an occurrence of a different
            // type also gives null and the ObjectInvalidException below.
            var obj = SelfControler<BaseOccurrence>.FindInstance(_ID) as OccNText;
            if (obj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var occurrence = (BaseOccurrence)obj;
            // An occurrence that can still be found by ID but is no longer registered with its
            // organizer counts as deleted. OccBaseNailStatic occurrences are exempt from this
            // check.
            if (obj != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) &&
                !(occurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return obj;
        }

        internal new void HpdAccessEnd(OccNText hpdObject)
        {
            if (hpdObject != null)
            {
                // The stored ID is refreshed from the object so that the next HpdAccessBegin looks
                // up the object's current ID. A null argument leaves the ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
