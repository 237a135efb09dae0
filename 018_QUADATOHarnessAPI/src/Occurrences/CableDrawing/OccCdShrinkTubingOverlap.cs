/*
 * Exposes a shrink-tubing overlap occurrence of the cable drawing through the public API. Most
 * properties do not hold data themselves: they fetch the matching core OccCShrinkTubeOverlap
 * object by ID on every access and forward to it. Each such accessor first calls HpdAccessBegin,
 * which checks the API state, resolves the ID and rejects deleted occurrences. It ends with
 * HpdAccessEnd, which copies the core object's ID back into _ID. Getters wrap core values in API
 * property types, while setters write through reflection and then pass the old and new values to
 * InvokePropertyStorageCommand. Any exception raised inside that bracket reaches the caller only
 * after ExceptionResolver.ResolveAllExceptions has converted it.
 */
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Defines the occurrence on the cable drawing which represents a QUADATO.Harness.API.EntityClasses.CableDrawing.CdShrinkTubingOverlap class instance.
    /// </summary>
    public class OccCdShrinkTubingOverlap : BaseCdDrawableOccurrence, I2DDecorableOccurrence, I2DStyleableOccurrence, I2DTranslatable, IReadOnlyElectricalOptionsMember
    {
        /// <summary>
        /// Gets/Sets WorldPosition of the occurrence.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // Position does not use the HpdAccessBegin/HpdAccessEnd bracket used below; reading
            // and writing are left entirely to GetPosition and SetPosition.
            get { return this.GetPosition(); }
            // A null transform is rejected by ValidateNonNullArgument before SetPosition runs, so
            // SetPosition never receives null from here.
            set { Validations.ValidateNonNullArgument(() => new[] { value }); this.SetPosition(value); }
        }
        
        /// <summary>
        /// Only code in this assembly can create these wrappers. The id is handed to the base
        /// class, and HpdAccessBegin later uses _ID as the key to find the core occurrence.
        /// </summary>
        internal OccCdShrinkTubingOverlap(string id) : base(id) { }

        /// <summary>
        /// Gets the electrical options set on this occurrence (read-only).
        /// </summary>
        public IList<global::QUADATO.Harness.API.ApiProperties.ElectricalOption> ElectricalOptions
        {
            // There is no setter, and every read calls GetElectricalOptions again, so the caller
            // gets whatever that method returns at the time of the call.
            get { return this.GetElectricalOptions(); }
        }

        /// <summary>
        /// Gets decorations of this occurrence.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();
        
        /// <summary>
        /// Reads and replaces the core object's custom properties as a whole list of name/value
        /// pairs, converting between API and core property types in each direction.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a starting value. It is replaced by the converted list
                // on success, and it is never returned on failure because the catch block
                // rethrows.
                var userDefinedPropertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named after its
                    // PropertyName. Its value is converted by ApiObjectFactory.CreateApiProperty,
                    // and the order of the core list is kept.
                    userDefinedPropertyList = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                    {
                        return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                    }).ToList().ToList());
                    // RaiseListChangedEvents is switched on before the handler is attached. Adds,
                    // removals and item changes the caller makes on the returned list then raise
                    // ListChanged and reach ChangeUserDefinedProperties.
                    userDefinedPropertyList.RaiseListChangedEvents = true;
                    userDefinedPropertyList.ListChanged += ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // An exception thrown after HpdAccessBegin skips HpdAccessEnd, so _ID is left
                    // unchanged on any failed access. The same holds for every accessor in this
                    // class.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedPropertyList;
            }
            set
            {
                try
                {
                    // A duplicate is an entry whose Name and runtime property type both match
                    // another entry. Example: "Weight" as a LengthProperty twice gives a count of
                    // 2 and throws. "Weight" as a LengthProperty plus "Weight" as a
                    // BooleanProperty gives a count of 1 each and is accepted. A null list fails
                    // at ToList and ends in the catch block.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The core object is looked up only after the duplicate check passes, so a
                    // rejected list never touches the document.
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var propertyList = new global::QUADATO.Harness.Core.Props.Collections.PropertyList();
                    // The core property list is replaced, not merged: any existing property
                    // missing from value is dropped. An empty value clears all custom properties.
                    propertyList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = propertyList;
                    // Raising PropGrid_Update with the parent organizer and the name "Properties"
                    // tells listeners that the property grid content changed. This happens before
                    // HpdAccessEnd and after the new list is assigned.
                    Singleton<global::QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(global::QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, "Properties" });
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public QUADATO.Harness.API.DataStructures.LibraryPartNumber Supplier
        {
            get { return GetSupplier(); }
        }

        public QUADATO.Harness.API.DataStructures.LibraryPartNumber Manufacturer
        {
            get { return GetManufacturer(); }
        }

        /// <summary>
        /// Gets/Sets a value whether this occurrence is selectable in the GUI.
        /// </summary>
        public BooleanProperty Selectable
        {
            // Each read looks the core object up again and wraps its current Selectable flag. The
            // returned BooleanProperty is built from the value read at that moment.
            get
            {
                BooleanProperty selectable;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    selectable = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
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
                    // Every setter in this class follows this order: reject null, fetch the core
                    // object, keep the old value, write the new value by reflection, choose the
                    // storage name, then call InvokePropertyStorageCommand with the old and new
                    // values. The old value must be read before SetValue, or both values passed on
                    // would be the new one.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.Selectable;
                    // The API wrapper holds its value untyped, so it is cast to bool here. The
                    // cast fails, and the catch block converts the error, if the wrapper does not
                    // hold a bool.
                    var newValue = (bool)value.Value;
                    // The property is written through its PropertyInfo rather than directly. The
                    // same PropertyInfo then supplies the name and the custom attributes needed
                    // for the storage command.
                    var prop = hpdObject.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdObject, newValue);
                    // Inherited EditorAttribute declarations count as well, because the second
                    // argument is true.
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    // The property name is passed on as stdConfProp only when the property carries
                    // at least one EditorAttribute. Otherwise an empty string is passed, so
                    // InvokePropertyStorageCommand receives the name in one argument and,
                    // separately, whether that attribute is present.
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Gets/Sets if true the applying of display configuration is avoided.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            // Reads the core AvoidApplyDisplayConfiguration flag. The API name differs from the
            // core name, but the value is the same bool.
            get
            {
                BooleanProperty avoidDisplayConfiguration;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    avoidDisplayConfiguration = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    this.HpdAccessEnd(hpdObject);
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
                    // Same write sequence as Selectable. Reflection and the storage command use
                    // the core name AvoidApplyDisplayConfiguration, not the API property name.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/Sets Line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty lineThickness;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The core stores line thickness as LineWidth_VH. The getter wraps that stored
                    // value in a new LengthProperty on each read.
                    lineThickness = new LengthProperty(hpdObject.LineWidth_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lineThickness;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.LineWidth_VH;
                    // GetValueHolder turns the API length into the form stored in LineWidth_VH.
                    // That form is both the value written by reflection and the new value passed
                    // to the storage command.
                    var newValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty("LineWidth_VH");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets/Sets Color of the occurrence.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty color;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The core Color is wrapped in a new ColorProperty on each read.
                    color = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return color;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.Color;
                    // The API value is cast to System.Drawing.Color and wrapped in a FlexColor,
                    // the type the core Color property stores. The old value passed on is the
                    // previous FlexColor.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    var prop = hpdObject.GetType().GetProperty("Color");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets OuterOverlapLength of the occurrence.
        /// </summary>
        public LengthProperty OuterOverlapLength
        {
            get
            {
                LengthProperty outerOverlapLength;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // OuterOverlapLength has no setter. This getter is the only access, reading
                    // the core OverlapLengthOuter value.
                    outerOverlapLength = new LengthProperty(hpdObject.OverlapLengthOuter);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return outerOverlapLength;
            }
        }
        /// <summary>
        /// Gets InnerOverlapLength of the occurrence.
        /// </summary>
        public LengthProperty InnerOverlapLength
        {
            get
            {
                LengthProperty innerOverlapLength;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only wrapper of the core OverlapLengthInner value.
                    innerOverlapLength = new LengthProperty(hpdObject.OverlapLengthInner);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return innerOverlapLength;
            }
        }
        /// <summary>
        /// Gets TotalOverlapLength of the occurrence.
        /// </summary>
        public LengthProperty TotalOverlapLength
        {
            get
            {
                LengthProperty totalOverlapLength;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only wrapper of the core OverlapLengthTotal value. Nothing here derives
                    // it from the inner and outer lengths; the value is taken as the core object
                    // reports it.
                    totalOverlapLength = new LengthProperty(hpdObject.OverlapLengthTotal);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return totalOverlapLength;
            }
        }
        /// <summary>
        /// Gets OverlappingComponent of the occurrence.
        /// </summary>
        public BooleanProperty OverlappingComponent
        {
            get
            {
                BooleanProperty overlappingComponent;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The API name OverlappingComponent maps to the core flag ComponentOverlapped.
                    // It can only be read here.
                    overlappingComponent = new BooleanProperty(hpdObject.ComponentOverlapped);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return overlappingComponent;
            }
        }
        /// <summary>
        /// Gets/Sets ShowInner of the occurrence.
        /// </summary>
        public BooleanProperty ShowInnerLine
        {
            get
            {
                BooleanProperty showInner;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // ShowInnerLine maps to the core ShowInner flag.
                    showInner = new BooleanProperty(hpdObject.ShowInner);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return showInner;
            }
            set
            {
                try
                {
                    // Same write sequence as Selectable, targeting the core property ShowInner.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.ShowInner;
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("ShowInner");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets/Sets OuterOffset of the occurrence.
        /// </summary>
        public LengthProperty OuterOffset
        {
            get
            {
                LengthProperty outerOffset;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // OuterOffset keeps the same name in the core object, and is read and written
                    // there.
                    outerOffset = new LengthProperty(hpdObject.OuterOffset);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return outerOffset;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.OuterOffset;
                    // As for LineThickness, the length is converted with GetValueHolder before
                    // reflection writes it to OuterOffset.
                    var newValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty("OuterOffset");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets/Sets InnerOffset of the occurrence.
        /// </summary>
        public LengthProperty InnerOffset
        {
            get
            {
                LengthProperty innerOffset;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // InnerOffset keeps the same name in the core object.
                    innerOffset = new LengthProperty(hpdObject.InnerOffset);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return innerOffset;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    var currentValue = hpdObject.InnerOffset;
                    // The value is converted with GetValueHolder and written to the core
                    // InnerOffset, recorded with the old offset for the storage command.
                    var newValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty("InnerOffset");
                    prop.SetValue(hpdObject, newValue);
                    var editorAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stdConfProp = prop.Name;
                    if (editorAttrs == null || editorAttrs.Length == 0)
                    {
                        stdConfProp = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, currentValue, newValue, stdConfProp);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets LengthCorrection of the occurrence.
        /// </summary>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty lengthCorrection;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // LengthCorrection is read-only and is returned as a PercentProperty, not a
                    // length.
                    lengthCorrection = new PercentProperty(hpdObject.LengthCorrection);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lengthCorrection;
            }
        }
        /// <summary>
        /// Gets Length of the occurrence.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty length;
                try
                {
                    var hpdObject = this.HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The read-only Length wraps the core Length_VH value.
                    length = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return length;
            }
        }

        /// <summary>
        /// Returns the live core object for this wrapper, or throws. The checks run in a fixed
        /// order: API state first, then lookup by ID and type, then whether the occurrence is still
        /// registered. Every property above starts with this call and should be paired with
        /// HpdAccessEnd on success.
        /// </summary>
        internal OccCShrinkTubeOverlap HpdAccessBegin(global::QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // No document lookup is attempted unless the API instance reports the Initialized
            // state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // FindInstance searches all core occurrences by _ID. The pattern test fails both when
            // nothing is found and when the ID belongs to an occurrence of a different type, and
            // both cases raise ObjectInvalidException.
            if (!(SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) is OccCShrinkTubeOverlap hpdObject))
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdObject;
            // An occurrence whose parent organizer no longer has it registered counts as deleted.
            // Nail occurrences derived from OccBaseNailStatic are exempt and are returned even
            // when unregistered.
            if (hpdObject != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Updates the ID after calling HPD implementation.
        /// Used internally.
        /// </summary>
        internal void HpdAccessEnd(OccCShrinkTubeOverlap hpdObject)
        {
            // Taking the core object's current ID keeps later lookups by _ID on the same core
            // object if its ID has changed. A null argument leaves _ID as it was.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

    }
}
