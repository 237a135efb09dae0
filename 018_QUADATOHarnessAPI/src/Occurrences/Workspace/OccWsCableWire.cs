using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Extension = QUADATO.Harness.API.Common.Extensions;
using IOccPin = QUADATO.Harness.ProjectCore.IOccPin;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// API wrapper for a cable wire occurrence. It holds only the occurrence ID; every member looks
    /// the core OccWire up again through HpdAccessBegin, so a wrapper whose wire was deleted fails
    /// on its next access instead of acting on stale data.
    /// </summary>
    public class OccWsCableWire : BaseWsWire, IOccCableWire
    {
        /// <summary>
        /// Reconnects this wire occurrences from the specified pins.
        /// The specified pins must be <see cref="IPinBase.IsAttached"/> to the respective <see cref="IPinBase.ConnectedTo"/> occurrences and they should belong to the same document. 
        /// </summary>
        /// <exception cref="ObjectInvalidException">Thrown when the route is not <see cref="IReconnectable.IsReconnectable"/>.</exception>
        /// <exception cref="UnattachedPinException">Thrown when anyone of the pin is not attached to the respective connected occurrence.</exception>
        /// <exception cref="PinsBelongToDifferentDocumentsException">Thrown when pins belong to different documents.</exception>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            // Any failure from ReconnectWire, including the documented unattached-pin and
            // different-document cases, leaves here only after passing through ExceptionResolver.
            try
            {
                this.ReconnectWire(from, to);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }


        /// <summary>
        /// Gets the pins that are connected to this occurrence. </summary>
        /// <returns>A collection of pins to which this occurrence is connected.</returns>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // One entry is added per node of the wire, in node order, so a wire with no nodes
            // yields an empty list.
            List<IPinBase> connectedIOccPins = new List<IPinBase>();
            try
            {
                // Full request is used here, unlike the Common request of the property getters,
                // since node connections are read.
                OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                
                foreach (var hpdOccNode in hpdObject.GetNodes())
                {
                    //Get the IOccPin, to which the node is connected to
                    IOccPin hpdPin = hpdOccNode.GetConnectedIOccPin(false);
                    if (hpdPin == null)
                        continue;

                    // The core pin is mapped to its API wrapper through the factory; the cast
                    // assumes the factory returns an IPinBase for a pin occurrence.
                    IPinBase apiPin = (IPinBase)_occFactory.GetApiOccurrence((hpdPin as BaseOccurrence));
                    connectedIOccPins.Add(apiPin);
                }

                // HpdAccessEnd copies the core object's ID back into this wrapper, keeping the
                // stored ID in step with the core object.
                HpdAccessEnd(hpdObject);
                return connectedIOccPins;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Deactivates a cable wire
        /// </summary>
        public IOccLatentWire DeactivateCableWire() =>
            OccWireExtension.DeactivateWire(this) as IOccLatentWire;

        /// <summary>
        /// Returns a collection of all control points of this control path, including at least two ends. 
        /// </summary>
        public override IList<IControlPoint> GetControlPoints()
        {
            // Delegates to the shared path helper, which per the summary returns both ends plus
            // any intermediate points.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Returns the collection of user defined properties. 
        /// </summary>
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
        /// Whether the object can be selected in workspace. 
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retval;
                try
                {
                    // Each read looks the core object up again; if the wire was deleted since this
                    // wrapper was made, HpdAccessBegin throws OccurrenceDeletedException.
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }

            set
            {
                try
                {
                    //argument should not be null
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // The setter order matters: read the old value, write the new one through
                    // reflection, then record both with the undo-redo manager so an undo restores
                    // the value read before the write.
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Get old value
                    bool oldValue = hpdObject.Selectable;

                    // Throws InvalidCastException if the property holds no bool; ExceptionResolver
                    // then converts that exception.
                    bool newValue = (bool)value.Value;

                    // The property is found by name, so renaming Selectable on OccWire makes
                    // propref null and the next call throws.
                    PropertyInfo propref = hpdObject.GetType().GetProperty("Selectable");

                    //Set new value to the property
                    propref.SetValue(hpdObject, newValue);

                    // The editor attribute only decides whether the undo action gets a name; the
                    // value is written either way.
                    object[] attributes = propref.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string actionName = propref.Name;

                    //some properties doesn't have the editor attribute, hence they don't have a name. 
                    //to have some uniform action names, such properties cannot have any action name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        actionName = string.Empty;
                    }

                    //Save changes to Undo-Redo manager
                    InvokePropertyStorageCommand(hpdObject, propref.Name, oldValue, newValue, actionName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Length of a cable wire. 
        /// </summary>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty retval;
                try
                {
                    // Length_VH is wrapped as it stands; LengthProperty carries the value holder's
                    // units.
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new LengthProperty(hpdObject.Length_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Raw length of a cable wire. 
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // RawLength_VH is a separate stored value from Length_VH; the two are not
                    // derived from one another here.
                    retval = new LengthProperty(hpdObject.RawLength_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Determines if bend highlighting should be read for this wire
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name BendingRadiiCheck maps onto the core BendHighlighting property,
                    // which is also what the setter's reflection lookup names.
                    retval = new BooleanProperty(hpdObject.BendHighlighting);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }

            set
            {
                try
                {
                    //argument should not be null
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Get old value
                    bool oldValue = hpdObject.BendHighlighting;

                    bool newValue = (bool)value.Value;

                    // The reflection name must be the core property name, BendHighlighting, not
                    // the API property name.
                    PropertyInfo propref = hpdObject.GetType().GetProperty("BendHighlighting");

                    //Set new value to the property
                    propref.SetValue(hpdObject, newValue);

                    object[] attributes = propref.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string actionName = propref.Name;

                    //some properties doesn't have the editor attribute, hence they don't have a name. 
                    //to have some uniform action names, such properties cannot have any action name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        actionName = string.Empty;
                    }

                    //Save changes to Undo-Redo manager
                    InvokePropertyStorageCommand(hpdObject, propref.Name, oldValue, newValue, actionName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Outside diameter of a cable wire. 
        /// </summary>
        public override LengthProperty OutsideDiameter => this.GetOutsideDiameter();

        /// <summary>
        /// Algorithm used for interpolation. 
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get => this.GetInterpolation(); set
            {
                // Null is rejected before SetInterpolation runs, so a null value never reaches the
                // core object.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// The radius which is used for the bending of the path.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name BendingRadius maps onto the core PathInterpolationRadius_VH.
                    retval = new LengthProperty(hpdObject.PathInterpolationRadius_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }

            set
            {
                try
                {
                    //argument should not be null
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Get old value
                    ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;

                    // The old and new values are both ValueHolder instances, so the undo entry
                    // keeps the units as well as the number.
                    ValueHolder newValue = value.GetValueHolder();

                    // This reflection lookup must name PathInterpolationRadius_VH exactly, as
                    // OccWire declares it.
                    PropertyInfo propref = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");

                    //Set new value to the property
                    propref.SetValue(hpdObject, newValue);

                    object[] attributes = propref.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string actionName = propref.Name;

                    //some properties doesn't have the editor attribute, hence they don't have a name. 
                    //to have some uniform action names, such properties cannot have any action name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        actionName = string.Empty;
                    }

                    //Save changes to Undo-Redo manager
                    InvokePropertyStorageCommand(hpdObject, propref.Name, oldValue, newValue, actionName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Stripe color of a cable wire
        /// </summary>
        public ColorProperty StripeColor => this.GetStripeColor();

        /// <summary>
        /// Cross section of a cable wire. 
        /// </summary>
        public override AreaProperty CrossSection => this.GetCrossSection();

        /// <summary>
        /// Gets the min bending radius factor for this control path
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor => this.GetMinBendingRadiusFactor();

        /// <summary>
        /// Gets the connected pins of this Cable wire
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // ConnectedPinsUI is display text; use GetConnectedPins for the pin objects
                    // themselves.
                    retval = new TextProperty(hpdObject.ConnectedPinsUI);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Material code of a cable wire
        /// </summary>
        public override TextProperty MaterialCode
        {
            get
            {
                TextProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new TextProperty(hpdObject.MaterialCode);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Imprint of a cable wire
        /// </summary>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new TextProperty(hpdObject.Imprint);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }

            set
            {
                try
                {
                    //argument should not be null
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Get old value
                    string oldValue = hpdObject.Imprint;

                    // The cast to string allows a null Value through; only the property wrapper
                    // itself is checked for null.
                    string newValue = (string)value.Value;

                    // Imprint is the only text property in this class with a setter; MaterialCode
                    // and Strands are read-only here.
                    PropertyInfo propref = hpdObject.GetType().GetProperty("Imprint");

                    //Set new value to the property
                    propref.SetValue(hpdObject, newValue);

                    object[] attributes = propref.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string actionName = propref.Name;

                    //some properties doesn't have the editor attribute, hence they don't have a name. 
                    //to have some uniform action names, such properties cannot have any action name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        actionName = string.Empty;
                    }

                    //Save changes to Undo-Redo manager
                    InvokePropertyStorageCommand(hpdObject, propref.Name, oldValue, newValue, actionName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Resistivity of a cable wire
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new ResistivityProperty(hpdObject.Resistivity);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Maximum voltage of a cable wire
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new VoltageProperty(hpdObject.MaxVoltage);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Strands of a cable wire
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new TextProperty(hpdObject.Strands);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Insulation of a cable wire
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new BooleanProperty(hpdObject.Insulation);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Maximum current of a cable wire
        /// </summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty retval;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new CurrentProperty(hpdObject.MaxCurrent);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }
        }

        /// <summary>
        /// Gets the color of the cable wire
        /// </summary>
        public override ColorProperty Color => this.GetColor();

        /// <summary>
        /// Internal so that wrappers are created only inside this assembly, through the occurrence
        /// factory.
        /// </summary>
        internal OccWsCableWire(string id) : base(id)
        {
        }

        /// <summary>
        /// Hides the base HpdAccessBegin to return the typed OccWire. Checks run in order: API
        /// initialized, ID found as an OccWire, occurrence still registered in its organizer. An ID
        /// that resolves to another occurrence type is reported as not existing.
        /// </summary>
        internal new OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if ((HpdApi.GetInstance().Status) != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccWire innerClassObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccWire;

            if (innerClassObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            // A deleted occurrence can still be found by ID, so registration is checked separately
            // to tell deleted from missing.
            if (innerClassObject.ParentOrganizer.IsOccRegistered(innerClassObject) == false)
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return innerClassObject;
        }

        internal new void HpdAccessEnd(OccWire hpdObject)
        {
            // Refreshing the ID keeps this wrapper pointing at the object just accessed.
            if (hpdObject != null)//this is done to allow null for a unlocked access
                this._ID = hpdObject.ID;
        }
    }
}
