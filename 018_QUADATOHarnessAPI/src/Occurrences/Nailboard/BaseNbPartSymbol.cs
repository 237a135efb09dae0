/*
 * Reads and writes the settings of a nailboard part-symbol occurrence through API property
 * wrappers, while the live object stays in the project core and is looked up by `_ID` on every
 * access. Each accessor opens with `HpdAccessBegin`, which checks the API state and that the
 * occurrence exists and is still registered, and closes with `HpdAccessEnd`, which copies the
 * object's ID back into `_ID`. The Selectable, Rotation, Scale and AvoidDisplayConfiguration
 * setters write the new value by reflection and then pass the old and new values to
 * `InvokePropertyStorageCommand`. The user-defined properties setter instead replaces the whole
 * property list and raises `PropGrid_Update`. Every exception is passed through
 * `ExceptionResolver.ResolveAllExceptions` before it is rethrown.
 */
#region Imports

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using static QUADATO.Harness.API.Common.Extensions;
using System;

using System.ComponentModel;
using System.Linq;

#endregion

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Base class for nailboard part-symbol
    /// </summary>
    public abstract class BaseNbPartSymbol : BaseNbSymbol
    {
        /// <summary>
        /// Gets the library part.
        /// </summary>
        public override BaseLibraryPart LibraryPart
        {
            get
            {
                // Part-symbols report no library part, so callers of `LibraryPart` must handle
                // null.
                return null;
            }
        }

        /// <summary>
        /// Gets the corresponding part of this part-symbol
        /// </summary>
        public virtual BaseNbOccurrence Part
        {
            get
            {
                // Null when `Parents` is empty, or when its first entry is not a
                // `BaseNbOccurrence`, because the `as` cast gives null on a type mismatch.
                return Parents.FirstOrDefault() as BaseNbOccurrence;
            }
        }

        /// <summary>
        /// Gets or sets the definition of the user defined properties.
        /// Only properties of <see cref="BoolProperty"/>, <see cref="IntProperty"/>, <see cref="DateProperty"/>, <see cref="TimeProperty"/>, <see cref="FloatProperty"/>, <see cref="DoubleProperty"/>, <see cref="IdentificationStringProperty"/>, <see cref="IdentStringProperty"/>, <see cref="TextProperty"/>, <see cref="DisplayStringProperty"/> are allowed.
        /// Getting properties returns a copy of the artworks properties.
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Replaced inside the try block, so an empty list is returned only if the object
                // has no stored properties.
                BindingList<UserDefinedProperty> visible = new BindingList<UserDefinedProperty>();
                try
                {
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each stored property is rebuilt as a new `UserDefinedProperty` around an API
                    // property made by `ApiObjectFactory`, so the returned list is built fresh on
                    // every get.
                    visible = new BindingList<UserDefinedProperty>(obj.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    visible.RaiseListChangedEvents = true;
                    // Adding, removing or changing items in the returned list is routed to
                    // `ChangeUserDefinedProperties` through `ListChanged`.
                    visible.ListChanged += ChangeUserDefinedProperties;
                    // Skipped when an exception is thrown above; it only refreshes `_ID`, so the
                    // exception path leaves `_ID` as it was.
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return visible;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate only when another entry shares both its Name
                    // and the runtime type of its Property. Two "Len" entries holding
                    // `IntProperty` make a count of 2 and throw, while "Len" as `IntProperty` plus
                    // "Len" as `TextProperty` each count 1 and pass. The check is quadratic in
                    // list length.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList properties = new PropertyList();
                    // The stored list is replaced, not merged, so assigning an empty list removes
                    // every user-defined property.
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());

                    obj.Properties = properties;
                    // Unlike the other setters, this one does not go through
                    // `InvokePropertyStorageCommand`; it raises the named `PropGrid_Update` event
                    // with the parent organizer and "Properties" directly.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, obj?.ParentOrganizer, "Properties");
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets if this artwork regions should be selectable.
        /// </summary>
        public override BooleanProperty Selectable
        {
            get
            {
                BooleanProperty selectable;
                try
                {
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    selectable = new BooleanProperty(obj.Selectable);
                    HpdAccessEnd(obj);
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
                    // Rejects a null wrapper before the occurrence is touched, so nothing is
                    // written on null input.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before the reflective write below, because it is
                    // passed to the storage command afterwards.
                    var prevValue = obj.Selectable;
                    // Throws `InvalidCastException` if `value.Value` is not a boxed bool; the
                    // catch block then passes it to the resolver.
                    var newValue = (bool)value.Value;

                    // The property is found by its name string, so renaming `Selectable` on the
                    // core type would make this lookup return null.
                    var hpdProperty = obj.GetType().GetProperty("Selectable");
                    hpdProperty.SetValue(obj, newValue);
                    // `stringEditor` keeps the property name only when the property carries an
                    // `EditorAttribute`, inherited ones included; otherwise it becomes an empty
                    // string.
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stringEditor = hpdProperty.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        stringEditor = string.Empty;
                    }

                    // Runs after the value is already written to the object, handing over the
                    // name, previous value, new value and editor string.
                    InvokePropertyStorageCommand(obj, hpdProperty.Name, prevValue, newValue, stringEditor);

                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rotation Angle property. 
        /// </summary>
        public override AngleProperty Rotation
        {
            get
            {
                AngleProperty aProp;
                try
                {
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core's `Rotation_VH` value holder rather than a plain number.
                    aProp = new AngleProperty(obj.Rotation_VH);
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return aProp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prevValue = obj.Rotation_VH;
                    // The wrapper's value holder is stored as-is, and `prevValue` keeps the holder
                    // that was in place before, for the storage command.
                    var newValue = value.GetValueHolder();

                    // Same reflective write, editor check and storage command as the Selectable
                    // setter, here on `Rotation_VH`.
                    var hpdProperty = obj.GetType().GetProperty("Rotation_VH");
                    hpdProperty.SetValue(obj, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stringEditor = hpdProperty.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        stringEditor = string.Empty;
                    }

                    InvokePropertyStorageCommand(obj, hpdProperty.Name, prevValue, newValue, stringEditor);

                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale of the symbol.
        /// </summary>
        public override DecimalProperty Scale
        {
            get
            {
                DecimalProperty dProp;
                try
                {
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Like Rotation, Scale wraps the core's value holder, here `Scale_VH`.
                    dProp = new DecimalProperty(obj.Scale_VH);
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return dProp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prevValue = obj.Scale_VH;
                    // The holder from the wrapper replaces the old one; the previous holder goes
                    // to the storage command below.
                    var newValue = value.GetValueHolder();

                    var hpdProperty = obj.GetType().GetProperty("Scale_VH");
                    hpdProperty.SetValue(obj, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stringEditor = hpdProperty.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        stringEditor = string.Empty;
                    }

                    InvokePropertyStorageCommand(obj, hpdProperty.Name, prevValue, newValue, stringEditor);

                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets if DisplayConfigurations are applied or not.
        /// There are cases where you do not want displayconfigurations to be applied.
        /// </summary>
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty aProp;
                try
                {
                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name differs from the core property it maps to,
                    // `AvoidApplyDisplayConfiguration`.
                    aProp = new BooleanProperty(obj.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return aProp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prevValue = obj.AvoidApplyDisplayConfiguration;
                    // Like Selectable, this requires `value.Value` to be a boxed bool, or the cast
                    // throws.
                    var newValue = (bool)value.Value;

                    // The string here must name the core property
                    // `AvoidApplyDisplayConfiguration`, not the API name
                    // `AvoidDisplayConfiguration`.
                    var hpdProperty = obj.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    hpdProperty.SetValue(obj, newValue);
                    object[] attributes = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string stringEditor = hpdProperty.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        stringEditor = string.Empty;
                    }

                    InvokePropertyStorageCommand(obj, hpdProperty.Name, prevValue, newValue, stringEditor);

                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal BaseNbPartSymbol(string id) : base(id)
        {
        }

        /// <summary>
        /// Helper method to get the HpD object 
        /// </summary>        
        internal OccBaseNailWorkSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every getter and setter of this class fails here until `HpdApi` reports
            // `Initialized`.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The `as` cast gives null when the found occurrence is not an
            // `OccBaseNailWorkSymbol`, so a wrong type is reported the same way as a missing ID.
            var obj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccBaseNailWorkSymbol;

            if (obj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var occ = obj as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
            // An occurrence no longer registered with its parent organizer is treated as deleted,
            // except for `OccBaseNailStatic` instances, which pass this check even when
            // unregistered.
            if (obj != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !((occ as OccBaseNailStatic) is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return obj;
        }

        /// <summary>
        /// Helper method to release the HpD object 
        /// </summary>
        internal void HpdAccessEnd(OccBaseNailWorkSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the object's current ID back into `_ID`, so later lookups use the ID the
                // core object now holds.
                _ID = hpdObject.ID;
            }
        }
    }
}
