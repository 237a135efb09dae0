/*
 * Exposes one raster occurrence of a cable drawing as API properties, keeping only its ID and
 * finding the live OccNRaster again on every access. Most accessors call HpdAccessBegin, which
 * checks that the API is initialized, looks the object up by ID and rejects deleted ones. They
 * then read or write the OccNRaster and end with HpdAccessEnd, which copies the object's ID back
 * into _ID. Setters pass the old and new values to InvokePropertyStorageCommand after the value is
 * written. Any exception is converted by ExceptionResolver.ResolveAllExceptions and rethrown, and
 * Name, LinePattern, Font, Position, Size, Description and the label locations go through
 * base-class helpers instead.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Public interface for Raster
    /// </summary>
    public class OccCdRaster : BaseCdDrawableOccurrence, IOccRaster
    {
        /// <summary>
        /// Gets or sets the name of the raster.
        /// </summary>
        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // A null name is rejected here, before SetName is reached.
                Validations.ValidateNonNullArgument(() => new TextProperty[] { value });
                this.SetName(value);
            }
        }

        /// <summary>
        /// Gets or sets the layer where raster should be present.
        /// </summary>
        public override LayerInfo Layer
        {
            get
            {
                // Stays null when the layer manager holds no layer whose ID matches the raster's
                // LayerId, so callers must expect a null LayerInfo.
                LayerInfo layer = null;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The layer manager is reached through the raster's current Layer_UI storage,
                    // and the raster's LayerId is matched against each layer's ID; FirstOrDefault
                    // gives null when none matches.
                    Layer hpdLayer = hpdRaster.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == hpdRaster.LayerId);
                    layer = (hpdLayer == null) ? null : new LayerInfo(hpdLayer);
                    // If any earlier step throws, this call is skipped and control goes straight
                    // to the catch block.
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    // Every exception, whatever its type, is passed through ResolveAllExceptions
                    // and the result is rethrown.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return layer;
            }
            set
            {
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldLayer = hpdRaster.Layer_UI;
                    // The replacement storage carries only the target layer ID; a null value fails
                    // at value.Id, and the catch block resolves and rethrows that error.
                    var newLayer = new LayerDataStorage(null)
                    {
                        LayerId = value.Id
                    };
                    hpdRaster.Layer_UI = newLayer;
                    // Unlike the reflection-based setters below, the attribute argument here is
                    // always null, and the whole storage objects are passed as old and new values.
                    this.InvokePropertyStorageCommand(hpdRaster, nameof(OccNRaster.Layer_UI), oldLayer, newLayer, null);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line pattern of the raster.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                // Reading and writing the pattern are left entirely to the base-class helpers.
                return this.GetLinePattern();
            }
            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                ApiFont apiProperty = this.GetFont();
                // The returned font gets a handler, so a change to any of its properties writes
                // the whole font back through the internal setter; callers edit the font by
                // changing the object they read.
                apiProperty.PropertyChanged += delegate (object sender, System.ComponentModel.PropertyChangedEventArgs e)
                {
                    this.Font = sender as ApiFont;
                };
                return apiProperty;
            }
            internal set
            {
                this.SetFont(value);
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // A null position is rejected before SetPosition runs.
                Validations.ValidateNonNullArgument(() => new Transform2DProperty<LengthProperty>[] { value });
                this.SetPosition(value);
            }
        }


        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a starting value; it is replaced inside the try block on
                // success.
                var udpCollection = new System.ComponentModel.BindingList<UserDefinedProperty>();
                try
                {
                    OccNRaster occLine = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty named by its
                    // PropertyName, with its value wrapped by ApiObjectFactory.CreateApiProperty.
                    udpCollection = new System.ComponentModel.BindingList<UserDefinedProperty>(occLine.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    udpCollection.RaiseListChangedEvents = true;
                    // Changes made to the returned list are routed to ChangeUserDefinedProperties,
                    // so editing the list acts on the raster rather than on a detached copy.
                    udpCollection.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.ChangeUserDefinedProperties);
                    this.HpdAccessEnd(occLine);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return udpCollection;
            }
            set
            {
                try
                {
                    // An entry is a duplicate when another entry has the same Name and the same
                    // runtime Property type, e.g. two "Length" entries both holding LengthProperty
                    // throw, while "Length" as LengthProperty plus "Length" as TextProperty pass.
                    // Every pair is checked before HpdAccessBegin, so a rejected list leaves the
                    // raster unchanged.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNRaster occLine = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    // The stored list is replaced as a whole by the converted entries, so
                    // properties left out of value are dropped.
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    occLine.Properties = propList;

                    // Instead of a property-storage command, this setter raises PropGrid_Update
                    // with the parent organizer and the "Properties" key.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occLine?.ParentOrganizer, "Properties" });
                    this.HpdAccessEnd(occLine);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean value to make the raster selectable or not.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The raster's flag is copied into a new BooleanProperty, so later changes to
                    // the returned object do not write back.
                    apiProperty = new BooleanProperty(hpdRaster.Selectable);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    // A null value is rejected before the raster is looked up.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldProperty = hpdRaster.Selectable;
                    // The cast requires value.Value to be a bool; any other type throws
                    // InvalidCastException, which the catch block resolves.
                    bool newProperty = (bool)value.Value;
                    // The property is set through reflection, so the same PropertyInfo also
                    // supplies the name and the attribute lookup for the storage command.
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.Selectable));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    // If the property, searching inherited attributes too, declares an
                    // EditorAttribute, its name is passed to the storage command; otherwise an
                    // empty string is passed.
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    // The value is already written at this point, so the command receives the
                    // previous value captured before SetValue.
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is wrapped as a new LengthProperty, so the API exposes the raster's
                    // width as its line thickness.
                    apiProperty = new LengthProperty(hpdRaster.Width_VH);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldProperty = hpdRaster.Width_VH;
                    // The length's value holder is stored directly, and the previous holder is
                    // kept as the old value for the command.
                    ValueHolder newProperty = value.GetValueHolder();
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.Width_VH));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the raster.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new ColorProperty(hpdRaster.Color);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProperty = hpdRaster.Color;
                    // The API color must hold a System.Drawing.Color; it is converted to the
                    // FlexColor the raster stores.
                    var newProperty = new FlexColor((System.Drawing.Color)value.Value);
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.Color));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public Transform2DProperty<LengthProperty> Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // A null size is rejected before SetSize runs.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSize(value);
            }
        }

        /// <summary>
        /// Gets or sets the number of horizontal fields.
        /// </summary>
        public UnsignedIntegerProperty NumberOfHorizontalFields
        {
            get
            {
                UnsignedIntegerProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CountX_UI, the raster's horizontal field count, is wrapped as a new
                    // UnsignedIntegerProperty.
                    apiProperty = new UnsignedIntegerProperty(hpdRaster.CountX_UI);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProperty = hpdRaster.CountX_UI;
                    // value.Value is unboxed as int before being written to CountX_UI through
                    // reflection; a boxed value of another type throws InvalidCastException, which
                    // the catch block resolves.
                    var newProperty = (int)value.Value;
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.CountX_UI));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of vertical fields.
        /// </summary>
        public UnsignedIntegerProperty NumberOfVerticalFields
        {
            get
            {
                UnsignedIntegerProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CountY_UI holds the vertical field count, mirroring CountX_UI in the
                    // horizontal property.
                    apiProperty = new UnsignedIntegerProperty(hpdRaster.CountY_UI);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProperty = hpdRaster.CountY_UI;
                    // Unboxed as int the same way as the horizontal count, with the same resolved
                    // exception for other types.
                    var newProperty = (int)value.Value;
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.CountY_UI));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean value to show/hide border.
        /// </summary>
        public BooleanProperty ShowBorder
        {
            get
            {
                BooleanProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new BooleanProperty(hpdRaster.ShowBorder_UI);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProperty = hpdRaster.ShowBorder_UI;
                    // value.Value must hold a bool, written to ShowBorder_UI through the same
                    // reflection and command path as Selectable.
                    var newProperty = (bool)value.Value;
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.ShowBorder_UI));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean value to show/hide label.
        /// </summary>
        public BooleanProperty ShowLabel
        {
            get
            {
                BooleanProperty apiProperty;
                try
                {
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new BooleanProperty(hpdRaster.ShowLabel_UI);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperty;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNRaster hpdRaster = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProperty = hpdRaster.ShowLabel_UI;
                    // value.Value must hold a bool, written to ShowLabel_UI the same way as the
                    // border flag.
                    var newProperty = (bool)value.Value;
                    var property = hpdRaster.GetType().GetProperty(nameof(OccNRaster.ShowLabel_UI));
                    property.SetValue(hpdRaster, newProperty);
                    string valueAttribute = property.Name;
                    var customAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        valueAttribute = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdRaster, property.Name, oldProperty, newProperty, valueAttribute);
                    this.HpdAccessEnd(hpdRaster);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets description of the raster.
        /// </summary>
        public ApiRasterLabelType Description
        {
            get
            {
                // The label content type is read and written by base-class helpers, not through
                // HpdAccessBegin here.
                return this.GetDescription();
            }
            set
            {
                this.SetDescription(value);
            }
        }

        /// <summary>
        /// Gets or sets horizontal location of the raster's label.
        /// </summary>
        public ApiTextHorizontalAlign LabelHorizontalLocation
        {
            get
            {
                return this.GetLabelHorizontalLocation();
            }
            set
            {
                this.SetLabelHorizontalLocation(value);
            }
        }

        /// <summary>
        /// Gets or sets vertical location of the raster's label.
        /// </summary>
        public ApiTextVerticalAlign LabelVerticalLocation
        {
            get
            {
                return this.GetLabelVerticalLocation();
            }
            set
            {
                this.SetLabelVerticalLocation(value);
            }
        }

        /// <summary>
        /// Only the ID is kept; the live raster is looked up with it on every access.
        /// </summary>
        internal OccCdRaster(string id) : base(id) { }

        /// <summary>
        /// Runs three checks in order and returns the live raster only if all pass: the API must be
        /// initialized, the ID must resolve to an OccNRaster, and that raster must still be
        /// registered with its parent organizer.
        /// </summary>
        internal OccNRaster HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The cast with as turns an ID that belongs to another occurrence type into null, so
            // it is reported as a missing object.
            OccNRaster hpdRaster = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNRaster;

            if (hpdRaster == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            // Static nail occurrences are exempt, so for them an unregistered object is still
            // returned.
            if (hpdRaster != null && !hpdRaster.ParentOrganizer.IsOccRegistered(hpdRaster) && !(hpdRaster is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return hpdRaster;
        }
        /// <summary>
        /// Copies the accessed object's ID back into _ID; a null object leaves _ID as it is.
        /// </summary>
        internal void HpdAccessEnd(OccNRaster hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
