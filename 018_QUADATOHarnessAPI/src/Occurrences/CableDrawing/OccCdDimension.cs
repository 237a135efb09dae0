/*
 * Exposes a cable-drawing dimension occurrence to API callers through a wrapper that holds only an
 * ID, not the dimension data. Each accessor calls HpdAccessBegin, which checks the API state and
 * resolves the live OccNDimension from _ID. The accessor then reads or writes that object's
 * storage and calls HpdAccessEnd, which copies the object's ID back into _ID. Most setters hand
 * the old and new value to InvokePropertyStorageCommand. Most accessors pass any caught exception
 * through ExceptionResolver and throw what it returns.
 */
#region Using Directives
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;

using System.Linq;
using QUADATO.Harness.Common;

using System.Collections.Generic;
using System.ComponentModel;

using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using System.Drawing;

using System.Reflection;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

#endregion

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// API-facing dimension wrapper; no dimension state is cached here, so every read sees the
    /// current value of the occurrence found by _ID, and the wrapper goes invalid once that
    /// occurrence is gone or unregistered.
    /// </summary>
    public class OccCdDimension : BaseCdDimension, I2DFreeDrawing, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>
    {
        #region Constructors

        /// <summary>
        /// Internal so that only the API layer creates wrappers; the id given here is what
        /// HpdAccessBegin later uses to look up the occurrence.
        /// </summary>
        internal OccCdDimension(string id) : base(id) { }

        #endregion

        #region Properties

        #region Name
        public override TextProperty Name
        {
            get { return base.Name; }
            set
            {
                // Rejects a null TextProperty before SetName is reached; unlike most setters here,
                // no try/catch wraps this, so validation errors reach the caller unresolved.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetName(value);
            }
        }
        #endregion

        #region Layer
        public override LayerInfo Layer
        {
            get
            {
                try
                {
                    // Layer_UI carries the layer ID, but the LayerInfo is built from the matching
                    // entry in the layer manager's list, matched by ID.
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var layer = hpdObject.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == hpdObject.LayerId);
                    // A dimension whose LayerId matches no layer in the manager yields null rather
                    // than an exception.
                    var result = layer == null ? null : new LayerInfo(layer);
                    HpdAccessEnd(hpdObject);
                    return result;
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
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Layer_UI;
                    // Builds a fresh storage object holding only the new layer ID instead of
                    // editing the existing one, so oldValue keeps the previous storage intact for
                    // the property command.
                    var newValue = new LayerDataStorage(null) { LayerId = (value).Id };
                    hpdObject.Layer_UI = newValue;
                    // Records the change under the "Layer_UI" name with both storage objects,
                    // after the new value has already been assigned on the occurrence.
                    InvokePropertyStorageCommand(hpdObject, "Layer_UI", oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region LinePattern
        public override Common.Enums.ApiLinePattern LinePattern
        {
            // Line pattern handling is delegated to the shared GetLinePattern/SetLinePattern
            // helpers rather than going through HpdAccessBegin here.
            get { return this.GetLinePattern(); }
            set { this.SetLinePattern(value); }
        }
        #endregion

        public override Common.Enums.ApiDimensionOrientation Orientation
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var result = hpdObject.Orientation;
                    HpdAccessEnd(hpdObject);
                    // Converts between the internal DimOrientation and the API enum by underlying
                    // numeric value, so the two enums must keep matching member values; a value
                    // present in only one maps to an unnamed enum value rather than failing.
                    return (QUADATO.Harness.API.Common.Enums.ApiDimensionOrientation)result;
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
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Orientation;
                    // Reverse of the getter's cast: the API value is reinterpreted as
                    // DimOrientation by its number, with no range check.
                    DimOrientation newValue = (QUADATO.Harness.MathLib.Utils.Dimensions.DimOrientation)value;
                    hpdObject.Orientation = newValue;
                    InvokePropertyStorageCommand(hpdObject, "Orientation", oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Read-only; the first point is exposed as a pair of lengths taken from element 0 and
        /// element 1 of Point1_VH, each wrapped in its own LengthProperty.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point1
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var values = hpdObject.Point1_VH;
                    var result = new Transform2DProperty<LengthProperty>(new LengthProperty(values[0]), new LengthProperty(values[1]));
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Same construction as Point1, reading Point2_VH; neither point can be changed through
        /// this wrapper.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point2
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var values = hpdObject.Point2_VH;
                    var result = new Transform2DProperty<LengthProperty>(new LengthProperty(values[0]), new LengthProperty(values[1]));
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #region UserDefinedProperties
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Initialized before the try so the variable is definitely assigned; it is
                // replaced inside the try on every successful read.
                BindingList<UserDefinedProperty> udpList = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Each stored property becomes a UserDefinedProperty keyed by its
                    // PropertyName, with the value converted by ApiObjectFactory; the result is a
                    // new list on every get, not a live view.
                    udpList = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    udpList.RaiseListChangedEvents = true;
                    // Hooks the returned list so that adding, removing or changing entries in it
                    // is passed to ChangeUserDefinedProperties; this is how edits to the list a
                    // caller holds reach the occurrence.
                    udpList.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return udpList;
            }
            set
            {
                try
                {
                    // Counts, for each entry, how many entries share both its Name and its
                    // property's runtime type; a count above one means a duplicate. Example: two
                    // "Len" entries both holding LengthProperty throw, while "Len" as
                    // LengthProperty plus "Len" as TextProperty pass.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // Thrown before HpdAccessBegin, so a rejected list leaves the stored
                        // properties untouched.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PropertyList udpList = new PropertyList();
                    udpList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());

                    // Replaces the whole stored property list rather than merging, so any stored
                    // property missing from the given list is dropped.
                    hpdObject.Properties = udpList;
                    // Instead of InvokePropertyStorageCommand, this setter raises PropGrid_Update
                    // for the parent organizer with the "Properties" name.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                            hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Selectable
        public override BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Selectable;
                    // The unboxing cast needs value.Value to hold a bool; any other runtime type
                    // throws InvalidCastException, which the catch then resolves.
                    var newValue = (bool)value.Value;
                    // nameof only supplies the string "Selectable"; the property is looked up by
                    // that name on the runtime type of the occurrence and set through reflection,
                    // so the runtime type's property metadata is what the attribute check below
                    // inspects.
                    var prop = hpdObject.GetType().GetProperty(nameof(BaseOccurrence.Selectable));
                    prop.SetValue(hpdObject, newValue);
                    // With inherit set to true, the check also finds an EditorAttribute declared
                    // on an overridden base property.
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = prop.Name;
                    // Only a property carrying an EditorAttribute passes its own name as the last
                    // argument; otherwise an empty name is passed, while prop.Name is still given
                    // as the storage name.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region LineThickness
        public override LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Width_VH;
                    // The occurrence stores the thickness as the LengthProperty's value holder,
                    // not as the LengthProperty itself, so the API object is not kept by the
                    // occurrence.
                    var newValue = value.GetValueHolder();
                    // Same reflection path as Selectable, resolving the name "Width_VH" on the
                    // runtime type; that name is shared with OccBaseNailboard, which is only used
                    // here for nameof.
                    var prop = hpdObject.GetType().GetProperty(nameof(OccBaseNailboard.Width_VH));
                    prop.SetValue(hpdObject, newValue);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Color

        public override ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var result = new ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Color;
                    // The ColorProperty value must unbox to System.Drawing.Color; it is wrapped in
                    // a new FlexColor, so oldValue and newValue are separate FlexColor instances.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    var prop = hpdObject.GetType().GetProperty(nameof(OccBaseNailboard.Color));
                    prop.SetValue(hpdObject, newValue);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion

        #region AvoidDisplayConfiguration
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The API property name differs from the storage name:
                    // AvoidDisplayConfiguration maps onto AvoidApplyDisplayConfiguration.
                    var result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty(nameof(OccBaseNailboard.AvoidApplyDisplayConfiguration));
                    prop.SetValue(hpdObject, newValue);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = prop.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    // Same command pattern as the other reflective setters; the EditorAttribute
                    // check decides whether the property name is repeated as the final argument.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion
        #endregion
        #region Internals

        /// <summary>
        /// Single entry gate for every data access: checks the API state first, then resolves the
        /// occurrence and proves it is still usable, so callers can use the returned object without
        /// null checks.
        /// </summary>
        internal OccNDimension HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // Checked before any lookup, so an API in any state other than Initialized fails here
            // even when the ID is valid.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var instance = BaseOccurrence.FindInstance(_ID);
            // An ID found but bound to an occurrence of another type yields null here and is
            // reported the same way as a missing ID.
            var hpdObject = instance as OccNDimension;
            var baseObj = hpdObject as BaseOccurrence;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An occurrence that exists but is no longer registered with its parent organizer
            // counts as deleted; OccBaseNailStatic instances are exempt from the registration
            // check.
            if (hpdObject != null && !baseObj.ParentOrganizer.IsOccRegistered(baseObj) && !(baseObj is OccBaseNailStatic)) //isOccRegistered check runs only when instance is not null
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Runs on the success path of each accessor; its only effect is to copy the occurrence's
        /// current ID back into _ID, keeping the wrapper pointed at that occurrence for the next
        /// access.
        /// </summary>
        internal void HpdAccessEnd(OccNDimension hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }

}
