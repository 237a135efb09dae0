/*
 * Exposes a ribbon cable from the HPD object model (an OccFlatCable found by the stored _ID) as an
 * API object. The members that touch HPD directly call HpdAccessBegin to get the live object, read
 * or write it, then call HpdAccessEnd, which copies the object's ID back into _ID. Any exception
 * inside those try blocks is passed through ExceptionResolver.ResolveAllExceptions and the result
 * is rethrown. The InBom, Selectable, ElClass and SeparationCode setters write the HPD property
 * through reflection and then hand the old and new values to InvokePropertyStorageCommand. The
 * other members delegate to extension helpers and pass this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using ElectricalOption = QUADATO.Harness.API.ApiProperties.ElectricalOption;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk {
    /// <summary>
    /// OccWdRapidRibbonCable.cs
    /// Purpose:
    /// API Layer for workdesk occurrences (Occ)
    /// Tasks:
    /// - Define objects properties
    /// - Define API methods for workdesk occurrences
    /// - Mapping API ID and HPD occurrences ID
    /// - Supporting of HPD access
    /// </summary>
    public class OccWdRapidRibbonCable : BaseWdOccurrence, IOccRapidRibbonCable, IRibbonCable, IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IWireHarnessAddable, IReconnectable, IComplexEntityAddable, IElectricalOptionsMember, IReplaceable<LibRibbonCable>, ICableTieHost, IWireHost, IExportable3D, IRPAddWire {
        
        #region | API - Methods |
        
        /// <summary>
        /// Reconnects this ribbon cable.
        /// </summary>
        /// <param name="from">The pin from which the occurrence should be reconnected.</param>
        /// <param name="to">The pin to which the occurrence should be reconnected.</param>
        public void Reconnect(API.Occurrences.Interfaces.IPinBase from, API.Occurrences.Interfaces.IPinBase to) {
            // The try covers the whole reconnect, so any failure in the helper reaches the caller
            // only in the form produced by ExceptionResolver.
            try {
                // The helper gets this instance as well as the two pins, so it can resolve the
                // cable through this object's own ID.
                ReconnectableExtensions.ReconnectRibbonCable(this, from, to);
            } catch (Exception e) {
                throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
            }
        }
        
        /// <summary>
        /// Adds a new wire to this ribbon cable.
        /// </summary>
        public IWireCommon RapidPartAddWire() {
            // There is no try/catch here, unlike Reconnect, so any exception from AddWire reaches
            // the caller exactly as thrown.
            return RapidPartExtension.AddWire(this);
        }
        
        /// <summary>
        /// Gets <see cref="OccSuperPin" />  list(pins) connected to this ribbon cable.
        /// </summary>
        public IEnumerable<API.Occurrences.Interfaces.IPinBase> GetConnectedPins() {
            // The list is created before HPD access, so a cable with no matching super pins
            // returns an empty list, not null.
            List<API.Occurrences.Interfaces.IPinBase> result = new List<API.Occurrences.Interfaces.IPinBase>();
            try {
                // The Full request is used here, while the scalar properties below use Common,
                // because the pin collection of the cable is read.
                OccFlatCable hpdRibbonCable = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The query is deferred, so GetSuperPins is enumerated and filtered only inside
                // the foreach below, while the HPD object is held. Pins that are OccInLineSuperPin
                // instances are left out of the result.
                IEnumerable<OccSuperPin> hpdSuperPins = from sp in hpdRibbonCable.GetSuperPins()
                                                        where !(sp is OccInLineSuperPin)
                                                        select sp;
                foreach (OccSuperPin hPin in hpdSuperPins) {
                    // The factory maps each HPD pin to its API wrapper. If it returns an object
                    // that is not an IPinBase, the cast throws InvalidCastException, and the catch
                    // block converts it like any other error.
                    API.Occurrences.Interfaces.IPinBase pin = (API.Occurrences.Interfaces.IPinBase) _occFactory.GetApiOccurrence(hPin);
                    result.Add(pin);
                }
                // This call is reached only when every pin was mapped without error. If anything
                // throws, _ID is not refreshed from the HPD object.
                HpdAccessEnd(hpdRibbonCable);
                
                return result;
            } catch (Exception e) {
                throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
            }
        }
        
        /// <summary>
        /// Gets the control points of the ribbon cable path.
        /// </summary>
        public IList<IControlPoint> GetControlPoints() {
            // The cast makes the call bind to GetControlPointsOfPath on the API IControlPath
            // interface, the one aliased in the using directives.
            return ((IControlPath) this).GetControlPointsOfPath();
        }
        
        /// <summary>
        /// Gets the branches of this ribbon cable.
        /// </summary>
        public List<RibbonCableBranchInfo> GetBranches() {
            // Branch data is built entirely by the extension helper from this instance; this class
            // does no HPD access of its own here.
            return OccRibbonCableExtension.GetBranches(this);
        }
        #endregion
        
        #region | API - Properties |
        
        /// <summary>
        /// Gets the wires of this ribbon cable.
        /// </summary>
        public IEnumerable<IWireCommon> Wires {
            get {
                // Each read calls the helper again, so the sequence reflects the HPD state at the
                // moment of the call and is not cached in this object.
                return OccRibbonCableExtension.GetWires(this);
            }
        }
        
        /// <summary>
        /// This override routes both the getter and the setter through the shared
        /// user-defined-property helper, using this instance as the target.
        /// </summary>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties {
            get {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }
        
        public IOccWireHarness WireHarness {
            get {
                // The harness lookup and assignment are both left to WireHarnessAddableExtensions,
                // and no null check is done in this class.
                return WireHarnessAddableExtensions.GetWireHarness(this);
            }
            set {
                WireHarnessAddableExtensions.SetWireHarness(this, value);
            }
        }
        
        public IList<ElectricalOption> ElectricalOptions {
            get {
                return ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            }
            set {
                // A null list is rejected before the helper runs. The getter has no such check
                // because it only reads.
                Validations.ValidateNonNullArguments(() => value);
                ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }
        
        public ApiProperties.TextProperty ProductColor {
            get {
                return this.GetProductColor();
            }
            set {
                // Like the properties that follow, this setter checks for null first and then
                // hands the property object to an extension method on this instance. Any further
                // validation happens in that method.
                Validations.ValidateNonNullArguments(() => value);
                this.SetProductColor(value);
            }
        }
        
        public ApiProperties.TimeProperty LeadTime {
            get {
                return this.GetLeadTime();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetLeadTime(value);
            }
        }
        
        public ApiProperties.TemperatureProperty Temperature {
            get {
                return this.GetTemperature();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetTemperature(value);
            }
        }
        
        public ApiProperties.DecimalProperty QuantityPerPack {
            get {
                return this.GetQuantityPerPack();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetQuantityPerPack(value);
            }
        }
        
        public ApiProperties.CurrencyProperty CostPerUnit {
            get {
                return this.GetCostPerUnit();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetCostPerUnit(value);
            }
        }
        
        public ApiProperties.LengthDensityProperty WeightPerUnit {
            get {
                return this.GetWeightPerUnit();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetWeightPerUnit(value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the occurrence will be shown in the bill of materials.
        /// </summary>
        public ApiProperties.BooleanProperty InBom {
            get {
                // The variable starts as null so it is declared outside the try. HpdAccessEnd is
                // called only on the success path.
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.BooleanProperty result;
                try {
                    // Common is enough here because only a scalar flag is read.
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The raw bool from HPD is wrapped in a new BooleanProperty on every read, so
                    // changing the returned object does not write back.
                    result = new ApiProperties.BooleanProperty(hpdBaseOccurrence.InBom);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
            set {
                // The setter follows a fixed order: null check, lookup of the HPD object, capture
                // of the old value, reflective write, then the storage command with both values.
                OccFlatCable hpdBaseOccurrence = null;
                try {
                    // Setting validation
                    Validations.ValidateNonNullArguments(() => value);
                    // Getting HPD object for requiring data
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Getting the old value for command storage
                    var oldValue = hpdBaseOccurrence.InBom;
                    // Setting a new value
                    var newValue = (bool) value.Value;
                    // The HPD property is looked up by its name as a string. If no public property
                    // matches that name, GetProperty returns null and the next line throws, which
                    // the catch block converts.
                    var hpdProperty = hpdBaseOccurrence.GetType().GetProperty("InBom");
                    // The new value comes from unboxing value.Value to bool. A null Value throws
                    // NullReferenceException and a non-bool throws InvalidCastException, in both
                    // cases before HPD is changed.
                    hpdProperty.SetValue(hpdBaseOccurrence, newValue);
                    // The inherit flag set to true also finds an EditorAttribute declared on a
                    // base class property.
                    var attrEditor = hpdProperty.GetCustomAttributes(typeof (EditorAttribute), true);
                    var editorName = hpdProperty.Name;
                    // editorName stays as the property name only when an EditorAttribute is
                    // present. For example, if "InBom" carries no EditorAttribute, the command
                    // receives an empty string instead of "InBom".
                    if ((attrEditor == null) || (attrEditor.Length == 0)) {
                        editorName = string.Empty;
                    }
                    // The command is invoked after the value has already been written, with the
                    // old value captured before the write, so it records the change instead of
                    // applying it.
                    InvokePropertyStorageCommand(hpdBaseOccurrence, hpdProperty.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the occurrence can be selected.
        /// </summary>
        public ApiProperties.BooleanProperty Selectable {
            // The getter follows the same pattern as InBom: a fresh wrapper around the current HPD
            // flag.
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.BooleanProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdBaseOccurrence.Selectable);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
            set {
                OccFlatCable hpdBaseOccurrence = null;
                try {
                    // Setting validation
                    Validations.ValidateNonNullArguments(() => value);
                    // Getting HPD object for requiring data
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Getting the old value for command storage
                    var oldValue = hpdBaseOccurrence.Selectable;
                    // Setting a new value
                    var newValue = (bool) value.Value;
                    // The reflection name must match the HPD property exactly. The old value above
                    // was read directly from that same property, so both refer to the same data.
                    var hpdProperty = hpdBaseOccurrence.GetType().GetProperty("Selectable");
                    hpdProperty.SetValue(hpdBaseOccurrence, newValue);
                    var attrEditor = hpdProperty.GetCustomAttributes(typeof (EditorAttribute), true);
                    var editorName = hpdProperty.Name;
                    if ((attrEditor == null) || (attrEditor.Length == 0)) {
                        editorName = string.Empty;
                    }
                    // The old value was read before the write, so the command receives the values
                    // from before and after the change.
                    InvokePropertyStorageCommand(hpdBaseOccurrence, hpdProperty.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
            }
        }
        
        public ApiProperties.BooleanProperty Exportable3D {
            get {
                // Unlike InBom and Selectable, this flag is read and written by an extension
                // method and does not go through the reflective storage-command path of this
                // class.
                return this.GetExportable3D();
            }
            set {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }
        
        /// <summary>
        /// Gets or sets electric class.
        /// </summary>
        public ApiProperties.TextProperty ElClass {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.TextProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The text from the HPD ElClass property is wrapped as it is. A null there
                    // becomes a TextProperty holding null.
                    result = new ApiProperties.TextProperty((hpdBaseOccurrence as OccFlatCable).ElClass);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
            set {
                OccFlatCable hpdBaseOccurrence = null;
                try {
                    // Setting validation
                    Validations.ValidateNonNullArguments(() => value);
                    // Getting HPD object for requiring data
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Getting the old value for command storage
                    var oldValue = hpdBaseOccurrence.ElClass;
                    // Setting a new value
                    var newValue = (string) value.Value;
                    // The new value is cast to string from value.Value. A null Value casts to a
                    // null string and is written as it is, and a value of another type throws
                    // InvalidCastException.
                    var hpdProperty = hpdBaseOccurrence.GetType().GetProperty("ElClass");
                    hpdProperty.SetValue(hpdBaseOccurrence, newValue);
                    var attrEditor = hpdProperty.GetCustomAttributes(typeof (EditorAttribute), true);
                    var editorName = hpdProperty.Name;
                    if ((attrEditor == null) || (attrEditor.Length == 0)) {
                        editorName = string.Empty;
                    }
                    // Old and new class strings go to the storage command along with the property
                    // name and the editor name found just above.
                    InvokePropertyStorageCommand(hpdBaseOccurrence, hpdProperty.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
            }
        }

        /// <summary>
        /// Gets or sets the separation code of the ribbon cable.
        /// </summary>
        public ApiProperties.TextProperty SeparationCode {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.TextProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The HPD SeparationCode is read directly through the typed property, while
                    // the setter below reaches the same property through reflection.
                    result = new ApiProperties.TextProperty(hpdBaseOccurrence.SeparationCode);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
            set {
                OccFlatCable hpdBaseOccurrence = null;
                try {
                    // Setting validation
                    Validations.ValidateNonNullArguments(() => value);
                    // Getting HPD object for requiring data
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Getting the old value for command storage
                    var oldValue = hpdBaseOccurrence.SeparationCode;
                    // Setting a new value
                    var newValue = (string) value.Value;
                    // The name string passed to GetProperty has to stay identical to the HPD
                    // property read into oldValue above, or the command would record mismatched
                    // data.
                    var hpdProperty = hpdBaseOccurrence.GetType().GetProperty("SeparationCode");
                    hpdProperty.SetValue(hpdBaseOccurrence, newValue);
                    var attrEditor = hpdProperty.GetCustomAttributes(typeof (EditorAttribute), true);
                    var editorName = hpdProperty.Name;
                    if ((attrEditor == null) || (attrEditor.Length == 0)) {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdBaseOccurrence, hpdProperty.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
            }
        }
        
        /// <summary>
        /// Gets the size of the ribbon cable.
        /// </summary>
        public ApiProperties.TextProperty Size {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.TextProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The size comes from the HPD PG_FCSize property. There is no setter, so the
                    // size cannot be changed through this API object.
                    result = new ApiProperties.TextProperty(hpdBaseOccurrence.PG_FCSize);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
        }
        
        /// <summary>
        /// Gets the color
        /// </summary>
        public ApiProperties.ColorProperty Color {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.ColorProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is read-only here and is wrapped from the HPD Color of the cable
                    // on each access.
                    result = new ApiProperties.ColorProperty(hpdBaseOccurrence.Color);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
        }
        
        /// <summary>
        /// Gets the number of wires.
        /// </summary>
        public ApiProperties.DecimalProperty NumberOfWires {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.DecimalProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The integer WireCount of the HPD object is exposed as a DecimalProperty. For
                    // example, a cable holding 10 wires yields a DecimalProperty with value 10.
                    result = new ApiProperties.DecimalProperty(hpdBaseOccurrence.WireCount);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
        }
        
        /// <summary>
        /// Gets the manufactured length.
        /// </summary>
        public ApiProperties.LengthProperty ManufacturedLength {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.LengthProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The manufactured length comes from the HPD ProducedLength, which is a
                    // separate property from Length_VH used by Length below.
                    result = new ApiProperties.LengthProperty(hpdBaseOccurrence.ProducedLength);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
        }
        
        /// <summary>
        /// Gets the cable length.
        /// </summary>
        public ApiProperties.LengthProperty Length {
            get {
                OccFlatCable hpdBaseOccurrence = null;
                ApiProperties.LengthProperty result;
                try {
                    hpdBaseOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is read from Length_VH on each access; there is no setter.
                    result = new ApiProperties.LengthProperty(hpdBaseOccurrence.Length_VH);
                    HpdAccessEnd(hpdBaseOccurrence);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e); //ultimate error handling
                }
                return result;
            }
        }
        #endregion
        
        #region | API - Internals |
        
        #region | Constructors |
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OccWdRapidRibbonCable"/> class.
        /// </summary>
        /// <param name="id">The ID of the underlying HPD Object.</param>
        internal OccWdRapidRibbonCable(string id) : 
                base(id) {
        }
        #endregion
        
        /// <summary>
        /// Starts the HPD access.
        /// </summary>
        /// <param name="dataRequest">The requested data.</param>
        internal OccFlatCable HpdAccessBegin(ApiDataReaderRequest dataRequest) {
            // The API state is checked first, so no HPD lookup is made unless HpdApi reports
            // Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Try to find occurrence on HPD memory
            OccFlatCable hpdRibbonCable = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccFlatCable;
            // A null result covers both cases, an unknown ID and an object of the wrong type, and
            // both are reported as ObjectInvalidException.
            if (hpdRibbonCable == null) {
                throw new ObjectInvalidException($"Occurrence with this ID ({(this._ID)}) does not exist.");
            }
            // An object can still be found in memory after it has been removed from its organizer.
            // The registration check turns that case into OccurrenceDeletedException.
            if (!(hpdRibbonCable.ParentOrganizer.IsOccRegistered(hpdRibbonCable))) {
                throw new OccurrenceDeletedException($"Occurrence ({(this._ID)}) is deleted from this document. It is no more valid.");
            }
            return hpdRibbonCable;
        }
        
        /// <summary>
        /// Ends the HPD access.
        /// </summary>
        /// <param name="hpdObject">Underlying object of type <see cref="OccFlatCable"/>.</param>
        internal void HpdAccessEnd(OccFlatCable hpdObject) {
            // The null guard makes the call harmless when no object was obtained. Otherwise the
            // HPD ID is copied back, so later lookups use the ID the object currently holds.
            if (hpdObject != null) {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
