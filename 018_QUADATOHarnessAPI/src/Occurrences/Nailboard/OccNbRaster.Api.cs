/*
 * Exposes one nailboard raster occurrence through the public API by reading and writing the core
 * OccNRaster object found by the stored ID. The accessors written out in this class follow the
 * same sequence: HpdAccessBegin checks the API state and resolves the live object, the value is
 * read or changed, and HpdAccessEnd copies the object's ID back into _ID. Setters for plain values
 * write through reflection and then pass the old value, new value, property name and a title to
 * InvokePropertyStorageCommand. Exceptions raised inside their try blocks go through
 * ExceptionResolver.ResolveAllExceptions before they leave. Name, line pattern, font, position,
 * size, description and label alignment forward to Get and Set helpers instead.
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
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Nailboard 2D single or repeating geometry, represented by a single data entity
    /// </summary>
    public class OccNbRaster : BaseNbDrawableOccurrence, IOccRaster
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        internal OccNbRaster(string id) : base(id)
        {
            // Do nothing
        }

        /// <summary>
        /// Gets or sets an occurrence's name
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // Null is rejected here, outside any try block, so this validation exception
                // reaches the caller without going through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                // SetName carries out the write; the override only adds the null check in front of
                // it.
                this.SetName(value);
            }
        }

        /// <summary>
        /// Gets or sets an occurrence's line pattern
        /// </summary>
        public ApiLinePattern LinePattern
        {
            // Both accessors forward to the line-pattern helpers with no null check of their own,
            // unlike Name, Position and Size.
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Gets or sets an occurrence's font
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // GetFont builds the font object that is handed to the caller.
                ApiFont apiFont = this.GetFont();
                // Editing the returned font raises PropertyChanged, and this handler writes the
                // whole font back through the internal setter, so changes to the object take
                // effect without reassigning Font; each read attaches a handler to the newly
                // returned object.
                apiFont.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                return apiFont;
            }
            // Only internal code can assign a font directly; outside callers change it by editing
            // the object the getter returns.
            internal set => this.SetFont(value);
        }

        /// <summary>
        /// Gets or sets an occurrence's position
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                // Null is rejected before SetPosition, outside a try block, so this exception is
                // not remapped by ExceptionResolver.
                Validations.ValidateNonNullArgument(() => new[] { value });

                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Access to user defined properties of the occurrence
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list never reaches the caller, because it is either replaced below or
                // an exception is thrown instead.
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    // Each user-defined property stored on the occurrence becomes a
                    // UserDefinedProperty with its stored name and an API property created by
                    // ApiObjectFactory, in the stored order.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    properties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(
                            p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList());
                    // With list-change events enabled and ChangeUserDefinedProperties subscribed,
                    // adding, removing or replacing items in the returned list raises ListChanged
                    // and reaches that handler; every read builds a new list.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    // Skipped when an exception is thrown above, so _ID is refreshed only after a
                    // successful read.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Any failure in the block is converted by ExceptionResolver, and the resolved
                    // exception is thrown in place of the original.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return properties;
            }
            set
            {
                // A duplicate is two entries with the same Name whose Property has the same
                // runtime type: two entries named Length holding LengthProperty give a count of 2
                // and throw, while Length as LengthProperty and Length as TextProperty are
                // allowed. A null value fails in ToList inside this try and is therefore remapped
                // by ExceptionResolver.
                try
                {
                    //is there at least 2 values with the same name?
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");                        

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The occurrence's list is replaced as a whole, not merged: any stored
                    // property missing from value is dropped, and an empty value clears them all.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = propertyList;
                    // After the replacement, the PropGrid_Update event is raised with the
                    // occurrence's parent organizer and the name Properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer,
                        "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // The duplicate-property exception thrown above also passes through
                    // ExceptionResolver here.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }


            }
        }

        /// <summary>
        /// Gets or sets occurrence's selectability
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The result holds a copy of the flag, so changing it does not alter the
                    // occurrence until it is assigned back through the setter.
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    // Validation runs inside the try here, so a null value is also remapped by
                    // ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous value is captured before the write so it can be passed to
                    // InvokePropertyStorageCommand together with the new one.
                    var oldValue = hpdObject.Selectable;
                    // value.Value is unboxed to bool, so the wrapper must hold a bool for the cast
                    // to succeed.
                    var newValue = (bool)value.Value;
                    // The core property is found by reflection through nameof, so renaming it on
                    // the core type keeps this lookup valid; the same PropertyInfo supplies the
                    // name passed on below.
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.Selectable));
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The title passed on is the property name only when the property carries an
                    // EditorAttribute, searched with inheritance; otherwise it is an empty string.
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    // The storage command is invoked after the value has already been set on the
                    // object, receiving both the old and the new value.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness (width) of the nailboard
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is wrapped in a new LengthProperty on each read.
                    result = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;

            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Width_VH;
                    // GetValueHolder supplies the stored form of the length; the reflection write,
                    // title and storage-command sequence then matches Selectable.
                    var newValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.Width_VH));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets color of the nailboard
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Color;
                    // The API color is unboxed to System.Drawing.Color and wrapped in a new
                    // FlexColor for the core Color property; a Value of any other type makes the
                    // cast throw, which ExceptionResolver then remaps.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.Color));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets size of the raster
        /// </summary>
        public Transform2DProperty<LengthProperty> Size
        {
            get => this.GetSize();
            set
            {
                // Null is rejected before SetSize, outside a try block, so the exception is not
                // remapped.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetSize(value);
            }
        }

        /// <summary>
        /// Gets or sets number of repeated fields horizontally
        /// </summary>
        public UnsignedIntegerProperty NumberOfHorizontalFields
        {
            get
            {
                UnsignedIntegerProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Maps to the core CountX_UI; NumberOfVerticalFields below uses CountY_UI the
                    // same way.
                    result = new UnsignedIntegerProperty(hpdObject.CountX_UI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.CountX_UI;
                    // The API value is cast to int before it is written and recorded as the new
                    // value.
                    var newValue = (int)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.CountX_UI));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets number of repeated fields vertically
        /// </summary>
        public UnsignedIntegerProperty NumberOfVerticalFields
        {
            get
            {
                UnsignedIntegerProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads CountY_UI with the same begin, wrap and end sequence as the horizontal
                    // count.
                    result = new UnsignedIntegerProperty(hpdObject.CountY_UI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.CountY_UI;
                    // Cast to int as in the horizontal setter, before the write and the storage
                    // command.
                    var newValue = (int)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.CountY_UI));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to draw the border of the raster
        /// </summary>
        public BooleanProperty ShowBorder
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowBorder maps to ShowBorder_UI and ShowLabel below to ShowLabel_UI, and
                    // both setters use the shared reflection write and storage-command sequence.
                    result = new BooleanProperty(hpdObject.ShowBorder_UI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.ShowBorder_UI;
                    var newValue = (bool)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.ShowBorder_UI));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to draw the label of the raster
        /// </summary>
        public BooleanProperty ShowLabel
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.ShowLabel_UI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.ShowLabel_UI;
                    var newValue = (bool)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.ShowLabel_UI));
                    propertyInfo.SetValue(hpdObject, newValue);
                    var editorAttr = propertyInfo
                        .GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyTitle = propertyInfo.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                        propertyTitle = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyTitle);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Description of the raster
        /// </summary>
        public ApiRasterLabelType Description
        {
            // Description and both label alignments forward to helpers, with no validation or
            // exception mapping in this class.
            get => this.GetDescription();
            set => this.SetDescription(value);
        }

        /// <summary>
        /// Gets or sets the horizontal location of the raster's label
        /// </summary>
        public ApiTextHorizontalAlign LabelHorizontalLocation
        {
            get => this.GetLabelHorizontalLocation();
            set => this.SetLabelHorizontalLocation(value);
        }

        /// <summary>
        /// Gets or sets the vertical location of the raster's label
        /// </summary>
        public ApiTextVerticalAlign LabelVerticalLocation
        {
            get => this.GetLabelVerticalLocation();
            set => this.SetLabelVerticalLocation(value);
        }

        /// <summary>
        /// Resolves the live core object for this wrapper and must run before each access; callers
        /// pair it with HpdAccessEnd after the access succeeds.
        /// </summary>
        internal OccNRaster HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is tested first, then existence, then registration, so the first
            // failing condition decides which exception the caller sees.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup goes by _ID among core BaseOccurrence instances; the as cast gives null
            // both when no instance exists and when the instance is not an OccNRaster, and both
            // cases throw ObjectInvalidException.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNRaster;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted, except for OccBaseNailStatic instances, which pass without
            // registration.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject)
                                  && !(hpdObject is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        internal void HpdAccessEnd(OccNRaster hpdObject)
        {
            // Copies the core object's current ID back into _ID for later lookups; a null object
            // leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
