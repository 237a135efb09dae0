using System;
using System.Collections.Generic;
using Dt = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using Common.Enums;
    using ApiProperties;
    using Common;
    using Exceptions;
    using Interfaces;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Describes a wire occurrence that has a ribbon construction on a schematic or plot.
    /// </summary>
    public class OccWdRibbonCableWire : BaseWdWire, IOccRibbonCableWire
    {
        /// <summary>
        /// For internal use only.
        /// Creates an API object for a ribbon cable wire occurrence.<br/>
        /// <b>Required Boost license.</b>
        /// </summary>
        internal OccWdRibbonCableWire(string id) : base(id) { }

        /// <summary>Changes the start/end pin of the object.</summary>
        /// <param name="from">The old start/end pin of the object.</param>
        /// <param name="to">The new start/end pin of the object.</param>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            // Failures are passed through ExceptionResolver like every other member here, so
            // callers see the API's own exception types.
            try { this.ReconnectRibbonCableWire(from, to); }
            catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
        }

        /// <summary>Gets the pins of the objects between which the ribbon cable wire is placed.</summary>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            var result = new List<IPinBase>();
            try
            {
                // Full data is requested, unlike the Common request used by the plain getters,
                // because the nodes and their connected pins are walked.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (var node in hpdObject.GetNodes())
                {
                    // An unconnected node is skipped; whatever GetApiOccurrence returns
                    // for a connected one is added as is, so the list has one entry per connected node.
                    var ioccPin = node.GetConnectedIOccPin(false);
                    if (ioccPin == null)
                        continue;
                    // The cast to IPinBase throws if the factory returns an occurrence that is not
                    // a pin; the resolver then rewraps that error.
                    var connectedObject = (IPinBase)_occFactory.GetApiOccurrence(ioccPin as BaseOccurrence);
                    result.Add(connectedObject);
                }
                // The list is built before the ID sync, so a throw partway through the nodes
                // returns nothing.
                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
        }

        /// <summary>List of control points. Always returns an empty list because wires do not have control points.</summary>
        public override IList<IControlPoint> GetControlPoints()
        {
            // A new list is returned on each call, so callers may change it without effect on the
            // wire.
            return new List<IControlPoint>();
        }

        /// <summary>Gets or sets the custom properties of the occurrence.</summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>Gets or sets whether the plot element is exported from PLAN.PRO WIRE to QUADATO Electric P8.</summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObject.P8Exportable);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    // A null value is rejected before the document is touched, so nothing is
                    // written for it.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so it can be handed to the storage
                    // command together with the new one.
                    var oldValue = hpdObject.P8Exportable;
                    // The cast throws if value.Value is not a bool; this happens before anything
                    // is written.
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("P8Exportable");
                    // The value is set through reflection by name, so renaming P8Exportable breaks
                    // this at run time, not at build time.
                    prop.SetValue(hpdObject, newValue);
                    var attrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var description = prop.Name;
                    // The property name is passed as description only when it has an
                    // EditorAttribute; otherwise an empty description is used.
                    if (attrs == null || attrs.Length == 0) description = string.Empty;
                    // The property is already set at this point; the command records the old and
                    // new values. If it throws, the new value stays set and HpdAccessEnd is
                    // skipped.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the length of the occurrence.</summary>
        public override LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the minimum bending radius of the occurrence.</summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new DecimalProperty(hpdObject.MinBendRadius_VH);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the pins to which the occurrence is connected.</summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new TextProperty(hpdObject.ConnectedPinsUI);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets or sets the imprint.</summary>
        public override TextProperty Imprint
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same order as QuadatoExport: capture the old value, write through
                    // reflection, then record the change with the storage command.
                    var oldValue = hpdObject.Imprint;
                    // A value whose Value is not a string fails this cast before any write; a null
                    // Value passes and is stored as null.
                    var newValue = (string)value.Value;
                    var prop = hpdObject.GetType().GetProperty("Imprint");
                    prop.SetValue(hpdObject, newValue);
                    var attrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var description = prop.Name;
                    // Without an EditorAttribute on Imprint the description passed on is empty
                    // instead of the property name.
                    if (attrs == null || attrs.Length == 0) description = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the number of conductor strands</summary>
        public TextProperty Strands
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new TextProperty(hpdObject.Strands);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the material code.</summary>
        public override TextProperty MaterialCode
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the cross section of the occurrence.</summary>
        public override AreaProperty CrossSection
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The area property is built from CoreDiameter, not from a separate cross
                    // section field on the wire.
                    var result = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the outside diameter of the occurrence</summary>
        public override LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the resistance of the occurrence</summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new ResistivityProperty(hpdObject.Resistivity);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the maximal voltage of the occurrence</summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new VoltageProperty(hpdObject.MaxVoltage);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the maximal current of the occurrence</summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new CurrentProperty(hpdObject.MaxCurrent);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the primary color of the occurrence.</summary>
        public override ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new ColorProperty(hpdObject.Color_PG);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the stripe color of the occurrence.</summary>
        public ColorProperty StripeColor
        {
            get { return this.GetStripeColor(); }
        }

        /// <summary>
        /// For internal use only.
        /// Gives the wrapped HPD object of the plot's ribbon cable wire.
        /// </summary>
        internal Dt.Occurrences.Designer.OccVirtualWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every member depends on these three checks: the API must be initialized, the ID must
            // resolve to an OccVirtualWire, and the wire must still be registered with its
            // organizer.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // An occurrence of another type under this ID gives null from the as cast and is
            // reported as not existing.
            var wire = Dt.SelfControler<BaseOccurrence>.FindInstance(_ID) as OccVirtualWire;
            if (wire == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            // A wire that still exists but is no longer registered counts as deleted and gets its
            // own exception type.
            if (!wire.ParentOrganizer.IsOccRegistered(wire)) throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return wire;
        }

        /// <summary>
        /// For internal use only.
        /// Syncs the API object by updating the ID to the HPD object's value.
        /// </summary>
        internal void HpdAccessEnd(Dt.Occurrences.Designer.OccVirtualWire hpdObject)
        {
            // The ID is copied back from the document object so this API object follows it if the
            // ID changed during the access; a null object leaves the ID as it was.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
    }
}
