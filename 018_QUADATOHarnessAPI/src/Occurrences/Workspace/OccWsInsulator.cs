/*
 * Exposes one insulator occurrence of the harness model through the API, holding only its ID and
 * looking up the live graph object again on each access. Most getters and setters call
 * HpdAccessBegin to check the API state and resolve the ID to an OccCablesInsulatorGraph, read or
 * write one field, then call HpdAccessEnd to copy the object's ID back. The setters written out
 * here set the field by reflection and pass the old and new values to
 * InvokePropertyStorageCommand. Errors from these paths are rethrown through ExceptionResolver,
 * and the remaining members delegate to extension methods on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccCable = QUADATO.Harness.API.Occurrences.Interfaces.IOccCable;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Keeps no reference to the graph object between calls, so a deleted or replaced occurrence is
    /// noticed on the next access rather than used stale.
    /// </summary>
    public class OccWsInsulator : BaseWsOccurrence, IOccInsulator
    {
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }
        public IOccCableUnit CableUnit => this.GetCableUnit();
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty res;
                try
                {
                    // Resolving here means that an uninitialized API, an unknown ID or a deleted
                    // occurrence throws before any field is read, and the exception is translated
                    // at the catch below.
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    res = new ApiProperties.BooleanProperty(hpdObject.Selectable);
                    // Reached only when the read succeeded; on an exception the stored ID is left
                    // as it was.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
            set
            {
                try
                {
                    // Rejects a null property wrapper before the model is touched, so a null never
                    // reaches the cast or the reflection write.
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The previous value must be captured before the write, because the storage
                    // command receives both the old and the new value.
                    var oldValue = hpdObject.Selectable;
                    // The wrapper's Value is unboxed to bool; a value of any other type makes the
                    // cast throw, which the catch translates.
                    var newValue = (bool)value.Value;
                    // The property is found by its name string, so renaming the model property
                    // makes GetProperty return null and the SetValue call below throw at run time.
                    var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The display name passed on is the property name only when an EditorAttribute
                    // is declared on it or inherited; otherwise it is an empty string.
                    var attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var displayName = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }
                    // Runs after the field has already been set by reflection, so the command
                    // receives a value that the object already holds.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, displayName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        public ApiProperties.LengthProperty Length
        {
            get
            {
                ApiProperties.LengthProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only: the API exposes no setter for this value and wraps the model's
                    // Length_VH value as it is.
                    res = new ApiProperties.LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
        }
        public ApiProperties.LengthProperty RawLength
        {
            get
            {
                ApiProperties.LengthProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Same read pattern as Length, but wraps RawLength_VH instead.
                    res = new ApiProperties.LengthProperty(hpdObject.RawLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
        }
        public ApiProperties.BooleanProperty BendingRadiiCheck
        {
            get
            {
                ApiProperties.BooleanProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The API name BendingRadiiCheck maps to the model field BendHighlighting, and
                    // the reflection lookup in the setter uses the model name.
                    res = new ApiProperties.BooleanProperty(hpdObject.BendHighlighting);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.BendHighlighting;
                    var newValue = (bool)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty("BendHighlighting");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var displayName = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, displayName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        public ApiProperties.LengthProperty OutsideDiameter => this.GetOutsideDiameter();
        public Common.Enums.ApiPathInterpolationAlgorithm Interpolation
        {
            get => this.GetInterpolation();
            set
            {
                // The enum is boxed into an object array because the validation helper takes its
                // values as objects.
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }
        public ApiProperties.LengthProperty BendingRadius
        {
            get
            {
                ApiProperties.LengthProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // BendingRadius reads and writes the model field PathInterpolationRadius_VH.
                    res = new ApiProperties.LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.PathInterpolationRadius_VH;
                    // Unlike the boolean and text setters, this stores the value holder built from
                    // the wrapper instead of its raw Value, so both values given to the storage
                    // command have the field's own type.
                    var newValue = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var displayName = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, displayName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        public ApiProperties.ColorProperty Color => this.GetColor();
        public ApiProperties.LengthProperty CableLength
        {
            get
            {
                ApiProperties.LengthProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only wrapper around the model's CableLength_VH.
                    res = new ApiProperties.LengthProperty(hpdObject.CableLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
        }
        public ApiProperties.TextProperty Imprint
        {
            get
            {
                ApiProperties.TextProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    res = new ApiProperties.TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Imprint;
                    // The text wrapper's Value is cast to string; a null Value passes the cast and
                    // is written as null.
                    var newValue = (string)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty("Imprint");
                    propertyInfo.SetValue(hpdObject, newValue);
                    var attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var displayName = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, displayName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        public ApiProperties.LengthProperty Thickness
        {
            get
            {
                ApiProperties.LengthProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Thickness and MaterialCode below are read-only and follow the same resolve,
                    // read and end pattern.
                    res = new ApiProperties.LengthProperty(hpdObject.Thickness);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
        }
        public ApiProperties.TextProperty MaterialCode
        {
            get
            {
                ApiProperties.TextProperty res;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    res = new ApiProperties.TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return res;
            }
        }
        /// <summary>
        /// Construction is limited to this assembly, and the object stores only the ID passed to
        /// the base class.
        /// </summary>
        internal OccWsInsulator(string id) : base(id) { }
        /// <summary>
        /// Checks run in a fixed order: the API must be initialized, the ID must resolve to an
        /// OccCablesInsulatorGraph, and the parent organizer must still register it. An ID that
        /// belongs to an occurrence of another type also fails the 'as' cast and is reported as a
        /// nonexistent ID.
        /// </summary>
        internal OccCablesInsulatorGraph HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCablesInsulatorGraph;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }
        /// <summary>
        /// Copies the resolved object's ID back into _ID; a null object is ignored, so the stored
        /// ID stays the same.
        /// </summary>
        internal void HpdAccessEnd(OccCablesInsulatorGraph hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        public IList<ApiProperties.ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                // The first parent that implements the API IOccCable interface (the alias) is
                // used; if there is none, null is passed on as the parent cable.
                var parentCable = Parents.OfType<IOccCable>().FirstOrDefault();
                this.SetElectricalOptionsOfOcc(parentCable, value);
            }
        }
        public bool IsTopLayer => this.IsLayerOnTop();
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The reconnection itself is done by the extension method, and this wrapper only
                // translates its exceptions.
                this.ReconnectInsulator(from, to);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            var res = new List<IPinBase>();
            try
            {
                // Requests Full data here, while the property accessors above request only Common.
                var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);
                var nodes = hpdObject.GetNodes();
                foreach (var node in nodes)
                {
                    // Each node of the insulator graph is asked for the pin it connects to, so the
                    // order of the result follows the order of the nodes.
                    var connectedPin = node.GetConnectedIOccPin(false);
                    // The cast to BaseOccurrence uses the model type from the alias, not the API
                    // type of the same name. A non-null factory result that is not an IPinBase
                    // makes this cast throw.
                    var apiConnectedPin = (IPinBase)_occFactory.GetApiOccurrence(connectedPin as BaseOccurrence);
                    res.Add(apiConnectedPin);
                }
                HpdAccessEnd(hpdObject);
                // Null entries are dropped here, so the result can be shorter than the node list:
                // for example, three nodes of which one yields null give two pins.
                return res.WhereNotNull();
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        public IList<IControlPoint> GetControlPoints()
        {
            // Delegates directly without the try and catch used by the other members, so any
            // exception reaches the caller exactly as GetControlPointsOfPath throws it.
            return this.GetControlPointsOfPath();
        }
    }
}
