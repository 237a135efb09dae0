/*
 * Exposes one ribbon-cable occurrence through the API, identified by a string ID instead of
 * holding the core object. Each directly implemented member calls HpdAccessBegin to check the API
 * state and resolve the ID to the core OccFlatCable, reads or writes a value, then calls
 * HpdAccessEnd. Setters write the core property by reflection and then pass the old value, the new
 * value and a UI name to InvokePropertyStorageCommand. Exceptions raised inside the try blocks are
 * routed through ExceptionResolver. The remaining members delegate to extension helpers, passing
 * this.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdRibbonCable = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccFlatCable;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Common;
using System.Drawing;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccWsRibbonCable : BaseWsOccurrence, IOccRibbonCable
    {
        /// <summary>
        /// Internal, so only code in this assembly can create an instance; callers get one through
        /// the API rather than by constructing it.
        /// </summary>
        internal OccWsRibbonCable(string id) : base(id) { }
        /// <summary>
        /// It opens the HPD access.
        /// </summary>
        /// <param name="dataRequest"></param>
        /// <returns></returns>
        internal HpdRibbonCable HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            //Is the API running?
            if (QUADATO.Harness.API.HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is keyed by _ID in the shared instance registry. The `as` cast gives null
            // when the ID is unknown and also when it belongs to an occurrence that is not a flat
            // cable, so both cases end in the same ObjectInvalidException.
            HpdRibbonCable hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpdRibbonCable;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after its organizer has dropped it, so this check
            // tells a deleted occurrence apart from one that never existed.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            // The returned object is the live core instance, not a copy, so setters below change
            // the document directly.
            return hpdObject;
        }

        /// <summary>
        /// Notify the relative data cache of the modification that has occurred on this occurrence
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(HpdRibbonCable hpdObject)
        {
            // A null argument is ignored; this only runs on the success path, after the work with
            // the object is done.
            if (hpdObject != null)
            {
                // Copies the core object's current ID back into _ID. If the ID changed during the
                // access, the next HpdAccessBegin looks up the new ID. No other state is touched
                // here.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// User defined property
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegates with this, so the helper performs its own lookup of the core object.
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        public IOccWireHarness WireHarness
        {
            get
            {
                // Both accessors delegate to the wire-harness helpers with no local validation or
                // exception handling.
                return WireHarnessAddableExtensions.GetWireHarness(this);
            }
            set
            {
                WireHarnessAddableExtensions.SetWireHarness(this, value);
            }
        }

        /// <summary>
        /// Supplier.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return OccurrencePropertyExtension.GetSupplier(this);
            }
            set
            {
                // Only the wrapper is null-checked. There is no try/catch around these calls, so
                // whatever the validation or the helper throws reaches the caller unchanged.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <summary>
        /// Manufacturer.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return OccurrencePropertyExtension.GetManufacturer(this);
            }
            set
            {
                // Same pattern as Supplier: a null manufacturer is rejected before the helper is
                // called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            }
            set
            {
                // The list reference must be non-null; its contents are not checked here.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }

        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty result;
                try
                {
                    // If HpdAccessBegin throws, HpdAccessEnd is skipped and the exception is
                    // handed to ExceptionResolver; the getter returns only after a successful
                    // read.
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.InBom);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    // The wrapper is validated before the lookup, so a null argument fails even
                    // when the occurrence is missing.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command receives
                    // both states.
                    bool oldValue = hpdObject.InBom;
                    // The cast throws if the wrapped Value is not a bool; that exception is also
                    // resolved by the catch below.
                    bool newValue = (bool)value.Value;
                    // The core property is reached by name, so the string must match a public
                    // property on the runtime type of hpdObject.
                    var instancePubProp = hpdObject.GetType().GetProperty("InBom");
                    // The value is written to the core object before the storage command is
                    // invoked; the command is given a change that has already been applied.
                    instancePubProp.SetValue(hpdObject, newValue);
                    // The inherit flag set to true means an EditorAttribute declared on an
                    // overridden base property also counts.
                    var attribs = instancePubProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    String uiName = instancePubProp.Name;
                    // The UI name is the property name only when an EditorAttribute is present;
                    // otherwise an empty string is passed. For example, with no attribute the call
                    // becomes ("InBom", old, new, "").
                    if (attribs == null || attribs.Length == 0)
                    {
                        uiName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, instancePubProp.Name, oldValue, newValue, uiName);
                    // HpdAccessEnd sits inside the try, so it is skipped whenever the lookup,
                    // cast, write or command fails.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        public BooleanProperty QuadatoExport
        {
            get
            {
                // This check runs outside the try, so the NotSupportedException reaches the caller
                // directly and does not pass through ExceptionResolver.
                if ((bool)IsRapid.Value)
                {
                    // Exception if specified object is a rapid part
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.", null);
                }
                BooleanProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The API property reads the core P8Exportable value.
                    result = new BooleanProperty(hpdObject.P8Exportable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                // The rapid-part check is repeated in the setter; it runs before the null check on
                // value.
                if ((bool)IsRapid.Value)
                {
                    // Exception if specified object is a rapid part
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.", null);
                }
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The API name differs from the underlying property: QuadatoExport reads and
                    // writes P8Exportable, and the storage command is recorded under
                    // "P8Exportable".
                    var instancePubProp = hpdObject.GetType().GetProperty("P8Exportable");
                    instancePubProp.SetValue(hpdObject, newValue);
                    var attribs = instancePubProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    String uiName = instancePubProp.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        uiName = String.Empty;
                    }
                    // Because reflection targets P8Exportable, both the command name and any UI
                    // name carry that name rather than QuadatoExport.
                    InvokePropertyStorageCommand(hpdObject, instancePubProp.Name, oldValue, newValue, uiName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <summary>
        /// Same read-and-write pattern as InBom, applied to the core Selectable flag.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (bool)value.Value;
                    // Old and new values are both plain bools, so the command sees an unchanged
                    // flag when the caller writes the current value.
                    var instancePubProp = hpdObject.GetType().GetProperty("Selectable");
                    instancePubProp.SetValue(hpdObject, newValue);
                    var attribs = instancePubProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    String uiName = instancePubProp.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        uiName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, instancePubProp.Name, oldValue, newValue, uiName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <summary>
        /// Determines whether the occurrence is exported from QUADATO Harness engineering to QUADATO Cogineering 3D.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return OccurrencePropertyExtension.GetExportable3D(this);
            }
            set
            {
                // No local try/catch; any error from the helper reaches the caller unchanged.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        public TextProperty ElClass
        {
            get
            {
                TextProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Wraps the core string as-is; no trimming or defaulting is done.
                    result = new TextProperty(hpdObject.ElClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.ElClass;
                    // A null Value inside a non-null TextProperty passes validation, and the cast
                    // yields null, which is then written to the core property.
                    string newValue = (string)value.Value;
                    var instancePubProp = hpdObject.GetType().GetProperty("ElClass");
                    instancePubProp.SetValue(hpdObject, newValue);
                    var attribs = instancePubProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    String uiName = instancePubProp.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        uiName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, instancePubProp.Name, oldValue, newValue, uiName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }

        }

        /// <summary>
        /// Same string read-and-write pattern as ElClass, applied to the core SeparationCode.
        /// </summary>
        public TextProperty SeparationCode
        {
            get
            {
                TextProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.SeparationCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The previous code is recorded before reflection overwrites it.
                    string oldValue = hpdObject.SeparationCode;
                    string newValue = (string)value.Value;
                    var instancePubProp = hpdObject.GetType().GetProperty("SeparationCode");
                    instancePubProp.SetValue(hpdObject, newValue);
                    var attribs = instancePubProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    String uiName = instancePubProp.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        uiName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, instancePubProp.Name, oldValue, newValue, uiName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <summary>
        /// Read-only here: the API Size value comes from the core PG_FCSize property.
        /// </summary>
        public TextProperty Size
        {
            get
            {
                TextProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.PG_FCSize);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <summary>
        /// Read-only; the core colour value is wrapped in a new ColorProperty on each call.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    HpdRibbonCable hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }

        }

        public DecimalProperty NumberOfWires
        {
            get
            {
                DecimalProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The core wire count is wrapped as a DecimalProperty. It is read-only here
                    // and is not recomputed from the Wires collection.
                    result = new DecimalProperty(hpdObject.WireCount);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        public LengthProperty ManufacturedLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only; the value comes from the core ProducedLength property.
                    result = new LengthProperty(hpdObject.ProducedLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <summary>
        /// Routed length if it's not null, else input length for manually created occurrences.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The core Length_VH value is wrapped without any local choice between
                    // lengths.
                    result = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        #region Public methods

        /// <summary>
        /// Reconnects the ribbon cable between two pins.
        /// </summary>
        /// <param name="from">Pin from.</param>
        /// <param name="to">Pin to.</param>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The helper does its own access to the core object; only its exceptions are
                // resolved here.
                ReconnectableExtensions.ReconnectRibbonCable(this, from, to);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, null);
            }
        }

        /// <summary>
        /// Gets connected pins occurrences.
        /// </summary>
        /// <returns>A list of pins occurrences.</returns>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            List<IPinBase> superPins = new List<IPinBase>();

            try
            {
                // This is the only member here that asks for the Full data request; every other
                // access uses Common.
                var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);

                // In-line super pins are filtered out before mapping. For example, three super
                // pins of which one is an OccInLineSuperPin give two results.
                foreach (var hpdSuperPin in hpdObject.GetSuperPins().Where(sp => !(sp is OccInLineSuperPin)))
                {
                    // The factory maps each core pin to its API occurrence; the cast throws if
                    // that occurrence is not an IPinBase, and the error is resolved below.
                    IPinBase superPin = (IPinBase)_occFactory.GetApiOccurrence(hpdSuperPin);
                    superPins.Add(superPin);
                }

                // HpdAccessEnd runs before return, so a failure partway through leaves it
                // uncalled. The caller receives a new list that is filled when the call runs, not
                // a live view.
                HpdAccessEnd(hpdObject);
                return superPins;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, null);
            }
        }

        /// <summary>
        /// Gets the list of the ribbon cable's control points.
        /// </summary>
        /// <returns>Control points list.</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // Extension method on this that builds the control-point list from the cable's path.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Gets collection of the wires inside ribbon cable occurrence.
        /// </summary>
        public IEnumerable<IWireCommon> Wires
        {
            get
            {
                // Delegates to the ribbon-cable helper; no local access or exception handling.
                return OccRibbonCableExtension.GetWires(this);
            }
        }

        /// <summary>
        /// Gets branches information of this ribbon cable
        /// </summary>
        /// <returns>list of branches</returns>
        public List<RibbonCableBranchInfo> GetBranches()
        {
            // Delegates to the same helper class as Wires and returns its list directly.
            return OccRibbonCableExtension.GetBranches(this);
        }
        #endregion
    }
}
