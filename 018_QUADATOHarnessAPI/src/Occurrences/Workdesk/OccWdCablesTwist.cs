/*
 * Wraps one twist occurrence of the core model behind the public IOccCablesTwist interface, and
 * finds it only by its string ID. Each property and method gets the live OccCablesTwistGraph from
 * HpdAccessBegin, reads or writes it, and then calls HpdAccessEnd, which copies the object's ID
 * back into _ID. Reads wrap core values in API property types such as LengthProperty or
 * BooleanProperty. Writes set the named core property by reflection and then pass the old and new
 * values to InvokePropertyStorageCommand. Every exception caught in the try blocks goes to
 * ExceptionResolver.ResolveAllExceptions, and callers see whatever exception that returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using hpdapi = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// This entity represents the twist of a cable or core within a cable.
    /// </summary>
    public class OccWdCablesTwist : BaseWdOccurrence, IOccCablesTwist
    {
        /// <summary>
        /// Sets given pin as new connection part of the layer-the old connection will be lost.
        /// </summary>
        /// <param name="from">That pin the connection should removed from.</param>
        /// <param name="to">That pin that should become the connection mate for the layer.</param>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            // ReconnectTwist does the actual reconnection; this wrapper only converts any
            // exception it throws through the resolver.
            try
            {
                this.ReconnectTwist(from, to);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets a collection of connected pins on the layer.
        /// </summary>
        /// <returns>An enumerable with connected pins.</returns>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            // Gets one entry per node of the graph; null entries are removed before the list is
            // returned.
            List<IPinBase> pins = new List<IPinBase>();
            try
            {
                // Requests Full access here, while the property accessors in this class request
                // only Common.
                hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Full);
                /**/
                foreach (hpdapi.OccNode connectionPoint in hpdObj.GetNodes())
                {
                    // Each node of the twist graph yields the core pin that is connected to it.
                    ProjectCore.IOccPin hpdOccPin = connectionPoint.GetConnectedIOccPin(false);
                    // The factory turns the core pin into its API wrapper. 'as' turns a pin that
                    // is not a BaseOccurrence into null. The cast to IPinBase throws if the
                    // factory returns a non-null object of another type, and the catch below
                    // resolves that exception.
                    IPinBase basePin = (IPinBase)_occFactory.GetApiOccurrence(hpdOccPin as BaseOccurrence);
                    pins.Add(basePin);
                }
                /**/
                this.HpdAccessEnd(hpdObj);
                // Null entries are dropped, so a twist whose graph has three nodes, where the
                // factory returned null for one of them, yields two pins.
                return pins.WhereNotNull();
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="IControlPoint"/>s defining path of this occurrence.
        /// </summary>
        /// <returns>A list of control points defining path.</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // Control points come from the shared GetControlPointsOfPath helper, not from this
            // class's HpdAccessBegin/HpdAccessEnd pair.
            return this.GetControlPointsOfPath();
        }

        /// <inheritdoc cref="ICableSublayer.IsTopLayer"/>
        public bool IsTopLayer
        {
            get => this.IsLayerOnTop();
        }

        /// <inheritdoc cref="IOccurrence.UserDefinedProperties"/>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether an object can receive interactions from the mouse.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retValue;
                try
                {
                    // Each call builds a new BooleanProperty from the bool read at that moment.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new BooleanProperty(hpdObj.Selectable);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
            set
            {
                try
                {
                    // Rejects a null BooleanProperty before the core object is touched; that
                    // exception goes through the same resolver as the others.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // get instance
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    bool oldPropertyValue = hpdObj.Selectable;
                    // assign new value
                    bool newPropertyValue = (bool)value.Value;
                    // The old value was captured above because this write replaces it on the core
                    // object. The property is found by its literal name, so if the core property
                    // is renamed, GetProperty returns null and SetValue throws.
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // invoke and execute command
                    object[] selfAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;
                    // The last argument to InvokePropertyStorageCommand is the real property name
                    // only when the core property carries an EditorAttribute, inherited ones
                    // included. Otherwise it is the empty string, while the second argument always
                    // carries the real name.
                    if (selfAttributes == null || selfAttributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    // The command receives both values after the core object already holds the new
                    // one.
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc cref="IControlPath.Length"/>
        public LengthProperty Length
        {
            get
            {
                LengthProperty retValue;
                try
                {
                    // Length wraps the core Length_VH holder, and RawLength below wraps
                    // RawLength_VH; neither has a setter here.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new LengthProperty(hpdObj.Length_VH);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
        }

        /// <inheritdoc cref="IControlPath.RawLength"/>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty retValue;
                try
                {
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new LengthProperty(hpdObj.RawLength_VH);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
        }

        /// <inheritdoc cref="IControlPath.BendingRadiiCheck"/>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty retValue;
                try
                {
                    // The API name BendingRadiiCheck maps to the core BendHighlighting flag, for
                    // reading and for writing.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new BooleanProperty(hpdObj.BendHighlighting);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // get instance
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    bool oldPropertyValue = hpdObj.BendHighlighting;
                    // assign new value
                    bool newPropertyValue = (bool)value.Value;
                    // Uses the same write sequence as Selectable, aimed at BendHighlighting.
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("BendHighlighting");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // invoke and execute command
                    object[] selfAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;
                    if (selfAttributes == null || selfAttributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <inheritdoc cref="IControlPath.OutsideDiameter"/>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty retValue;
                try
                {
                    // Outside diameter is read-only and comes directly from the core
                    // OutsideDiameter value.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new LengthProperty(hpdObj.OutsideDiameter);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
        }

        /// <inheritdoc cref="IControlPath.Interpolation"/>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get => this.GetInterpolation();
            set
            {
                // Unlike the try-wrapped setters, the null check and SetInterpolation here run
                // outside any try, so their exceptions are not passed through the resolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <inheritdoc cref="IControlPath.BendingRadius"/>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty retValue;
                try
                {
                    // BendingRadius maps to the core PathInterpolationRadius_VH holder.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new LengthProperty(hpdObj.PathInterpolationRadius_VH);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // get instance
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    ValueHolder oldPropertyValue = hpdObj.PathInterpolationRadius_VH;
                    // assign new value
                    ValueHolder newPropertyValue = value.GetValueHolder();
                    // Here the old and new values are ValueHolder objects, not bools. The new one
                    // comes from value.GetValueHolder(), and the reflection write targets the _VH
                    // property by name.
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("PathInterpolationRadius_VH");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // invoke and execute command
                    object[] selfAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;
                    if (selfAttributes == null || selfAttributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc cref="IOccCablesTwist.CableLength"/>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty retValue;
                try
                {
                    // Cable length is read-only and comes from CableLength_VH.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new LengthProperty(hpdObj.CableLength_VH);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
        }
        
        /// <inheritdoc cref="IOccCablesTwist.TwistFactor"/>
        public DecimalProperty TwistFactor
        {
            get
            {
                DecimalProperty retValue;
                try
                {
                    // Twist factor is a read-only decimal read from TwistFactor_VH.
                    hpdapi.OccCablesTwistGraph hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new DecimalProperty(hpdObj.TwistFactor_VH);
                    /**/
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
        }
        
        /// <summary>
        /// The ID is passed on to the base class. Every member then looks up the core object again
        /// by _ID instead of keeping a reference to it.
        /// </summary>
        internal OccWdCablesTwist(string id) : base(id)
        {
        }

        // Internal methods
        internal hpdapi.OccCablesTwistGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in this order: API state, then existence and type under _ID, then
            // registration with the parent organizer. The null test must come before
            // ParentOrganizer is accessed.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            // try to get instance
            hpdapi.OccCablesTwistGraph hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as hpdapi.OccCablesTwistGraph;
            // A missing ID and an object of another occurrence type both become null through 'as',
            // and both report the same ObjectInvalidException.
            if (hpdObj == null)
            {
                throw new Exceptions.ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }
            // An object that is still found by its ID but is no longer registered with its
            // organizer is treated as deleted.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new Exceptions.OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID so later lookups use it; a null argument
        /// leaves _ID unchanged. Callers reach this only when nothing threw earlier in their try
        /// block.
        /// </summary>
        internal void HpdAccessEnd(hpdapi.OccCablesTwistGraph hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
