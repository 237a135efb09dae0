/*
 * Exposes one image occurrence of a cable drawing through the public API as typed property objects
 * such as length, angle, color and boolean. Most accessors call HpdAccessBegin to resolve the
 * internal OccNImage from the stored _ID, read or write a field on it, and then call HpdAccessEnd,
 * which copies the internal ID back into _ID. The value setters assign the new value and then pass
 * the old and new values to InvokePropertyStorageCommand. Errors raised inside these accessors are
 * rethrown through ExceptionResolver.ResolveAllExceptions. Name, LinePattern, Position and the
 * four corner positions hand the work to shared extension helpers instead of touching OccNImage
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using CommonCore = QUADATO.Harness.API.Common;
using CoreProps = QUADATO.Harness.Core.Props;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents an image in Cable Drawing
    /// </summary>
    public class OccCdImage : BaseCdDrawableOccurrence, I2DImage, I2DFreeDrawing
    {
        #region Properties

        #region Own

        /// <inheritdoc/>
        public override ApiProperties.TextProperty Name
        {
            get => base.Name;
            set
            {
                // Rejects a null TextProperty before the shared SetName helper is reached, so the
                // helper never receives null from this setter.
                Validations.ValidateNonNullArguments(() => new[] { value });
                Common.OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        /// Returns null unconditionally, so callers reading LibraryPart on an image get no library
        /// part object.
        /// </summary>
        public override BaseLibraryPart LibraryPart => null;

        public override LayerInfo Layer
        {
            get
            {
                try
                {
                    // The layer is not stored on the occurrence as an object; only LayerId is
                    // kept, and it is matched against the layers known to the layer manager that
                    // is reached through Layer_UI.
                    OccNImage occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FirstOrDefault yields null when no layer carries this ID, and the getter
                    // then returns null instead of throwing.
                    Layer layer = occurrence.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == occurrence.LayerId);
                    LayerInfo layerInfo = layer == null ? null : new LayerInfo(layer);
                    // HpdAccessEnd runs only on the success path; when an exception is thrown it
                    // is skipped and the exception goes straight to the resolver.
                    HpdAccessEnd(occurrence);
                    return layerInfo;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // A null value fails when value.Id is read below, and that exception is
                    // rethrown through ExceptionResolver like any other.
                    OccNImage occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occurrence.Layer_UI;
                    // The new storage object carries only the layer ID, and the whole Layer_UI
                    // object is replaced rather than having its LayerId edited in place, so
                    // oldValue still holds the previous storage for the command.
                    var newValue = new LayerDataStorage(null) {LayerId = value.Id};
                    occurrence.Layer_UI = newValue;
                    // The property is assigned first and the change is then handed to
                    // InvokePropertyStorageCommand under the literal name "Layer_UI" with the old
                    // and new storage objects.
                    InvokePropertyStorageCommand(occurrence, "Layer_UI", oldValue, newValue);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Both directions go straight to OccNbPropertyExtension, and unlike the position setters
        /// this class does no null check of its own here.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => CommonCore.OccNbPropertyExtension.GetLinePattern(this);
            set => CommonCore.OccNbPropertyExtension.SetLinePattern(this, value);
        }

        /// <summary>
        /// The getter and setter go through TranslatableExtensions; the setter refuses null before
        /// it calls SetPosition.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => CommonCore.TranslatableExtensions.GetPosition(this);
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                CommonCore.TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// The four corner properties follow the same shape: null is refused, then the matching
        /// Occ2DPropertyExtension getter or setter does the work.
        /// </summary>
        public Transform2DProperty<LengthProperty> PositionTopLeftCorner
        {
            get => CommonCore.Occ2DPropertyExtension.GetPositionTopLeftCorner(this);
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                CommonCore.Occ2DPropertyExtension.SetPositionTopLeftCorner(this, value);
            }
        }

        public Transform2DProperty<LengthProperty> PositionTopRightCorner
        {
            get => CommonCore.Occ2DPropertyExtension.GetPositionTopRightCorner(this);
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                CommonCore.Occ2DPropertyExtension.SetPositionTopRightCorner(this, value);
            }
        }

        public Transform2DProperty<LengthProperty> PositionBottomRightCorner
        {
            get => CommonCore.Occ2DPropertyExtension.GetPositionBottomRightCorner(this);
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                CommonCore.Occ2DPropertyExtension.SetPositionBottomRightCorner(this, value);
            }
        }

        public Transform2DProperty<LengthProperty> PositionBottomLeftCorner
        {
            get => CommonCore.Occ2DPropertyExtension.GetPositionBottomLeftCorner(this);
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                CommonCore.Occ2DPropertyExtension.SetPositionBottomLeftCorner(this, value);
            }
        }

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a placeholder; if the read fails, the catch rethrows, so
                // an empty list is never returned because of an error.
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNImage occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a new list on every read, turning each internal property into a
                    // UserDefinedProperty whose value is made by
                    // ApiObjectFactory.CreateApiProperty.
                    properties = new BindingList<UserDefinedProperty>(occurrence.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Change events are switched on and ListChanged is hooked to
                    // ChangeUserDefinedProperties, so edits a caller makes to the returned list
                    // reach that handler.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return properties;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only when both the Name and the runtime type
                    // of Property match. For example, two "Part" entries that both hold
                    // TextProperty give a count of 2 and throw, while "Part" as TextProperty
                    // together with "Part" as BooleanProperty passes. The check runs before
                    // HpdAccessBegin, so a rejected list leaves the occurrence unchanged.
                    if (value.ToList().Exists(p => value.Count(r => (r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType())) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNImage occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The new PropertyList replaces the whole stored list; entries missing from
                    // value are dropped rather than merged.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    occurrence.Properties = propertyList;
                    // Raises NamedEvents.PropGrid_Update with the parent organizer and the name
                    // "Properties" after the list is stored.
                    QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                        { occurrence?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selectable value.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the current bool in a new BooleanProperty, so changing the returned
                    // object does not write back to the occurrence.
                    BooleanProperty selectable = new BooleanProperty(internalOccurrence.Selectable);
                    HpdAccessEnd(internalOccurrence);
                    return selectable;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Null validation sits inside the try, so its exception also passes through
                    // ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = internalOccurrence.Selectable;
                    // Unboxing with (bool) throws if value.Value is null or holds anything other
                    // than a bool.
                    var newValue = (bool)value.Value;

                    // The property is looked up by reflection through nameof, so renaming
                    // Selectable on OccNImage keeps this lookup in step with it.
                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.Selectable));
                    propInfo.SetValue(internalOccurrence, newValue);
                    // Looks for an EditorAttribute on the internal property, searching inherited
                    // attributes as well.
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    // When no EditorAttribute is present, an empty string is passed as the last
                    // argument instead of the property name; the second argument always carries
                    // the real name.
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    // The value is already set on the occurrence by this point; the command
                    // receives the old and new values together with the property name.
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
	    /// Gets or sets the line thickness
	    /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineThickness reads Width_VH, which is a different field from ImageWidth_VH
                    // used by the Width property below.
                    LengthProperty width_VH = new LengthProperty((internalOccurrence).Width_VH);
                    HpdAccessEnd(internalOccurrence);
                    return width_VH;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // Follows the same steps as the Selectable setter: resolve the occurrence,
                    // capture the old ValueHolder, assign by reflection, check for
                    // EditorAttribute, then record the command.
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = internalOccurrence.Width_VH;
                    // The LengthProperty is turned into a ValueHolder through GetValueHolder,
                    // which is the form stored in Width_VH.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.Width_VH));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color value
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the stored color in a new ColorProperty on each read.
                    ColorProperty color = new ColorProperty((internalOccurrence).Color);
                    HpdAccessEnd(internalOccurrence);
                    return color;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = (internalOccurrence).Color;
                    // value.Value is unboxed to System.Drawing.Color and wrapped in a FlexColor,
                    // the type the occurrence stores; a null or non-Color value throws at the
                    // cast.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.Color));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    // oldValue is the FlexColor read before the assignment, so the command holds
                    // both colors.
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public AngleProperty Rotation
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation is read from Rotation_VH and returned as an AngleProperty built
                    // from that ValueHolder.
                    AngleProperty rotation = new AngleProperty(internalOccurrence.Rotation_VH);
                    HpdAccessEnd(internalOccurrence);
                    return rotation;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = internalOccurrence.Rotation_VH;
                    // The AngleProperty is turned into a ValueHolder before it is written to
                    // Rotation_VH.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.Rotation_VH));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the image width
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width maps to ImageWidth_VH, the image's own size, and not to Width_VH,
                    // which LineThickness uses.
                    LengthProperty width = new LengthProperty(internalOccurrence.ImageWidth_VH);
                    HpdAccessEnd(internalOccurrence);
                    return width;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = internalOccurrence.ImageWidth_VH;
                    // The new width is written by itself; this setter does not touch
                    // ImageHeight_VH or read AspectRatio.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.ImageWidth_VH));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
	    /// Gets or sets the image height
	    /// </summary>
        public LengthProperty Height
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Height maps to ImageHeight_VH and is returned as a new LengthProperty.
                    LengthProperty height = new LengthProperty(internalOccurrence.ImageHeight_VH);
                    HpdAccessEnd(internalOccurrence);
                    return height;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = internalOccurrence.ImageHeight_VH;
                    // The new height is written by itself; this setter does not touch
                    // ImageWidth_VH or read AspectRatio.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.ImageHeight_VH));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the aspect ratio value.
        /// </summary>
        public BooleanProperty AspectRatio
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the stored AspectRatio flag in a new BooleanProperty.
                    BooleanProperty aspectRatio = new BooleanProperty(internalOccurrence.AspectRatio);
                    HpdAccessEnd(internalOccurrence);
                    return aspectRatio;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = internalOccurrence.AspectRatio;
                    // Unboxing throws if value.Value is null or is not a bool.
                    var newValue = (bool)value.Value;

                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.AspectRatio));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the border value.
        /// </summary>
        public BooleanProperty Border
        {
            get
            {
                try
                {
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name Border maps to the internal UseBorder flag.
                    BooleanProperty border = new BooleanProperty(internalOccurrence.UseBorder);
                    HpdAccessEnd(internalOccurrence);
                    return border;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNImage internalOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = internalOccurrence.UseBorder;
                    var newValue = (bool)value.Value;

                    // Reflection looks up UseBorder, not Border, so the command and the
                    // EditorAttribute check use the internal name.
                    PropertyInfo propInfo = internalOccurrence.GetType().GetProperty(nameof(internalOccurrence.UseBorder));
                    propInfo.SetValue(internalOccurrence, newValue);
                    object[] resultToSearch = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propInfoName = propInfo.Name;
                    if (resultToSearch == null || !resultToSearch.Any())
                    {
                        propInfoName = string.Empty;
                    }
                    InvokePropertyStorageCommand(internalOccurrence, propInfo.Name, oldValue, newValue, propInfoName);
                    HpdAccessEnd(internalOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion

        #endregion

        #region nonApiMethods

        /// <summary>
        /// Keeps only the occurrence ID through the base constructor; the internal object is looked
        /// up again on each access through HpdAccessBegin.
        /// </summary>
        internal OccCdImage(string id) : base(id)
        {
        }

        /// <summary>
        /// Three checks run in this order: the API must be in the Initialized state, an OccNImage
        /// with _ID must exist, and it must still be registered with its parent organizer. Each
        /// failure throws its own exception type, which the callers' catch blocks pass to
        /// ExceptionResolver.
        /// </summary>
        internal OccNImage HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast gives null when the ID is found but belongs to a different occurrence
            // type, so that case also ends in ObjectInvalidException.
            var occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNImage;
            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var bOcc = occurrence;
            // An occurrence that is no longer registered is treated as deleted, except for
            // OccBaseNailStatic instances, which skip the registration check.
            if ((bOcc != null) && !bOcc.ParentOrganizer.IsOccRegistered(bOcc) && !(bOcc is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Writes the internal object's ID back into _ID after each access; a null argument leaves
        /// _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNImage hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
