using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Scriptable wrapper for an insulator layer on a cable. It holds only the occurrence ID and
    /// looks up the live graph object on every access, so a stale or deleted occurrence fails with
    /// an API exception instead of keeping a dangling reference.
    /// </summary>
    public class OccWdRapidInsulator : BaseWdOccurrence, IOccRapidInsulator
    {
        /// <summary>
        /// Gets or sets the electrical properties.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // Uses the first parent that is a rapid cable. If there is none, null is passed
                // on, and the helper decides what that means.
                var cableUnit = this.Parents.OfType<IOccRapidCable>().FirstOrDefault();
                this.SetElectricalOptionsOfOcc(cableUnit, value);
            }
        }

        /// <summary>
        /// Gets or sets the color from the product to which it refers.
        /// Final color could be different due to user override.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted.</exception>
        public TextProperty ProductColor
        {
            get
            {
                try
                {
                    // The common data request is enough here because only a scalar property is
                    // read or written.
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var returnObj = new TextProperty(item.ColorCode_RP);

                    HpdAccessEnd(item);
                    return returnObj;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before assignment so that the storage command can
                    // record an undoable change from old to new.
                    var oldValue = item.ColorCode_RP;
                    // The cast throws if the property wraps something other than a string. The
                    // catch below converts that exception into the API's exception types.
                    var newValue = (string)value.Value;
                    item.ColorCode_RP = newValue;

                    // Unlike the other setters, no UI configuration resource name is passed here,
                    // so the short overload of the storage command is used.
                    InvokePropertyStorageCommand(item, nameof(item.ColorCode_RP), oldValue, newValue);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Gets the state of the top layer.
        /// True if the occurrence is on top of all cables
        /// False if there is another occurrence on top of it.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted.</exception>
        /// <exception cref="NotSupportedException">Operation not supported for this occurrence.</exception>
        public bool IsTopLayer
        {
            get
            {
                // Whether another layer lies above this one is worked out from the control path,
                // not from a stored flag.
                return OccControlPathExtension.IsLayerOnTop(this);
            }
        }

        /// <summary>
        /// Reconnects the insulator and changes its state. The insulator must only be connected to one pin before the operation.
        /// </summary>
        /// <param name="from">Pin to reconnect from.</param>
        /// <param name="to">Pin to reconnect to.</param>
        /// <exception cref="ArgumentException">Argument validation failed</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="Exceptions.ObjectInvalidException">Invalid instance referenced</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted.</exception>
        /// <exception cref="NotSupportedException">Reconnect is not supported for this occurrence.</exception>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The insulator must be connected to exactly one pin before the call. Checking
                // that and validating the pins is left to the extension method.
                this.ReconnectInsulator(from, to);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets connected pins for the occurrence.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            var returnValue = new List<IPinBase>();
            try
            {
                // The full data request is needed because node and pin connections are read, not
                // just scalar properties.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (var node in hpdObject.GetNodes())
                {
                    // A node may have no connected pin, or a pin that the factory cannot map. In
                    // that case a null entry is added to the list.
                    var connectedIOccPin = node.GetConnectedIOccPin(false);
                    var apiOccurrence = _occFactory.GetApiOccurrence(connectedIOccPin as BaseOccurrence);

                    // Casting null to the interface is allowed, so an unmapped node adds null here
                    // instead of throwing.
                    returnValue.Add((IPinBase)apiOccurrence);
                }

                HpdAccessEnd(hpdObject);
                // Null entries are filtered out, so the result can hold fewer pins than there are
                // nodes, and it is empty when no node is connected.
                return returnValue.WhereNotNull();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets this object's control points.
        /// </summary>
        /// <returns>List of control points.</returns>
        /// <exception cref="Exceptions.HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="Exceptions.ObjectInvalidException">Invalid instance referenced.</exception>
        public IList<IControlPoint> GetControlPoints()
        {
            // The cast selects the control-path extension, so control points come from the shared
            // path logic.
            return ((IControlPath)this).GetControlPointsOfPath();
        }

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }

            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Gets or sets the wire harness.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        /// <summary>
        /// Gets the cable unit.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        #region IInsulator

        /// <summary>
        /// Gets or sets the selectable.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="Exceptions.HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new BooleanProperty(item.Selectable);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.Selectable;
                    var newValue = (bool)value.Value;
                    // The value is set through reflection so that the same PropertyInfo can also
                    // be checked for an EditorAttribute below.
                    var propertyInfo = item.GetType().GetProperty(nameof(item.Selectable));
                    propertyInfo.SetValue(item, newValue);

                    // Only properties marked with an EditorAttribute pass their own name as the UI
                    // configuration resource. All others pass an empty name.
                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    // Registers the change as an undoable storage command with the old and new
                    // values. This must come after the value has been set on the item.
                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only length of the insulator. Unlike the raw length, it comes from the length value
        /// holder.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new LengthProperty(item.Length_VH);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
        }

        /// <summary>
        /// Gets the raw length.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new LengthProperty(item.RawLength_VH);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
        }

        /// <summary>
        /// Maps to the bend highlighting flag. It switches the bending radius check on or off.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // BendHighlighting is the underlying field behind this check.
                    returnObj = new BooleanProperty(item.BendHighlighting);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.BendHighlighting;
                    var newValue = (bool)value.Value;
                    var propertyInfo = item.GetType().GetProperty(nameof(item.BendHighlighting));
                    propertyInfo.SetValue(item, newValue);

                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outside diameter.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="ArgumentException">value must be a positive.</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public LengthProperty OutsideDiameter
        {
            get
            {
                return this.GetOutsideDiameter();
            }
            set
            {
                // The null check runs before the helper and outside any try block, so a null value
                // raises ArgumentNullException directly. The positive-value rule is left to the
                // helper.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetOutsideDiameter(value);
            }
        }

        /// <summary>
        /// Gets or sets the interpolation.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return this.GetInterpolation();
            }
            set
            {
                // Rejects a null argument before the interpolation helper is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Gets or sets the bending radius.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        /// <exception cref="ArgumentException">value must be a positive.</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The bending radius is stored as the path interpolation radius.
                    returnObj = new LengthProperty(item.PathInterpolationRadius_VH);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.PathInterpolationRadius_VH;
                    // The length property is converted to the value holder type used by the stored
                    // field. Positive-value checks, if any, happen outside this method.
                    var newValue = value.GetValueHolder();
                    var propertyInfo = item.GetType().GetProperty(nameof(item.PathInterpolationRadius_VH));
                    propertyInfo.SetValue(item, newValue);

                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not owned by any workdesk document.</exception>
        public ColorProperty Color
        {
            get
            {
                return this.GetColor();
            }
            set
            {
                // Null is rejected here, and the color helper handles the actual storage and undo.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetColor(value);
            }
        }

        #endregion

        #region ICableSublayer

        /// <summary>
        /// Gets the length of cable.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted.</exception>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This is the length of the owning cable as held on the insulator object, not
                    // the insulator's own length.
                    returnObj = new LengthProperty(item.CableLength_VH);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
        }

        /// <summary>
        /// Free-text imprint on the insulator. An empty string is passed through unchanged.
        /// </summary>
        public TextProperty Imprint
        {
            get
            {
                TextProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new TextProperty(item.Imprint);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.Imprint;
                    // The cast throws if the property does not wrap a string, and the catch
                    // converts the exception.
                    var newValue = (string)value.Value;
                    var propertyInfo = item.GetType().GetProperty(nameof(item.Imprint));
                    propertyInfo.SetValue(item, newValue);

                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        /// <exception cref="ArgumentException">value must be a positive.</exception>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence has been deleted.</exception>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new LengthProperty(item.Thickness_RP);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.Thickness_RP;
                    // Thickness is stored as a value holder, so the length property is converted
                    // before it is assigned.
                    var newValue = value.GetValueHolder();
                    var propertyInfo = item.GetType().GetProperty(nameof(item.Thickness_RP));
                    propertyInfo.SetValue(item, newValue);

                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the material code.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized. Initialize it before using it.</exception>
        /// <exception cref="ObjectInvalidException">Invalid instance referenced.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence has been deleted.</exception>
        public TextProperty MaterialCode
        {
            get
            {
                TextProperty returnObj;

                try
                {
                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnObj = new TextProperty(item.MaterialCode_RP);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnObj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.MaterialCode_RP;
                    // The material code is written as plain text. No lookup against a material
                    // library happens here.
                    var newValue = (string)value.Value;
                    var propertyInfo = item.GetType().GetProperty(nameof(item.MaterialCode_RP));
                    propertyInfo.SetValue(item, newValue);

                    var isEditable = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var stdUiConfigResName = propertyInfo.Name;

                    if (isEditable == null || isEditable.Length == 0)
                    {
                        stdUiConfigResName = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, propertyInfo.Name, oldValue, newValue, stdUiConfigResName);

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Internal so that instances are created only inside the API, each bound to an existing
        /// occurrence ID.
        /// </summary>
        internal OccWdRapidInsulator(string id) : base(id)
        {
        }

        /// <summary>
        /// Hides the base lookup so callers get the insulator graph type directly. The checks run
        /// in order: API state, then existence, then registration. That way the caller learns the
        /// most basic reason for a failure first.
        /// </summary>
        internal new OccCablesInsulatorGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast yields null both when the ID is unknown and when it belongs to a
            // different occurrence type, so both cases are reported as an invalid instance.
            var baseOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCablesInsulatorGraph;

            if (baseOccurrence == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An object can still be found by ID after it has left its document. Only registration
            // with the parent organizer proves it is still part of the design.
            if (!baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return baseOccurrence;
        }

        /// <summary>
        /// Called only on the success path of each accessor. If an exception is thrown between
        /// begin and end, the ID is not refreshed.
        /// </summary>
        internal new void HpdAccessEnd(OccCablesInsulatorGraph hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the ID back from the live object, so this wrapper follows the object if
                // its ID has changed while it was being accessed.
                _ID = hpdObject.ID;
            }
        }
    }
}
