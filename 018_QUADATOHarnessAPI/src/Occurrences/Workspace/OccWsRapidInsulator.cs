/*
 * Wraps one insulator-graph occurrence of the project core. It exposes that occurrence's values as
 * API property objects, addressing it only by the string ID kept in the base class. Each accessor
 * that touches core data calls HpdAccessBegin, which resolves the ID to a live
 * OccCablesInsulatorGraph, then reads or writes, then calls HpdAccessEnd to copy the object's
 * current ID back into _ID. Setters pass the old and new values to InvokePropertyStorageCommand so
 * the change is stored as a command. Any exception along the way is rethrown as the result of
 * ExceptionResolver.ResolveAllExceptions. The remaining members hand off to helper methods such as
 * GetColor, SetOutsideDiameter or GetControlPointsOfPath.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    ///   <para>The class <c>OccWsRapidInsulator</c> holds the data of the <see cref="IOccRapidInsulator" /> implementation.</para>
    /// </summary>
    public class OccWsRapidInsulator : BaseWsOccurrence, IOccRapidInsulator
    {
        /// <summary>
        /// Electrical options are read and written through helpers; the setter also passes along
        /// the rapid cable that owns this insulator.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                // Takes the first parent implementing IOccRapidCable. If no parent qualifies,
                // FirstOrDefault yields null, and null is what is passed on.
                var ownerRapidCable = Parents.OfType<IOccRapidCable>().FirstOrDefault();
                this.SetElectricalOptionsOfOcc(ownerRapidCable, value);
            }
        }

        /// <summary>
        /// Maps to ColorCode_RP of the core object. This is the product colour code, separate from
        /// the Color property further down.
        /// </summary>
        public TextProperty ProductColor
        {
            get
            {
                try
                {
                    // Common is the data level requested for plain property reads and writes;
                    // GetConnectedPins asks for Full instead.
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var value = new TextProperty(hpdObject.ColorCode_RP);
                    this.HpdAccessEnd(hpdObject);
                    return value;
                }
                catch (Exception ex)
                {
                    // This also catches the not-initialized, invalid-object and deleted-occurrence
                    // exceptions raised by HpdAccessBegin, so callers only ever see the resolved
                    // form.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // A null TextProperty is rejected here, before the core object is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.ColorCode_RP;
                    // The wrapped value must be a string; any other type throws
                    // InvalidCastException, which the catch below then resolves.
                    var newValue = (string)value.Value;

                    hpdObject.ColorCode_RP = newValue;
                    // Unlike the reflection-based setters below, this one assigns the property
                    // directly and calls the storage command without a history text argument.
                    this.InvokePropertyStorageCommand(hpdObject, nameof(hpdObject.ColorCode_RP), oldValue, newValue);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the path is at the topmost layer.
        /// </summary>
        public bool IsTopLayer => this.IsLayerOnTop();

        /// <summary>
        /// Reconnects a specified connectable object(s) end of this control path with another pin.
        /// </summary>
        /// <param name="from">Pin to reconnect from.</param>
        /// <param name="to">Pin to reconnect to.</param>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            // Reconnection is delegated to ReconnectInsulator. The try only routes its exceptions
            // through the resolver.
            try
            {
                this.ReconnectInsulator(from, to);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Provides connected pin objects.
        /// </summary>
        /// <returns>Collection of pins.</returns>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list is filled inside the try but only returned from within it, so a failure
            // never yields a partial result.
            var result = new List<IPinBase>();
            try
            {
                // Full is requested here because the node graph is traversed, not just one scalar
                // property.
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);

                // One entry is produced per node of the core object, mapped from the pin that node
                // is connected to.
                foreach (var item in hpdObject.GetNodes())
                {
                    var pin = item.GetConnectedIOccPin(false);
                    // If the connected pin is not a BaseOccurrence, the as-cast passes null to the
                    // factory. The hard cast to IPinBase throws if the factory returns an
                    // occurrence that is not a pin.
                    var apiOcc = (IPinBase)_occFactory.GetApiOccurrence(pin as BaseOccurrence);
                    result.Add(apiOcc);
                }
                this.HpdAccessEnd(hpdObject);
                // Entries are filtered through WhereNotNull before being returned.
                return result.WhereNotNull();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Provides a list of all path definition coordinates.
        /// </summary>
        /// <returns>A list that contains the corners of the coordinates as control points.</returns>
        public IList<IControlPoint> GetControlPoints() => this.GetControlPointsOfPath();

        /// <summary>
        /// User-defined properties are read and written entirely by the base helpers.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <summary>
        /// Read-only; there is no setter for the cable unit.
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        public BooleanProperty Selectable
        {
            get {
                // The value is declared outside the try so it can be returned after the core
                // access has ended.
                BooleanProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Maps directly to the core object's Selectable flag.
                    value = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Selectable;
                    // The cast requires the wrapped value to be a bool; a different type throws
                    // and is resolved in the catch.
                    var newValue = (bool)value.Value;

                    // The property is fetched by reflection on the runtime type, both to set the
                    // value and to inspect its attributes. The nameof on OccCablesInsulatorGraph
                    // keeps the looked-up name tied to the real property.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.Selectable));
                    property.SetValue(hpdObject, newValue);

                    // Inherited EditorAttribute declarations also count, because inherit is true.
                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    // The property name becomes the history text only when it carries an
                    // EditorAttribute; otherwise an empty text is stored. For example, an
                    // attributed property yields "Selectable", and an unattributed one yields an
                    // empty string.
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    // Old and new values are both handed over so the storage command can record
                    // the transition.
                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    // HpdAccessEnd is reached only on success, so _ID is refreshed only when no
                    // exception occurred.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only wrapper over Length_VH; no setter is offered.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The length value holder is wrapped as-is; no unit conversion happens here.
                    value = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Read-only, like Length, but built from RawLength_VH instead.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.RawLength_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// The API name differs from the core field: this flag is stored in BendHighlighting.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.BendHighlighting);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.BendHighlighting;
                    // The cast requires a bool value, as in the Selectable setter.
                    var newValue = (bool)value.Value;

                    // Same reflection, attribute and history-text pattern as Selectable, applied
                    // to BendHighlighting.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.BendHighlighting));
                    property.SetValue(hpdObject, newValue);

                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The getter and setter are handled by helpers; only the null check is done here.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get => this.GetOutsideDiameter();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetOutsideDiameter(value);
            }
        }

        /// <summary>
        /// Interpolation is handled by helpers after a null check.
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
        /// Backed by PathInterpolationRadius_VH, the radius the path interpolation uses.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.PathInterpolationRadius_VH;
                    // For length properties the setter stores the value holder from GetValueHolder
                    // rather than casting Value, matching the holder type of the _VH field.
                    var newValue = value.GetValueHolder();

                    // Same reflection, attribute and history-text pattern as the other setters.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.PathInterpolationRadius_VH));
                    property.SetValue(hpdObject, newValue);

                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Colour is handled by helpers, unlike ProductColor, which writes ColorCode_RP directly.
        /// </summary>
        public ColorProperty Color
        {
            get => this.GetColor();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetColor(value);
            }
        }

        /// <summary>
        /// Read-only wrapper over CableLength_VH.
        /// </summary>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.CableLength_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
        }

        /// <summary>
        /// Maps to the core Imprint text.
        /// </summary>
        public TextProperty Imprint
        {
            get
            {
                TextProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new TextProperty(hpdObject.Imprint);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Imprint;
                    // The value must wrap a string; other types throw and are resolved below.
                    var newValue = (string)value.Value;

                    // Same reflection, attribute and history-text pattern as the other setters.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.Imprint));
                    property.SetValue(hpdObject, newValue);

                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to Thickness_RP, which holds a value holder.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(hpdObject.Thickness_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Thickness_RP;
                    // The value holder is stored, as in BendingRadius, not a raw number.
                    var newValue = value.GetValueHolder();

                    // Same reflection, attribute and history-text pattern as the other setters.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.Thickness_RP));
                    property.SetValue(hpdObject, newValue);

                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Maps to MaterialCode_RP, which holds a string.
        /// </summary>
        public TextProperty MaterialCode
        {
            get
            {
                TextProperty value;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new TextProperty(hpdObject.MaterialCode_RP);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.MaterialCode_RP;
                    // The value must wrap a string; other types throw and are resolved below.
                    var newValue = (string)value.Value;

                    // Same reflection, attribute and history-text pattern as the other setters.
                    var property = hpdObject.GetType().GetProperty(nameof(OccCablesInsulatorGraph.MaterialCode_RP));
                    property.SetValue(hpdObject, newValue);

                    var attrs = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var historyText = property.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        historyText = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, historyText);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is stored; the core object is looked up again on every access through
        /// HpdAccessBegin.
        /// </summary>
        internal OccWsRapidInsulator(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves _ID to the live core object, checking three things in order: the API is
        /// initialized, the ID maps to an OccCablesInsulatorGraph, and that object is still
        /// registered with its organizer. Each failed check throws its own exception type. Callers
        /// must pair it with HpdAccessEnd.
        /// </summary>
        internal OccCablesInsulatorGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast gives null both when no instance has this ID and when the instance is of
            // another type; both lead to ObjectInvalidException.
            var hpdObject = SelfControler<BaseOccurrence>.FindInstance(_ID) as OccCablesInsulatorGraph;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An object still found by ID but no longer registered with its organizer counts as
            // deleted from the document.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID, so later accesses look up that ID. A null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCablesInsulatorGraph hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
