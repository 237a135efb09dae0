using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using API = QUADATO.Harness.API;
using QUADATO.Harness.API.Internal;
using hProps = QUADATO.Harness.Core.Props;
using hEvents = QUADATO.Harness.Core.Events;
using System;

using hOccs = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// This class represents wire in harness diagram.
    /// </summary>
    public class OccCdWire : BaseCdDrawableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember, ICdOverriddenDirection
    {
        #region IReadOnlyElectricalOptionsMember Members

        /// <summary>
        /// Computed on every access, so the list reflects the options at the time of the call.
        /// </summary>
        public IList<ApiProperties.ElectricalOption> ElectricalOptions { get => this.GetElectricalOptions(); }

        #endregion IReadOnlyElectricalOptionsMember Members

        /// <summary>
        /// This function returns all pins connected to the wire.
        /// </summary>
        /// <returns> List of OccCdPin objects.</returns>
        public IEnumerable<OccCdPin> GetConnectedPins()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // The query is lazy, so the factory lookups run only when the caller enumerates
                // the result, after HpdAccessEnd and outside this try block. Any exception raised
                // then reaches the caller without going through ExceptionResolver. Each
                // enumeration runs the lookups again against the current children.
                IEnumerable<OccCdPin> pins = hpdObject.Children.OfType<hOccs.CableDrawing.OccCPin>().Select(p => _occFactory.GetApiOccurrence(p) as OccCdPin);

                HpdAccessEnd(hpdObject);

                return pins;
            }
            catch (Exception exc)
            {
                // Errors from the lookup are converted into API exceptions. Errors from later
                // enumeration are not.
                throw ExceptionResolver.ResolveAllExceptions(exc);
            }
        }

        /// <summary>
        /// This function returns all control points of a graphical wire. Control points represent the routing path of a graphical wire.
        /// </summary>
        /// <returns>List of control points</returns>
        public IReadOnlyList<ICdControlPoint> GetControlPoints()
        {
            // Control points are resolved through the shared 2D control-path helper rather than
            // through this class's own access methods.
            return ControlPath2DExtension.GetControlPointsCd(this);
        }

        /// <summary>
        /// Gets or sets user defined property table
        /// </summary>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var ret = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This builds a fresh snapshot of the stored properties on every read, so two
                    // reads return two independent lists.
                    ret = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>(hpdObject.Properties.Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    ret.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so the initial items raise
                    // no change. Later edits to this returned list go through
                    // ChangeUserDefinedProperties rather than being lost with the snapshot.
                    ret.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Duplicates are keyed on name plus property type, so two entries with the
                    // same name but different property types are accepted. The check runs before
                    // HpdAccessBegin, so a rejected list leaves the stored properties untouched. A
                    // null value fails here at ToList, and that failure is passed through
                    // ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var list = new hProps.Collections.PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // This replaces the whole property list rather than merging into it, so any
                    // entry missing from value is removed from the occurrence.
                    hpdObject.Properties = list;
                    // Raises the PropGrid_Update event on the object's organizer with the
                    // member name "Properties", after the new list is already assigned.
                    Singleton<hEvents.EventProvider>.Instance.Invoke(hEvents.NamedEvents.PropGrid_Update, null,
                        hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Producer data object
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return GetSupplier();
            }
        }

        /// <summary>
        /// Manufacturer data object
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return GetManufacturer();
            }
        }

        /// <summary>
        /// Defines whether the wire can be selected (clicked) or not (only with select-all command). There is no possibility to (de)select individual objects. 
        /// </summary>
        /// <value>
        /// Get returns <see cref="ApiProperties.BooleanProperty"/>. Set needs <see cref="ApiProperties.BooleanProperty"/> as value argument.
        /// </value>
        /// <example>
        /// Example below shows how to change Selectable.
        /// <code language="cs">
        /// using QUADATO.Harness.API;
        /// using QUADATO.Harness.API.Occurrences.CableDrawing;
        /// 
        /// namespace Programming_in_C_Sharp
        /// {
        ///     class MyPlugin
        ///     {
        ///         // This method must be called from main
        ///         private void ChangeWireSelectability(API.OccCdWire wire)
        ///         {
        ///             wire.Selectable = new API.ApiProperties.BooleanProperty(true);   // Set to selectable
        ///         }
        ///     }
        /// }
        /// </code>
        /// </example>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read builds a new BooleanProperty from the current flag. Changing the
                    // returned object does not change the wire.
                    ret = new ApiProperties.BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }

            set
            {
                try
                {
                    // A null value is rejected before the underlying object is touched, so nothing
                    // is written or recorded.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    hOccs.CableDrawing.OccCWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the reflective write, so the recorded command
                    // holds both states and can restore the earlier one.
                    bool oldVal = hpdObject.Selectable;
                    bool newVal = value.Value;
                    // The property is looked up by its literal name, so renaming the underlying
                    // member makes hpdProp null and the write fails.
                    var hpdProp = hpdObject.GetType().GetProperty("Selectable");
                    hpdProp.SetValue(hpdObject, newVal);
                    var attributes = hpdProp.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    String attributeName = hpdProp.Name;
                    // A property without an EditorAttribute is recorded with an empty attribute
                    // name instead of its own name. The property name passed separately is
                    // unaffected.
                    if (attributes == null || attributes.Length == 0)
                        attributeName = string.Empty;
                    // The value is already written at this point. This call records the old and
                    // new pair as a property-storage command.
                    this.InvokePropertyStorageCommand(hpdObject, hpdProp.Name, oldVal, newVal, attributeName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Line thickness of the wire.
        /// </summary>
        /// <value>
        /// Get returns <see cref="ApiProperties.LengthProperty"/>. Set needs <see cref="ApiProperties.LengthProperty"/> as value argument.
        /// </value>
        /// <example>
        /// Example below shows how to change wire line thickness.
        /// <code language="cs">
        /// using QUADATO.Harness.API;
        /// using QUADATO.Harness.API.Occurrences.CableDrawing;
        /// 
        /// namespace Programming_in_C_Sharp
        /// {
        ///     class SampleClass
        ///     {
        ///         // This method must be called from main
        ///         private void ChangeWireThickness(API.OccCdWire wire)
        ///         {
        ///             wire.LineThickness = new API.ApiProperties.LengthProperty(1000);  // Set line thickness.
        ///         }
        ///     }
        /// }
        /// </code>
        /// </example>
        public API.ApiProperties.LengthProperty LineThickness
        {
            get
            {
                API.ApiProperties.LengthProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Returns a new LengthProperty over the current line-width value holder.
                    // Assigning LineThickness is the only way to change it.
                    ret = new ApiProperties.LengthProperty(hpdObject.LineW_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }

            set
            {
                try
                {
                    // A null length is rejected before any write or recorded change.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    hOccs.CableDrawing.OccCWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous value holder is kept before the write, so the recorded command
                    // can restore it.
                    hProps.ValueHolder oldVal = hpdObject.LineW_VH;
                    hProps.ValueHolder newVal = value.GetValueHolder();
                    // The reflective lookup must match the underlying member name "LineW_VH"
                    // exactly.
                    var hpdProp = hpdObject.GetType().GetProperty("LineW_VH");
                    hpdProp.SetValue(hpdObject, newVal);
                    var attributes = hpdProp.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    String attributeName = hpdProp.Name;
                    // With no EditorAttribute on the property, the attribute name passed on is
                    // empty.
                    if (attributes == null || attributes.Length == 0)
                        attributeName = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, hpdProp.Name, oldVal, newVal, attributeName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Defines whether display configuration will be applied to the wire or not.
        /// </summary>
        /// <value>
        /// Get returns <see cref="ApiProperties.BooleanProperty"/>. Set needs <see cref="ApiProperties.BooleanProperty"/> as value argument.
        /// </value>
        /// <example>
        /// Example below shows how to change AvoidDisplayConfiguration.
        /// <code language="cs">
        /// using QUADATO.Harness.API;
        /// using QUADATO.Harness.API.Occurrences.CableDrawing;
        /// 
        /// namespace Programming_in_C_Sharp
        /// {
        ///     class SampleClass
        ///     {
        ///         // This method must be called from main
        ///         private void ChangeWireDisplayability(API.OccCdWire wire)
        ///         {
        ///             wire.AvoidDisplayConfiguration = new API.ApiProperties.BooleanProperty(true);  // Set to display wire with its individual properties.
        ///         }
        ///     }
        /// }
        /// </code>
        /// </example>
        public API.ApiProperties.BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                API.ApiProperties.BooleanProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ApiProperties.BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }

            set
            {
                try
                {
                    // A null value stops the setter before the underlying flag changes.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    hOccs.CableDrawing.OccCWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The earlier flag is captured before SetValue so the change can be recorded
                    // with both values.
                    bool oldVal = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newVal = value.Value;
                    var hpdProp = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    hpdProp.SetValue(hpdObject, newVal);
                    var attributes = hpdProp.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    String attributeName = hpdProp.Name;
                    if (attributes == null || attributes.Length == 0)
                        attributeName = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, hpdProp.Name, oldVal, newVal, attributeName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Defines the display color of the wire.
        /// </summary>
        public API.ApiProperties.ColorProperty Color
        {
            get
            {
                API.ApiProperties.ColorProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ApiProperties.ColorProperty(hpdObject.ColorMajor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }

            set
            {
                try
                {
                    // A null colour is rejected before the object is fetched.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    hOccs.CableDrawing.OccCWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous colour is captured before the write for the recorded command.
                    FlexColor oldVal = hpdObject.ColorMajor;
                    // The incoming colour value is wrapped in a new FlexColor, so the stored and
                    // recorded new value is that wrapper rather than the API property.
                    FlexColor newVal = new FlexColor((System.Drawing.Color)value.Value);
                    var hpdProp = hpdObject.GetType().GetProperty("ColorMajor");
                    hpdProp.SetValue(hpdObject, newVal);
                    var attributes = hpdProp.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    String attributeName = hpdProp.Name;
                    if (attributes == null || attributes.Length == 0)
                        attributeName = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, hpdProp.Name, oldVal, newVal, attributeName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Length represented by control path.
        /// </summary>
        /// <value>
        /// Get returns <see cref="ApiProperties.LengthProperty"/>. 
        /// </value>
        /// <example>
        /// Example below shows how to write the length of a wire
        /// <code language="cs">
        /// using QUADATO.Harness.API;
        /// using QUADATO.Harness.API.Occurrences.CableDrawing;
        /// 
        /// namespace Programming_in_C_Sharp
        /// {
        ///     class SampleClass
        ///     {
        ///         // This method must be called from main
        ///         private void WriteWireLength(API.OccCdWire wire)
        ///         {
        ///             System.Diagnostics.Debug.WriteLine("Wire ID: " + wire.ID + "; Length: " + wire.Length.Value);
        ///         }
        ///     }
        /// }
        /// </code>
        /// </example>
        public API.ApiProperties.LengthProperty Length
        {
            get
            {
                API.ApiProperties.LengthProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: the length follows the control path and has no setter here.
                    ret = new ApiProperties.LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }
        }

        /// <summary>
        /// Outer diameter of the wire.
        /// </summary>
        public API.ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                API.ApiProperties.LengthProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only outer diameter, wrapped fresh on every read.
                    ret = new ApiProperties.LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }
        }

        /// <summary>
        /// Cross section of the wire.
        /// </summary>
        public API.ApiProperties.AreaProperty CrossSection
        {
            get
            {
                API.ApiProperties.AreaProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only cross section, taken from the core-size value holder.
                    ret = new ApiProperties.AreaProperty(hpdObject.CoreSize_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }
        }

        /// <summary>
        /// Defines separation code for wires.
        /// </summary>
        public API.ApiProperties.TextProperty SeparationCode
        {
            get
            {
                API.ApiProperties.TextProperty ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only separation code, wrapped as a new TextProperty on each read.
                    ret = new ApiProperties.TextProperty(hpdObject.SeparationCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }

                return ret;
            }
        }

        /// <summary>
        /// Defines overridden direction.
        /// </summary>
        public ApiBendEdgeDirection OverriddenDirection
        {
            get
            {
                // Both directions are delegated to the control-path helper, so validation of the
                // value happens there.
                return ControlPath2DExtension.GetOverriddenDirection(this);
            }

            set
            {
                ControlPath2DExtension.SetOverriddenDirection(this, value);
            }
        }

        /// <summary>
        /// Instances are created only inside the API. The wrapper keeps just the ID and resolves
        /// the underlying object on each access.
        /// </summary>
        internal OccCdWire(string id) : base(id)
        {
        }

        internal hOccs.CableDrawing.OccCWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API must be initialized before any lookup. Otherwise every member of this wire
            // throws HpdApiNotInitializedException.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException();

            // The cast yields null when the ID belongs to an occurrence of another type, which is
            // reported the same way as a missing ID.
            var o = QUADATO.Harness.ProjectCore.SelfControler<hOccs.BaseOccurrence>.FindInstance(_ID) as hOccs.CableDrawing.OccCWire;

            if (o == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Check if occ is deleted (not in ObjectOrganizer)
            var bocc = o as hOccs.BaseOccurrence;
            // An object that still exists but is no longer registered in its organizer counts as
            // deleted. Static nailboard occurrences are exempt from this check and pass through.
            if (o != null && !bocc.ParentOrganizer.IsOccRegistered(bocc) && !(bocc is hOccs.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return o;
        }
        internal void HpdAccessEnd(hOccs.CableDrawing.OccCWire hpdObject)
        {
            if (hpdObject != null)
            {
                // The stored ID is refreshed from the underlying object after every access, so
                // later calls look up whatever ID that object now has.
                _ID = hpdObject.ID;
            }
        }
    }
}
