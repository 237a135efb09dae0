/*
 * Exposes one cable-wire occurrence of a cable drawing through the public API while storing only
 * its ID. Most accessors follow the same sequence. HpdAccessBegin resolves the live core object,
 * one of its members is read or written, and HpdAccessEnd copies the core object's ID back into
 * the wrapper. Writable members set the core property through reflection and then pass the old and
 * new values to InvokePropertyStorageCommand. User-defined properties are handed out as a
 * BindingList whose change event is wired to ChangeUserDefinedProperties. Exceptions raised inside
 * the accessors are passed through ExceptionResolver.ResolveAllExceptions before they are
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Instances are built internally from an occurrence ID alone and cache no property values.
    /// Every read therefore reflects the core object at that moment. A missing, mismatched or
    /// deleted occurrence shows up as an exception on the next access rather than when the wrapper
    /// is created.
    /// </summary>
    public class OccCdCableWire : BaseCdDrawableOccurrence, I2DStyleableOccurrence, ICdControlPath, IReadOnlyElectricalOptionsMember
    {
        /// <summary>
        /// The getter builds a new list on each read, so two reads return two separate list
        /// objects. Only the list returned by a given read is subscribed to
        /// ChangeUserDefinedProperties.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var properties = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes one entry, keyed by its PropertyName, with its
                    // value converted by ApiObjectFactory.CreateApiProperty. The entries keep the
                    // order of the core collection.
                    properties = new BindingList<ApiProperties.UserDefinedProperty>(hpdObject.Properties
                        .Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName,
                            ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Raising list events is switched on before subscribing, so a caller who adds
                    // to or removes from the returned list triggers ChangeUserDefinedProperties.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    // The list is fully built before the access is closed. If the projection
                    // throws, HpdAccessEnd is skipped and the resolver's exception propagates
                    // instead.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return properties;
            }
            // The setter replaces the whole set of user-defined properties; it does not merge with
            // the existing ones.
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property. For example, two TextProperty entries named
                    // "Code" throw, while a TextProperty and a BooleanProperty both named "Code"
                    // are accepted. The check runs before the core object is touched, so a
                    // rejected list changes nothing. A null list makes ToList throw, and that
                    // exception also goes through the resolver.
                    if (value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException(
                            "Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A fresh PropertyList is assigned rather than the existing one being edited.
                    // Any core property missing from value is dropped.
                    var props = new Core.Props.Collections.PropertyList();
                    props.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = props;
                    // Listeners of PropGrid_Update are notified, with the parent organizer and the
                    // member name as arguments. Unlike the single-value setters, no storage
                    // command is recorded for this change.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update,
                        null, hpdObject.ParentOrganizer, nameof(hpdObject.Properties));
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Wraps the core Selectable flag in a BooleanProperty on read. On write, the flag is set
        /// on the core object and recorded as a storage command.
        /// </summary>
        public API.ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // The null check runs before the core object is resolved, so a null value
                    // fails without touching the occurrence.
                    Common.Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Selectable;
                    // The cast fails if value.Value does not hold a bool, and the resolver reports
                    // that failure. In that case the core object is not modified.
                    var newValue = (bool)value.Value;

                    // The value is set through reflection using the property's name, so the core
                    // property's own setter runs together with any logic it contains.
                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.Selectable));
                    prop.SetValue(hpdObject, newValue);

                    // setterName stays as the property name only when the core property carries an
                    // EditorAttribute, including an inherited one. Otherwise it is emptied before
                    // being passed to the storage command.
                    var propAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string setterName = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                        setterName = string.Empty;
                    // The old value was read before the reflective set. This lets the storage
                    // command receive both states of the change.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, setterName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Backed by the core LineW_VH value holder. It uses the same write sequence as Selectable,
        /// except that the new value comes from value.GetValueHolder() instead of a bool cast.
        /// </summary>
        public API.ApiProperties.LengthProperty LineThickness
        {
            get
            {
                ApiProperties.LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.LengthProperty(hpdObject.LineW_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.LineW_VH;
                    var newValue = value.GetValueHolder();

                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.LineW_VH));
                    prop.SetValue(hpdObject, newValue);

                    var propAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string setterName = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                        setterName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, setterName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Reads and writes the core AvoidApplyDisplayConfiguration flag, using the same reflective
        /// write and storage-command sequence as Selectable.
        /// </summary>
        public API.ApiProperties.BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.AvoidApplyDisplayConfiguration));
                    prop.SetValue(hpdObject, newValue);

                    var propAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string setterName = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                        setterName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, setterName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Delegates to GetElectricalOptions with no try/catch of its own. Any exceptions from that
        /// call are therefore not routed through the resolver in this accessor.
        /// </summary>
        public System.Collections.Generic.IList<API.ApiProperties.ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
        }

        /// <summary>
        /// Reads and writes the core ColorMajor value, not the insulation color exposed by
        /// LibraryColor.
        /// </summary>
        public API.ApiProperties.ColorProperty Color
        {
            get
            {
                ApiProperties.ColorProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.ColorProperty(hpdObject.ColorMajor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.ColorMajor;
                    // The API value is unwrapped as a System.Drawing.Color and converted into the
                    // core FlexColor type before it is stored.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.ColorMajor));
                    prop.SetValue(hpdObject, newValue);

                    var propAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string setterName = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                        setterName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, setterName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only view of the core Length_VH value holder; the API offers no setter for it.
        /// </summary>
        public API.ApiProperties.LengthProperty Length
        {
            get
            {
                ApiProperties.LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only, wrapping the core OutsideDiameter_VH value holder in a LengthProperty.
        /// </summary>
        public API.ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                ApiProperties.LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only text taken from the core ElClass member.
        /// </summary>
        public API.ApiProperties.TextProperty ElectricalClass
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.ElClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only text taken from the core Strands member.
        /// </summary>
        public API.ApiProperties.TextProperty Strands
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.Strands);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only flag taken from the core Insulation member.
        /// </summary>
        public API.ApiProperties.BooleanProperty Insulation
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.BooleanProperty(hpdObject.Insulation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Reads the core WireInsulationColor, which is separate from the writable ColorMajor
        /// behind Color.
        /// </summary>
        public API.ApiProperties.ColorProperty LibraryColor
        {
            get
            {
                ApiProperties.ColorProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.ColorProperty(hpdObject.WireInsulationColor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only area built from the core CoreSize_VH value holder.
        /// </summary>
        public API.ApiProperties.AreaProperty CrossSection
        {
            get
            {
                ApiProperties.AreaProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.AreaProperty(hpdObject.CoreSize_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only wrapper around the core Resistivity value.
        /// </summary>
        public API.ApiProperties.ResistivityProperty Resistivity
        {
            get
            {
                ApiProperties.ResistivityProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.ResistivityProperty(hpdObject.Resistivity);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only wrapper around the core MaxVoltage value.
        /// </summary>
        public API.ApiProperties.VoltageProperty MaximalVoltage
        {
            get
            {
                ApiProperties.VoltageProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.VoltageProperty(hpdObject.MaxVoltage);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only wrapper around the core MaxCurrent value.
        /// </summary>
        public API.ApiProperties.CurrentProperty MaximalCurrent
        {
            get
            {
                ApiProperties.CurrentProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.CurrentProperty(hpdObject.MaxCurrent);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only decimal built from the core MinBendRadius member.
        /// </summary>
        public API.ApiProperties.DecimalProperty MinimalBendingRadiusFactor
        {
            get
            {
                ApiProperties.DecimalProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.DecimalProperty(hpdObject.MinBendRadius);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Uses the core ConnectedPinsUI text rather than any raw pin data.
        /// </summary>
        public API.ApiProperties.TextProperty ConnectedPins
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.ConnectedPinsUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Uses the core ImprintUI text.
        /// </summary>
        public API.ApiProperties.TextProperty Imprint
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.ImprintUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only text taken from the core SeparationCode member.
        /// </summary>
        public API.ApiProperties.TextProperty SeparationCode
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.SeparationCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only text taken from the core MaterialCode member.
        /// </summary>
        public API.ApiProperties.TextProperty MaterialCode
        {
            get
            {
                ApiProperties.TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    value = new ApiProperties.TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Internal only, so API callers obtain instances from the library rather than constructing
        /// them. The ID is handed to the base class, which keeps it in _ID.
        /// </summary>
        internal OccCdCableWire(string id) : base(id)
        {
        }


        /// <summary>
        /// Called at the start of every accessor above; all of its checks must pass before any
        /// member is read or written. It first requires the API to be in the Initialized state. It
        /// then looks the ID up among core occurrences and requires the result to be a cable wire
        /// that its parent organizer still has registered.
        /// </summary>
        internal OccCCableWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The lookup returns a base occurrence, and the "as" cast yields null for an ID that
            // is unknown or that belongs to an occurrence of another kind. Both cases end in the
            // ObjectInvalidException below.
            OccCCableWire hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCCableWire;

            if (hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException(
                    $"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An occurrence its parent organizer no longer registers is treated as deleted from
            // the document. The exception is an OccBaseNailStatic, which passes even when
            // unregistered.
            if (hpdObject != null
                && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject)
                && !(hpdObject is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic) )
            {
                throw new Exceptions.OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Called after a successful read or write to copy the core object's ID back into _ID, so
        /// the wrapper follows the core object if its ID differs. A null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCCableWire hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Fulfils ICdControlPath by delegating to GetControlPointsCd. Like ElectricalOptions, it
        /// has no local exception resolution.
        /// </summary>
        public IReadOnlyList<ICdControlPoint> GetControlPoints()
        {
            return this.GetControlPointsCd();
        }
    }
}
