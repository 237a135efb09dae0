/*
 * Exposes one rapid wire of a workdesk document through the public API, keeping only an ID and
 * finding the live core OccWire again on every access. Most direct properties follow one path:
 * HpdAccessBegin checks the API state, looks the wire up by ID and checks that it is still
 * registered; the accessor then reads a core field into a new API property object, or on write
 * sets the core field by reflection and passes old and new values to InvokePropertyStorageCommand;
 * HpdAccessEnd then copies the core ID back. Exceptions caught in those accessors are rethrown
 * through ExceptionResolver.ResolveAllExceptions. Other members forward to GetX/SetX helpers
 * called on this instance. The two tolerance properties only work once FixedLength reads true, and
 * RequiredLengthTolerance also needs CustomizedTolerance to read true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// API wrapper for a rapid wire. It holds no wire data of its own, so every read or write
    /// reaches the core object found by the inherited _ID.
    /// </summary>
    public class OccWdRapidWire : BaseWdWire, IOccRapidWire
    {
        #region Constructor

        /// <summary>
        /// Internal, so API callers cannot create wrappers themselves. The id goes to the base wire
        /// type, and HpdAccessBegin later looks the core wire up through the inherited _ID.
        /// </summary>
        internal OccWdRapidWire(string id) : base(id) { }

        #endregion

        #region Properties

        /// <summary>
        /// Mirrors the core HasCustomFixedLengthTolerance flag. Both accessors first read
        /// FixedLength, which goes through its own helper and its own lookup, and refuse to run
        /// while it is false.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty CustomizedTolerance
        {
            get
            {
                BooleanProperty customizedTolerance;
                try
                {
                    // The check happens before the core object is fetched. When fixed length is
                    // off, the caller gets PropertyIsNotEnabledException, after it passes through
                    // ExceptionResolver, rather than the stored flag.
                    if ((bool) FixedLength.Value == false) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");

                    // Throws if the API is not initialized, or if the ID no longer maps to a
                    // registered wire, so the lines below always work on a live object.
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core bool is wrapped in a new BooleanProperty. Later changes to the wire
                    // are not reflected in the returned object.
                    customizedTolerance = new BooleanProperty(hpdObject.HasCustomFixedLengthTolerance);                    
                    // Refreshes _ID from the core object. This only runs when the read above
                    // succeeded.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return customizedTolerance;
            }
            set
            {
                try
                {
                    // This check runs before the null check. Setting null on a wire without fixed
                    // length therefore reports "Fixed length is not enabled", not a null-argument
                    // error.
                    if ((bool) FixedLength.Value == false) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");

                    // The argument is passed as a lambda that builds an array, the same form every
                    // validated setter here uses.
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that it can be handed to the
                    // storage command together with the new one.
                    bool oldValue = hpdObject.HasCustomFixedLengthTolerance;
                    // A Value that is not a bool throws InvalidCastException here. The catch below
                    // turns it into whatever ExceptionResolver maps it to.
                    bool newValue = (bool) value.Value;
                    // The string must match the core property name exactly, because GetProperty
                    // returns null for an unknown name. The PropertyInfo also supplies the name
                    // passed on below.
                    PropertyInfo prop = hpdObject.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    prop.SetValue(hpdObject, newValue);
                    // Unlike the reflective setters further down, this one passes null as the
                    // action argument instead of deriving it from an EditorAttribute.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, null);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Reads and writes the core FixedLengthTolerance settings. The API type of the value tells
        /// which kind of tolerance is meant: LengthProperty means absolute and PercentProperty
        /// means relative.
        /// </summary>
        public ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                Property requiredLengthTolerance;
                try
                {
                    // FixedLength is checked first, so the CustomizedTolerance read on the next
                    // line never reaches its own fixed-length check with a false value.
                    if ((bool) FixedLength.Value == false) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    // Reading CustomizedTolerance performs a separate core lookup of its own
                    // before this accessor fetches the wire.
                    if ((bool) CustomizedTolerance.Value == false)
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // Only the half of ToleranceSettings selected by ToleranceType is returned.
                    // For example, Absolute with absolute 2 and relative 5 yields
                    // LengthProperty(2), and the stored relative 5 stays hidden.
                    if (hpdObject.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                        requiredLengthTolerance =
                            new LengthProperty(hpdObject.FixedLengthTolerance.AbsoluteTolerance);
                    else
                        requiredLengthTolerance = new PercentProperty(hpdObject.FixedLengthTolerance.RelativeTolerance);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return requiredLengthTolerance;
            }
            set
            {
                try
                {
                    // Same gate order as the getter: FixedLength first, then CustomizedTolerance,
                    // and only then the null check on value.
                    if ((bool) FixedLength.Value == false) throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    if ((bool) CustomizedTolerance.Value == false)
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");

                    Validations.ValidateNonNullArgument(() => new[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old settings are kept both for the storage command and to copy the half
                    // of the tolerance that is not being changed.
                    ToleranceSettings oldValue = hpdObject.FixedLengthTolerance;
                    ToleranceSettings newValue;
                    PropertyInfo prop = hpdObject.GetType().GetProperty("FixedLengthTolerance");

                    // Builds a fresh ToleranceSettings instead of editing the old one. For
                    // example, old {absolute 2, relative 5, Relative} plus LengthProperty(3)
                    // becomes {absolute 3, relative 5, Absolute}.
                    if (value is LengthProperty)
                        newValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = ((LengthProperty) value).GetValueHolder(),
                            RelativeTolerance = oldValue.RelativeTolerance,
                            ToleranceType = ToleranceTypeEnum.Absolute
                        };
                    else if (value is PercentProperty)
                        newValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = oldValue.AbsoluteTolerance,
                            RelativeTolerance = ((PercentProperty) value).GetValueHolder(),
                            ToleranceType = ToleranceTypeEnum.Relative
                        };
                    else
                    {
                        // HpdAccessEnd runs before the throw, so _ID is refreshed even when the
                        // value's type is rejected.
                        HpdAccessEnd(hpdObject);
                        // Any other property type, such as a plain DecimalProperty, ends here.
                        // This is the API's own ArgumentException, not System.ArgumentException.
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException(
                            "Required length tolerance should be LengthProperty or PercentProperty.");
                    }

                    // The whole settings object is replaced through reflection by name, as the
                    // other reflective setters do, with null again passed as the action.
                    prop.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, null);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// CrossSection, OutsideDiameter, Color and MaterialCode add only a null check before
        /// forwarding to their Set helpers. Their getters forward with no check.
        /// </summary>
        public AreaProperty CrossSection
        {
            get => this.GetCrossSection();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetCrossSection(value);
            }
        }

        public LengthProperty OutsideDiameter
        {
            get => this.GetOutsideDiameter();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetOutsideDiameter(value);
            }
        }

        public ColorProperty Color
        {
            get => this.GetColor();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetColor(value);
            }
        }

        /// <summary>
        /// This setter calls ValidateNonNullArguments, with a plural name, where the three setters
        /// above call ValidateNonNullArgument.
        /// </summary>
        public TextProperty MaterialCode
        {
            get => this.GetMaterialCode();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetMaterialCode(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the stored _ID into the live core wire. Every direct accessor in this class calls
        /// it before touching core data.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API singleton must be Initialized before any core object is touched. Otherwise
            // HpdApiNotInitializedException is thrown and no lookup happens.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup goes through the core BaseOccurrence registry by ID. The "as" cast yields
            // null when the ID belongs to an occurrence that is not an OccWire, and that case
            // joins the not-found path below.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after it has been removed from its document. Its
            // parent organizer decides whether it is still registered, and a wire that is not gets
            // OccurrenceDeletedException.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Counterpart to HpdAccessBegin. It copies the core object's current ID into _ID so that
        /// the wrapper keeps following that object. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        /// <summary>
        /// Moves the wire's connection from one pin to another through the shared ReconnectWire
        /// helper. Any failure comes back through ExceptionResolver.
        /// </summary>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                ReconnectableExtensions.ReconnectWire(this, from, to);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Returns one entry per connected node of the wire, in the order GetNodes yields them. An
        /// unconnected node is skipped.
        /// </summary>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list is filled in the order of the core node enumeration. It is returned whole,
            // not streamed lazily.
            List<IPinBase> pinBaseList = new List<IPinBase>();
            try
            {
                // Uses ApiDataReaderRequest.Full, where all other lookups in this class use
                // Common.
                QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (QUADATO.Harness.ProjectCore.Occurrences.Designer.OccNode node in hpdObject.GetNodes())
                {
                    // The false argument is passed to the core node unchanged. A null result means
                    // that node has no pin.
                    QUADATO.Harness.ProjectCore.IOccPin connectedIoccPin = node.GetConnectedIOccPin(false);
                    // For example, a wire with two nodes, where only one is connected, yields a
                    // list with a single pin.
                    if (connectedIoccPin == null)
                        continue;
                    // The core pin is mapped to its API wrapper by the occurrence factory and cast
                    // to IPinBase. A wrapper that does not implement IPinBase would throw
                    // InvalidCastException here.
                    IPinBase apiOccurrence = (IPinBase)this._occFactory.GetApiOccurrence(connectedIoccPin as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence);
                    pinBaseList.Add(apiOccurrence);
                }
                // _ID is refreshed only after every node has been mapped successfully.
                this.HpdAccessEnd(hpdObject);
                return pinBaseList;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Forwards to the path helper with no try/catch, so any exception leaves unchanged by
        /// ExceptionResolver.
        /// </summary>
        public override IList<IControlPoint> GetControlPoints()
        {
            return this.GetControlPointsOfPath();
        }
        #endregion
        #region Properties

        /// <summary>
        /// User-defined properties are read and written whole as a list through helpers, with no
        /// null check in this setter.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The harness assignment goes straight to the helper. Unlike most setters here, no null
        /// validation is done first.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The option list must not be null. Checks on its entries, if any, happen inside
        /// SetElectricalOptions.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value});
                this.SetElectricalOptions(value);
            }
        }

        #endregion

        #region Properties

        public TextProperty ProductColor
        {
            get => this.GetProductColor();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                // Calls the extension method in static form, which is equivalent to
                // this.SetProductColor(value).
                OccWireExtension.SetProductColor(this, value);
            }
        }

        /// <summary>
        /// LeadTime, Temperature, QuantityPerPack, CostPerUnit and WeightPerUnit share one shape: a
        /// null check, then forwarding to a matching Set helper.
        /// </summary>
        public TimeProperty LeadTime
        {
            get => this.GetLeadTime();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetLeadTime(value);
            }
        }

        public TemperatureProperty Temperature
        {
            get => this.GetTemperature();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetTemperature(value);
            }
        }

        public DecimalProperty QuantityPerPack
        {
            get => this.GetQuantityPerPack();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetQuantityPerPack(value);
            }
        }

        public CurrencyProperty CostPerUnit
        {
            get => this.GetCostPerUnit();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetCostPerUnit(value);
            }
        }

        public LengthDensityProperty WeightPerUnit
        {
            get => this.GetWeightPerUnit();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetWeightPerUnit(value);
            }
        }

        /// <summary>
        /// Direct mirror of the core InBom flag, built on the same begin, read or write, end
        /// sequence as the other reflective properties.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.InBom);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    // Validation runs inside the try block, so a null argument also comes out
                    // through ExceptionResolver.
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.InBom;
                    bool newValue = (bool)value.Value;
                    // The property is looked up on the runtime type of the core object, so a
                    // subclass that redeclares InBom is the one whose attributes are checked.
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("InBom");
                    property.SetValue(hpdObject, newValue);
                    // The inherit flag is true, so an EditorAttribute declared on an overridden
                    // base property also counts.
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    // The action is the property name only when an EditorAttribute is present. For
                    // example, if InBom carries none, action is the empty string.
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    // The storage command receives the name, old and new values, and the action
                    // chosen above. This is the last step before the ID refresh.
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only here. The cable unit comes from a helper and cannot be assigned through this
        /// wrapper.
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        /// <summary>
        /// Mirrors the core Selectable flag, using the same EditorAttribute rule for the action
        /// string as InBom.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (bool)value.Value;
                    // If the core type ever exposed two Selectable properties differing only in
                    // signature, GetProperty would throw AmbiguousMatchException. The catch would
                    // then convert it.
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("Selectable");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Exportable3D forwards to helpers after a null check, unlike the reflective boolean
        /// properties around it.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetExportable3D(value);
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Overrides the base Length as read-only, returning the core Length_VH value wrapped in a
        /// LengthProperty.
        /// </summary>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty lengthProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    lengthProperty = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lengthProperty;
            }
        }

        /// <summary>
        /// RawLength reads RawLength_VH, a separate core value from Length_VH, and offers no
        /// setter.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty lengthProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    lengthProperty = new LengthProperty(hpdObject.RawLength_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lengthProperty;
            }
        }

        /// <summary>
        /// The API name differs from the core one: this property maps to the core BendHighlighting
        /// flag.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.BendHighlighting);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.BendHighlighting;
                    bool newValue = (bool)value.Value;
                    // The reflective name is BendHighlighting, not BendingRadiiCheck, because the
                    // core name is what gets looked up and passed on.
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("BendHighlighting");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Interpolation forwards to helpers. Its null check wraps value in an explicitly typed
        /// object array, unlike the other setters.
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get => this.GetInterpolation();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// The API BendingRadius is the core PathInterpolationRadius_VH, carried as a ValueHolder
        /// and not as a plain number.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty lengthProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    lengthProperty = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lengthProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Old and new are ValueHolder objects, not scalars, so the storage command
                    // receives whole holders.
                    ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    // The name must match PathInterpolationRadius_VH exactly, because the same
                    // name is used for the EditorAttribute check and the storage command.
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("PathInterpolationRadius_VH");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// FixedLength is the flag that CustomizedTolerance and RequiredLengthTolerance test before
        /// doing anything. Turning it off makes both of them throw PropertyIsNotEnabledException.
        /// </summary>
        public BooleanProperty FixedLength
        {
            get => this.GetFixedLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// RequiredLength forwards to helpers and does not check FixedLength itself.
        /// </summary>
        public LengthProperty RequiredLength
        {
            get => this.GetRequiredLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// Maps to the core HasSnap flag and follows the usual reflective write path.
        /// </summary>
        public BooleanProperty SnapToRequiredLength
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.HasSnap);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.HasSnap;
                    bool newValue = (bool)value.Value;
                    // HasSnap is the core name written here. Renaming it in the core type would
                    // make GetProperty return null, and SetValue would then throw.
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("HasSnap");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to the core HasLengthAnnotation flag, with the EditorAttribute rule for the action
        /// applying as in the setters above.
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.HasLengthAnnotation);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.HasLengthAnnotation;
                    bool newValue = (bool)value.Value;
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("HasLengthAnnotation");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only. The stripe color comes from a helper, and this wrapper offers no setter.
        /// </summary>
        public ColorProperty StripeColor => this.GetStripeColor();

        /// <summary>
        /// The factor goes through a null check and then to its Set helper, with no range check
        /// here.
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get => this.GetMinBendingRadiusFactor();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetMinBendingRadiusFactor(value);
            }
        }

        /// <summary>
        /// Read-only override that returns the core ConnectedPinsUI text, not the pin objects that
        /// GetConnectedPins builds.
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty textProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    textProperty = new TextProperty(hpdObject.ConnectedPinsUI);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return textProperty;
            }
        }

        /// <summary>
        /// ElClass, SeparationCode and Imprint store plain strings in the core wire and are written
        /// by reflection like the boolean flags.
        /// </summary>
        public TextProperty ElClass
        {
            get
            {
                TextProperty textProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    textProperty = new TextProperty(hpdObject.ElClass);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return textProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.ElClass;
                    // Casting a null Value gives a null string without error, while a non-string
                    // Value throws InvalidCastException inside the try block.
                    string newValue = (string)value.Value;
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("ElClass");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Mirrors the core SeparationCode string, with the same read-wrap and reflective write
        /// steps as ElClass.
        /// </summary>
        public TextProperty SeparationCode
        {
            get
            {
                TextProperty textProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    textProperty = new TextProperty(hpdObject.SeparationCode);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return textProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.SeparationCode;
                    string newValue = (string)value.Value;
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("SeparationCode");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Overrides the base Imprint with direct access to the core Imprint string.
        /// </summary>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty textProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    textProperty = new TextProperty(hpdObject.Imprint);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return textProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.Imprint;
                    // The new imprint text is taken from value.Value as is. Any trimming or length
                    // rules are not applied in this setter.
                    string newValue = (string)value.Value;
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("Imprint");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to the core Resistivity_RP holder. The getter wraps that holder in a new
        /// ResistivityProperty.
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty resistivityProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    resistivityProperty = new ResistivityProperty(hpdObject.Resistivity_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return resistivityProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdObject.Resistivity_RP;
                    // GetValueHolder supplies the core form of the API value, and that holder is
                    // written as it is returned.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("Resistivity_RP");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to the core MaxVoltage_RP holder, using the same ValueHolder write path as
        /// Resistivity.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty voltageProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    voltageProperty = new VoltageProperty(hpdObject.MaxVoltage_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return voltageProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdObject.MaxVoltage_RP;
                    // The new holder comes from the VoltageProperty, and the old one is captured
                    // above for the storage command.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("MaxVoltage_RP");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The Strands text maps to the core Strands_RP string and is read and written as a plain
        /// string.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty textProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    textProperty = new TextProperty(hpdObject.Strands_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return textProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.Strands_RP;
                    // A non-string Value fails this cast and is reported through
                    // ExceptionResolver. A null Value stores null.
                    string newValue = (string)value.Value;
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("Strands_RP");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only view of the core Insulation flag, with no setter in this wrapper.
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty booleanProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(hpdObject.Insulation);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return booleanProperty;
            }
        }

        /// <summary>
        /// Maps to the core MaxCurrent_RP holder, following the same pattern as MaxVoltage and
        /// Resistivity.
        /// </summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty currentProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    currentProperty = new CurrentProperty(hpdObject.MaxCurrent_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return currentProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdObject.MaxCurrent_RP;
                    // The CurrentProperty's holder is what gets stored. Any unit conversion
                    // belongs to GetValueHolder, not to this setter.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo property = (hpdObject.GetType()).GetProperty("MaxCurrent_RP");
                    property.SetValue(hpdObject, newValue);
                    object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string action = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        action = string.Empty;
                    // As in the other reflective setters, this call comes after the core value has
                    // already been set, and the ID refresh comes last.
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, action);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion
    }
}
