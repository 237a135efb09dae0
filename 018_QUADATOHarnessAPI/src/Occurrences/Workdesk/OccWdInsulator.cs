/*
 * Exposes one insulator of a cable layer through the API by looking up its core
 * OccCablesInsulatorGraph object by the stored _ID on every access. Each direct property read
 * calls HpdAccessBegin, wraps the core value in an API property type, then calls HpdAccessEnd,
 * which copies the core object's ID back into _ID. Each direct setter writes the core property by
 * reflection and passes the old and new value to InvokePropertyStorageCommand before calling
 * HpdAccessEnd. Any exception on these paths goes through ExceptionResolver.ResolveAllExceptions
 * and is rethrown. The remaining members hand their work to shared helper methods such as
 * GetElectricalOptions or GetInterpolation.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>Represents insulator</summary>
    /// <example>
    /// <code>
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         using (new HpdApi.HpdApi())
    ///         {
    ///             foreach (var wireHarness in new ApiProject().WireHarnesses)
    ///             {
    ///                 foreach (var layer in wireHarness.CableLayers)
    ///                 {
    ///                     foreach (var insulator in layer.Insulators)
    ///                     {
    ///                         insulator.Interpolation = ApiPathInterpolationAlgorithm.PathInterpolationRadius;
    ///                         insulator.BendingRadius = ApiProject.ValueFactory.Length(50);
    ///                     }
    ///                 }
    ///             }
    ///         }
    ///     }
    /// }
    /// </code>
    /// </example>
    public class OccWdInsulator : BaseWdOccurrence, IOccInsulator
    {
        /// <summary>
        /// Gets or sets electrical options that assigned to occurrence.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // The options are applied together with the first parent that implements
                // IOccCable; FirstOrDefault yields null when the insulator has no such parent, and
                // that null is passed on as is.
                var parentCable = this.Parents.OfType<IOccCable>().FirstOrDefault();
                this.SetElectricalOptionsOfOcc(parentCable, value);
            }
        }

        public bool IsTopLayer => this.IsLayerOnTop();

        /// <summary>
        /// Internal, so only this assembly creates the wrapper; the id goes to the base class and
        /// becomes the _ID that HpdAccessBegin looks up on every access.
        /// </summary>
        internal OccWdInsulator(string id) : base(id)
        {
        }

        #region IReconnectable

        /// <inheritdoc />
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // Reconnection is delegated to the shared helper; any exception it throws is
                // translated below, like those of the property accessors.
                this.ReconnectInsulator(from, to);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <inheritdoc />
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            // Filled with one entry per node of the core graph; nulls are dropped before
            // returning.
            var connectedPins = new List<IPinBase>();
            try
            {
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);

                // For each node, the pin connected to it is mapped to its API occurrence through
                // the occurrence factory.
                foreach (var occNode in hpdObject.GetNodes())
                {
                    var pin = occNode.GetConnectedIOccPin(false);

                    // The `as` cast gives null when the pin is not a BaseOccurrence, so such a
                    // node contributes a null entry.
                    var connectedPin = (IPinBase)this._occFactory.GetApiOccurrence(pin as ProjectCore.Occurrences.BaseOccurrence);

                    connectedPins.Add(connectedPin);
                }

                // Reached only when every node was handled; if any step throws, HpdAccessEnd is
                // skipped and _ID is left as it was.
                this.HpdAccessEnd(hpdObject);
                // Null entries are removed, so the result can be shorter than the node count, e.g.
                // a graph with two nodes of which one has no connected pin yields a single pin.
                return connectedPins.WhereNotNull();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region IControlPath

        /// <inheritdoc />
        public IList<IControlPoint> GetControlPoints()
        {
            return this.GetControlPointsOfPath();
        }

        #endregion

        /// <summary>Gets user defined properties of this occurrence</summary>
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
        /// Gets or sets the wire-harness which uses the occurrence.
        /// </summary>
        /// <returns>
        /// WireHarness which uses the occurrence.
        /// </returns>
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
        /// Gets the cable-unit which uses the occurrence.
        /// </summary>
        /// <returns>
        /// CableUnit which uses the occurrence.
        /// </returns>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>Gets or sets a value indicating whether this insulator is selectable in 3d view.</summary>
        /// <value>A value indicating whether this insulator is selectable in 3d view.</value>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // Read pattern shared by the getters: HpdAccessBegin checks state and finds
                    // the core object, the value is wrapped, and HpdAccessEnd then refreshes _ID
                    // before the wrapper is returned.
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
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
                    // A null BooleanProperty is rejected before the core object is touched, so
                    // nothing is written and no storage command runs.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write because
                    // InvokePropertyStorageCommand receives both the old and the new value.
                    var oValue = hpdObject.Selectable;
                    var newValue = (bool)value.Value;
                    // The core property is fetched by name through reflection; its PropertyInfo is
                    // used both for the write and for the attribute check, and its Name goes to
                    // the storage command.
                    var hpdProperty = hpdObject.GetType().GetProperty("Selectable");
                    hpdProperty.SetValue(hpdObject, newValue);

                    // The second argument true makes the EditorAttribute lookup include inherited
                    // attributes.
                    var attr = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var realName = hpdProperty.Name;
                    // realName stays the property name only when the core property carries an
                    // EditorAttribute; otherwise an empty string is passed to the storage command.
                    if (attr == null || attr.Length == 0)
                    {
                        realName = string.Empty;
                    }

                    // Called after the write, with the value read before it and the value just
                    // written.
                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oValue, newValue, realName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets the length of the insulator based on the interpolation algorithm chosen</summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads Length_VH, whereas RawLength reads RawLength_VH from the same core
                    // object.
                    var returnObject = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets the raw length of the insulator</summary>
        public LengthProperty RawLength
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new LengthProperty(hpdObject.RawLength_VH);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether bending radii check is active</summary>
        /// <value>
        ///   <c>true</c> if [bending radii check]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name BendingRadiiCheck maps onto the core property BendHighlighting,
                    // for both reading and writing.
                    var returnObject = new BooleanProperty(hpdObject.BendHighlighting);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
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
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oValue = hpdObject.BendHighlighting;
                    var newValue = (bool)value.Value;
                    // Same write sequence as Selectable, but on BendHighlighting; the storage
                    // command therefore receives the core name, not the API property name.
                    var hpdProperty = hpdObject.GetType().GetProperty("BendHighlighting");
                    hpdProperty.SetValue(hpdObject, newValue);

                    var attr = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var realName = hpdProperty.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        realName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oValue, newValue, realName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets the insulator's outside diameter</summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                return this.GetOutsideDiameter();
            }
        }

        /// <summary>Gets or sets the interpolation algorithm of the insulator</summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return this.GetInterpolation();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>Gets or sets the bending radius of the insulator</summary>
        public LengthProperty BendingRadius
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // BendingRadius maps onto the core property PathInterpolationRadius_VH.
                    var returnObject = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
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
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oValue = hpdObject.PathInterpolationRadius_VH;
                    // Unlike the boolean and text setters, which cast value.Value, the length is
                    // converted with GetValueHolder, and that value holder is what is written and
                    // passed to the storage command.
                    var newValue = value.GetValueHolder();
                    var hpdProperty = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");
                    hpdProperty.SetValue(hpdObject, newValue);

                    var attr = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var realName = hpdProperty.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        realName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oValue, newValue, realName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets the color</summary>
        public ColorProperty Color
        {
            get
            {
                return this.GetColor();
            }
        }

        /// <summary>Gets the cable length</summary>
        public LengthProperty CableLength
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cable length is read from the core object's CableLength_VH value.
                    var returnObject = new LengthProperty(hpdObject.CableLength_VH);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>Gets or sets the imprint</summary>
        public TextProperty Imprint
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnObject = new TextProperty(hpdObject.Imprint);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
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
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oValue = hpdObject.Imprint;
                    // The text is cast from value.Value to string before being written to Imprint.
                    var newValue = (string)value.Value;
                    var hpdProperty = hpdObject.GetType().GetProperty("Imprint");
                    hpdProperty.SetValue(hpdObject, newValue);

                    var attr = hpdProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var realName = hpdProperty.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        realName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oValue, newValue, realName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the insulator thickness (shielding bearing insulator only)
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the core Thickness value is wrapped as a LengthProperty.
                    var returnObject = new LengthProperty(hpdObject.Thickness);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Returns a TextProperty with the material code of the insulator.
        /// </summary>
        public TextProperty MaterialCode
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the core MaterialCode is wrapped as a TextProperty.
                    var returnObject = new TextProperty(hpdObject.MaterialCode);
                    this.HpdAccessEnd(hpdObject);
                    return returnObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Runs three checks in order and throws a distinct exception for each: the API must be
        /// initialized, _ID must resolve to an OccCablesInsulatorGraph, and that object must still
        /// be registered with its ParentOrganizer.
        /// </summary>
        internal OccCablesInsulatorGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The `as` cast makes an ID that resolves to some other occurrence type look like a
            // missing one, raising the same ObjectInvalidException.
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCablesInsulatorGraph;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An object can still be found by ID yet no longer be registered with its organizer;
            // that case raises OccurrenceDeletedException instead.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID so the next HpdAccessBegin looks it up
        /// under that ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCablesInsulatorGraph hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
