/*
 * Gives public API access to one wire occurrence in a harness workspace by looking up the live
 * model wire from a stored ID on every access, never by holding a reference to it. Inline
 * accessors resolve the wire with HpdAccessBegin, then read or write one model property, and then
 * call HpdAccessEnd to copy the model's ID back into _ID. Setters write the new value through
 * reflection by property name and pass the old and new values to InvokePropertyStorageCommand. The
 * inline accessors pass exceptions through ExceptionResolver.ResolveAllExceptions. Other members
 * hand their work to paired Get/Set helpers, and the tolerance members are gated first by
 * FixedLength and then by CustomizedTolerance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;

using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using quadato = QUADATO.Harness;
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Holds no wire data of its own, only the ID kept by the base class. Every value is read from,
    /// or written to, the model wire found by that ID at the moment of the call, so two reads may
    /// differ if the model changed in between.
    /// </summary>
    public class OccWsWire : BaseWsWire, IOccWire
    {
        public override IList<UserDefinedProperty> UserDefinedProperties { get => this.GetUserDefinedProperties(); set => this.SetUserDefinedProperties(value); }
        public IOccWireHarness WireHarness { get => this.GetWireHarness(); set => this.SetWireHarness(value); }
        /// <summary>
        /// The null check runs before SetSupplier, so a null LibraryPartNumber is rejected before
        /// the model is touched. The check sits outside any try block, so its exception reaches the
        /// caller without passing through ExceptionResolver. Manufacturer, ElectricalOptions and
        /// the other helper-backed setters behave the same way.
        /// </summary>
        public LibraryPartNumber Supplier { get => this.GetSupplier(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetSupplier(value); } }
        public LibraryPartNumber Manufacturer { get => this.GetManufacturer(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetManufacturer(value); } }
        public IList<ElectricalOption> ElectricalOptions { get => this.GetElectricalOptions(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetElectricalOptions(value); } }
        /// <summary>
        /// The setter first stores the old value, then writes the new bool through reflection by
        /// property name, then passes the name, old value and new value to
        /// InvokePropertyStorageCommand. The last argument is the property name when the model
        /// property carries an EditorAttribute, and an empty string when it does not. A null Value
        /// fails at the (bool) cast. That exception, like any other here, is rethrown through
        /// ExceptionResolver, and HpdAccessEnd is skipped, so _ID is not refreshed.
        /// </summary>
        public BooleanProperty InBom { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.InBom); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.InBom; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("InBom"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        public IOccCableUnit CableUnit => this.GetCableUnit();
        /// <summary>
        /// Exposes the model flag P8Exportable. The IsRapid test comes before the try block in both
        /// accessors. On a rapid part the NotSupportedException therefore reaches the caller
        /// directly, without going through ExceptionResolver. In the setter it also fires before
        /// the null check, so a rapid part given a null value reports NotSupported rather than a
        /// null argument.
        /// </summary>
        public BooleanProperty QuadatoExport { get { if ((bool)IsRapid.Value) { throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part."); } BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.P8Exportable); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { if ((bool)IsRapid.Value) { throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part."); } try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.P8Exportable; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("P8Exportable"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Reads and writes the model's Selectable flag, using the same read, reflect, store and
        /// refresh sequence as InBom.
        /// </summary>
        public BooleanProperty Selectable { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.Selectable); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.Selectable; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("Selectable"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        public BooleanProperty Exportable3D { get => this.GetExportable3D(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetExportable3D(value); } }
        /// <summary>
        /// Read-only override. It wraps the model's Length_VH value holder in a new LengthProperty
        /// on each read, so the caller receives a fresh object each time.
        /// </summary>
        public override LengthProperty Length { get { LengthProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new LengthProperty(hpdObject.Length_VH); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        /// <summary>
        /// Reads RawLength_VH, which is a separate model value from the Length_VH used by Length,
        /// and has no setter.
        /// </summary>
        public LengthProperty RawLength { get { LengthProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new LengthProperty(hpdObject.RawLength_VH); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        /// <summary>
        /// The public name differs from the model property it writes, BendHighlighting. Reflection
        /// looks up that model name, so a rename on the model side must be matched in this string.
        /// </summary>
        public BooleanProperty BendingRadiiCheck { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.BendHighlighting); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.BendHighlighting; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("BendHighlighting"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        public override LengthProperty OutsideDiameter => this.GetOutsideDiameter();
        public ApiPathInterpolationAlgorithm Interpolation { get => this.GetInterpolation(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetInterpolation(value); } }
        /// <summary>
        /// Maps to PathInterpolationRadius_VH. Unlike the bool setters, it stores
        /// value.GetValueHolder() instead of casting Value. The storage command therefore receives
        /// holder objects as both its old and its new value.
        /// </summary>
        public LengthProperty BendingRadius { get { LengthProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new LengthProperty(hpdObject.PathInterpolationRadius_VH); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.PathInterpolationRadius_VH; var newPropertyValue = value.GetValueHolder(); var hpdPropertyInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Its getter is the gate checked by CustomizedTolerance and RequiredLengthTolerance. When
        /// it returns false, both of those throw PropertyIsNotEnabledException for reads and writes
        /// alike.
        /// </summary>
        public BooleanProperty FixedLength { get => this.GetFixedLength(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetFixedLength(value); } }
        public LengthProperty RequiredLength { get => this.GetRequiredLength(); set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetRequiredLength(value); } }
        /// <summary>
        /// Backed by the model flag HasSnap, and written through the same reflection and
        /// storage-command sequence as InBom.
        /// </summary>
        public BooleanProperty SnapToRequiredLength { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.HasSnap); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.HasSnap; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("HasSnap"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Backed by the model flag HasLengthAnnotation.
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.HasLengthAnnotation); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.HasLengthAnnotation; var newPropertyValue = (bool)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("HasLengthAnnotation"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        public ColorProperty StripeColor => this.GetStripeColor();
        public override AreaProperty CrossSection => this.GetCrossSection();
        public DecimalProperty MinBendingRadiusFactor => this.GetMinBendingRadiusFactor();
        /// <summary>
        /// Returns the model's ConnectedPinsUI text. GetConnectedPins below returns the pin objects
        /// themselves.
        /// </summary>
        public override TextProperty ConnectedPins { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.ConnectedPinsUI); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        /// <summary>
        /// The setter casts Value to string. A null Value therefore casts to a null string without
        /// error and is written to ElClass as null. Validations only rejects a null TextProperty,
        /// not a null text inside it.
        /// </summary>
        public TextProperty ElClass { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.ElClass); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.ElClass; var newPropertyValue = (string)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("ElClass"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Same handling as ElClass for SeparationCode, including a null inner text being passed
        /// through to the model.
        /// </summary>
        public TextProperty SeparationCode { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.SeparationCode); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.SeparationCode; var newPropertyValue = (string)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("SeparationCode"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Read-only override over the model's MaterialCode text.
        /// </summary>
        public override TextProperty MaterialCode { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.MaterialCode); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        /// <summary>
        /// Settable override. It writes the string Value to the model's Imprint and records the
        /// change as the text setters above do.
        /// </summary>
        public override TextProperty Imprint { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.Imprint); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } set { try { Validations.ValidateNonNullArguments(() => new object[] { value }); OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); var oldPropertyValue = hpdObject.Imprint; var newPropertyValue = (string)value.Value; var hpdPropertyInfo = hpdObject.GetType().GetProperty("Imprint"); hpdPropertyInfo.SetValue(hpdObject, newPropertyValue); object[] attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), inherit: true); string replacedComponentPropertyName = hpdPropertyInfo.Name; if (attributes == null || attributes.Length == 0) { replacedComponentPropertyName = string.Empty; } InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, replacedComponentPropertyName); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } } }
        /// <summary>
        /// Resistivity, MaxVoltage, Strands, Insulation and MaxCurrent are read-only. Each read
        /// builds a new property object from the current model field, and none of them has a
        /// setter.
        /// </summary>
        public ResistivityProperty Resistivity { get { ResistivityProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new ResistivityProperty(hpdObject.Resistivity); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        public VoltageProperty MaxVoltage { get { VoltageProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new VoltageProperty(hpdObject.MaxVoltage); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        public TextProperty Strands { get { TextProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new TextProperty(hpdObject.Strands); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        public BooleanProperty Insulation { get { BooleanProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new BooleanProperty(hpdObject.Insulation); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        public CurrentProperty MaxCurrent { get { CurrentProperty returnValue; try { OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common); returnValue = new CurrentProperty(hpdObject.MaxCurrent); this.HpdAccessEnd(hpdObject); } catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); } return returnValue; } }
        public override ColorProperty Color => this.GetColor();
        #region HighPerformanceData API mappings
        /// <summary>
        /// Only stores the ID through the base class. Nothing checks here that a wire with that ID
        /// exists; a missing or deleted wire is detected on first access by HpdAccessBegin.
        /// </summary>
        internal OccWsWire(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves _ID to the live model wire, or throws. It runs three checks in order: the API
        /// must be initialized, the ID must resolve to an OccWire, and that wire must still be
        /// registered with its ParentOrganizer. Callers must pair it with HpdAccessEnd.
        /// </summary>
        internal OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This check comes first so that no model lookup is attempted while the API is in any
            // state other than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast makes an ID that belongs to some other occurrence type yield null.
            // That case is then reported as ObjectInvalidException, the same as an unknown ID.
            OccWire hpdObject = OccWire.FindInstance(_ID) as OccWire;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A wire can still be found by ID after removal from its document. The registration
            // check separates that case and reports it as OccurrenceDeletedException.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Copies the model wire's current ID into _ID, so the next HpdAccessBegin looks up by
        /// whatever ID the model now uses. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccWire hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion HighPerformanceData API mappings

        /// <summary>
        /// Valid only while FixedLength is true. It decides whether RequiredLengthTolerance may be
        /// read or written.
        /// </summary>
        public BooleanProperty CustomizedTolerance
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    // FixedLength is read through its own accessor before this wire is resolved. A
                    // disabled fixed length therefore throws PropertyIsNotEnabledException, which
                    // goes through ExceptionResolver, without the model being touched.
                    if (!(bool)FixedLength.Value) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdObject.HasCustomFixedLengthTolerance);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }

                return returnValue;
            }

            set
            {
                try
                {
                    // The gate is checked again on write, so the flag cannot be switched on while
                    // fixed length is off.
                    if (!(bool)FixedLength.Value) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObject.HasCustomFixedLengthTolerance;
                    // This setter does not call ValidateNonNullArguments. A null value fails at
                    // value.Value, and that exception is rethrown through ExceptionResolver.
                    var newPropertyValue = (bool)value.Value;
                    var hpdPropertyInfo = hpdObject.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    hpdPropertyInfo.SetValue(hpdObject, newPropertyValue);
                    // Passes null as the last storage argument. The setters above instead pass the
                    // property name or an empty string depending on EditorAttribute.
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldPropertyValue, newPropertyValue, null);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Typed as the general Property because its concrete type depends on the stored tolerance
        /// type: a LengthProperty for an absolute tolerance, a PercentProperty otherwise.
        /// </summary>
        public Property RequiredLengthTolerance
        {
            get
            {
                Property returnValue;
                try
                {
                    if (!(bool)FixedLength.Value) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    // The gates run in a fixed order. Fixed length is tested first, so when both
                    // are off the caller sees the fixed length message. The CustomizedTolerance
                    // getter repeats the fixed length check itself.
                    if (!(bool)CustomizedTolerance.Value) throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only Absolute maps to LengthProperty. Every other ToleranceTypeEnum value
                    // falls to the else branch and is returned as a relative PercentProperty.
                    if (hpdObject.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        returnValue = new LengthProperty(hpdObject.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        returnValue = new PercentProperty(hpdObject.FixedLengthTolerance.RelativeTolerance);
                    }
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }

                return returnValue;
            }

            set
            {
                try
                {
                    if (!(bool)FixedLength.Value) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    if (!(bool)CustomizedTolerance.Value) throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The current settings object is kept for two uses: it supplies the component
                    // not being set, and it is passed as the old value to the storage command.
                    var value_hpd = hpdObject.FixedLengthTolerance;
                    quadato.Core.DataStructures.ToleranceSettings setValue;
                    var hpdPropertyInfo = hpdObject.GetType().GetProperty("FixedLengthTolerance");
                    // The runtime type of the argument selects the branch. For example, with a
                    // stored absolute tolerance of 2 and a relative tolerance of 5, assigning a
                    // PercentProperty of 10 yields absolute 2, relative 10 and type Relative.
                    // Assigning a LengthProperty of 3 instead yields absolute 3, relative 5 and
                    // type Absolute. The LengthProperty test runs first.
                    if (value is LengthProperty)
                    {
                        LengthProperty setValueTyped = (LengthProperty)value;
                        setValue = new quadato.Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = setValueTyped.GetValueHolder(),
                            RelativeTolerance = value_hpd.RelativeTolerance,
                            ToleranceType = ToleranceTypeEnum.Absolute
                        };
                    }
                    else if (value is PercentProperty)
                    {
                        PercentProperty setValueTyped = (PercentProperty)value;
                        setValue = new quadato.Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = value_hpd.AbsoluteTolerance,
                            RelativeTolerance = setValueTyped.GetValueHolder(),
                            ToleranceType = ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // HpdAccessEnd runs before the throw, so _ID is refreshed even when the
                        // value type is rejected. The ArgumentException is then rethrown through
                        // ExceptionResolver by the surrounding catch.
                        this.HpdAccessEnd(hpdObject);
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }
                    hpdPropertyInfo.SetValue(hpdObject, setValue);
                    // The old and new values are whole ToleranceSettings objects, so a change to
                    // one component is recorded together with the retained other component and the
                    // type.
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, value_hpd, setValue, null);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>
        /// Passes both pins to ReconnectWire unchanged. This method adds only the exception mapping
        /// through ExceptionResolver.
        /// </summary>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                this.ReconnectWire(from, to);
            }
            catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
        }

        /// <summary>
        /// Uses the Full data request, unlike the property accessors, which use Common, because it
        /// walks the wire's nodes. The list has one entry per connected node, in the order GetNodes returns
        /// them. HpdAccessEnd runs before the return, so an exception during the walk leaves _ID
        /// unrefreshed.
        /// </summary>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            List<IPinBase> returnValue = new List<IPinBase>();
            try
            {
                OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (OccNode hpdNode in hpdObject.GetNodes())
                {
                    // A node with no connected pin is skipped. An open wire end therefore
                    // contributes nothing, and the list can hold fewer entries than the wire has
                    // nodes, or none at all.
                    QUADATO.Harness.ProjectCore.IOccPin hpdConnectedOccPin = hpdNode.GetConnectedIOccPin(false);
                    if (hpdConnectedOccPin == null)
                        continue;
                    // The model pin is converted to its API object through _occFactory. The cast
                    // to IPinBase assumes the factory returns a pin type for a pin occurrence; if
                    // it does not, the InvalidCastException goes through ExceptionResolver.
                    IPinBase apiPinBase = (IPinBase)_occFactory.GetApiOccurrence(hpdConnectedOccPin as BaseOccurrence);
                    returnValue.Add(apiPinBase);
                }
                this.HpdAccessEnd(hpdObject);
                return returnValue;
            }
            catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
        }

        /// <summary>
        /// Hands the whole request to GetControlPointsOfPath. No try block or ExceptionResolver
        /// call is applied at this level.
        /// </summary>
        public override IList<IControlPoint> GetControlPoints() => this.GetControlPointsOfPath();
    }
}
