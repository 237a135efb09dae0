namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using System.Collections.Generic;
    using API.ApiProperties;
    using API.Common;
    using API.Common.Enums;
    using API.Exceptions;
    using API.Occurrences.Interfaces;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// "Rapid" ribbon cable wire on instance level.
    /// </summary>
    public class OccWdRapidRibbonCableWire : BaseWdWire, IOccRapidRibbonCableWire
    {
        /// <summary>
        /// Creates new instance
        /// </summary>
        /// <param name="id">ID of the wire</param>
        internal OccWdRapidRibbonCableWire(String id) : base(id)
        {
        }

        #region Internal Methods

        /// <summary>
        /// Subroutine for resolving HPD object.
        /// </summary>
        /// <param name="dataRequest">Request for specified data</param>
        /// <returns>Resolved HPD object.</returns>
        internal OccVirtualWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access checks API state first, so a call made before initialization or after
            // shutdown fails here rather than inside the harness model.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The wrapper holds only the ID and resolves the live object on each call. A cast to
            // the wrong occurrence type yields null and is reported as a missing object, not as an
            // invalid cast.
            OccVirtualWire ret = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccVirtualWire;
            if (ret == null) {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after it was removed from the document, so
            // registration is checked separately to tell "deleted" apart from "never existed".
            if (!ret.ParentOrganizer.IsOccRegistered(ret)) {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return ret;
        } // HpdAccessBegin() method.

        /// <summary>
        /// Subroutine for releasing HPD object.
        /// </summary>
        /// <param name="hpdObject">HPD object that resolves current object.</param>
        internal void HpdAccessEnd(OccVirtualWire hpdObject)
        {
            // The ID is written back from the resolved object so the wrapper follows the object if
            // the model reassigned its ID during the access. A null argument leaves the stored ID
            // unchanged.
            if (hpdObject != null) {
                _ID = hpdObject.ID;
            }
        } // HpdAccessEnd() method.

        #endregion

        #region IReconnectable

        /// <summary>
        /// Reconnects (changes the current connection of) this ribbon cable wire to new communication points - pins.
        /// </summary>
        /// <param name="from">New start communication point.</param>
        /// <param name="to">New end communication point.</param>
        /// <exception cref="API.Exceptions.HarnessModificationException">Occurs when fails to reconnect.</exception>
        /// <exception cref="API.Exceptions.InvalidArgumentException">At least one of the arguments is invalid.</exception>
        public override void Reconnect(IPinBase from, IPinBase to)
        {

            // All reconnection failures pass through the resolver so callers see only API
            // exception types.
            try {
                ReconnectableExtensions.ReconnectRibbonCableWire(this, from, to);

            } catch (Exception e) {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion

        #region IPinHost

        /// <summary>
        /// Gets the list of pins connected to this ribbon cable wire.
        /// </summary>
        /// <returns>List of connected pins.</returns>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override IEnumerable<QUADATO.Harness.API.Occurrences.Interfaces.IPinBase> GetConnectedPins()
        {
            // The list is built in full before returning, so a failure partway through surfaces as
            // an exception and never as a partial list.
            List<QUADATO.Harness.API.Occurrences.Interfaces.IPinBase> ret = new List<QUADATO.Harness.API.Occurrences.Interfaces.IPinBase>();
            try {
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (var node in hpdObject.GetNodes()) {
                    // A node with no connected pin is skipped, so it puts no null
                    // entry in the list.
                    var pin = node.GetConnectedIOccPin(false);
                    if (pin == null)
                        continue;
                    var apiPin = (QUADATO.Harness.API.Occurrences.Interfaces.IPinBase)_occFactory.GetApiOccurrence(pin as ProjectCore.Occurrences.BaseOccurrence);
                    ret.Add(apiPin);
                }

                // HpdAccessEnd is reached only on success. If an exception is thrown, the stored
                // ID is not refreshed.
                this.HpdAccessEnd(hpdObject);

                return ret;
            } catch (Exception e) {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        } // GetConnectedPins() method.

        /// <summary>
        /// Gets the control points of ribbon cable wire.
        /// </summary>
        /// <returns>Always returns empty list.</returns>
        public override IList<IControlPoint> GetControlPoints()
        {
            // A new empty list is returned on each call, so changes a caller makes to it have no
            // effect on the wire.
            return new List<QUADATO.Harness.API.Occurrences.Interfaces.IControlPoint>();
        } // GetControlPoints() method.

        #endregion

        #region IOccWire

        /// <summary>
        /// Gets list of User defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// Gets length of ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is copied into a new property object, so later changes to the wire
                    // are not reflected in a result that was already returned.
                    ret = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // Length property.

        /// <summary>
        /// Gets minimum bending radius factor of specified ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                DecimalProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new DecimalProperty(hpdObject.MinBendRadius_VH);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // MinBendingRadiusFactor property.

        /// <summary>
        /// Gets connected pins to ribbon cable wire.
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new TextProperty(hpdObject.ConnectedPinsUI);

                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // ConnectedPins property.

        /// <summary>
        /// Gets special impression of the wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        /// <exception cref="API.Exceptions.HarnessModificationException">Occurs when fails to set a new value.</exception>
        /// <exception cref="API.Exceptions.InvalidArgumentException">Specified string value is null.</exception>
        /// <exception cref="API.Exceptions.TransactionException">Occurs when some other transaction is in progress.</exception>
        public override TextProperty Imprint 
        {
            get
            {
                TextProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new TextProperty(hpdObject.Imprint);

                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try {

                    // Null is rejected before the object is resolved, so a null value never
                    // touches the model. Value.Value is cast to String, so a non-string payload
                    // throws an invalid cast that the resolver then maps.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value has to be captured before the write, because the storage
                    // command needs both the old and the new value.
                    string old = hpdObject.Imprint;
                    string newValue = (String)value.Value;

                    // The value is set through reflection so the same PropertyInfo can supply both
                    // the property name and its editor attribute to the storage command. Renaming
                    // Imprint on the model type would make propInfo null here.
                    var propInfo = hpdObject.GetType().GetProperty("Imprint");
                    propInfo.SetValue(hpdObject, newValue);

                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editorId = propInfo.Name;
                    // An editor ID is passed only when the property declares an EditorAttribute.
                    // Otherwise it is the empty string.
                    if ((attributes == null) || (attributes.Length == 0)) {
                        editorId = String.Empty;
                    }

                    // The value is already written at this point, so if the command fails the
                    // model keeps the new value.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, old, newValue, editorId);
                    this.HpdAccessEnd(hpdObject);

                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        } // Imprint property.


        /// <summary>
        /// Gets number of strands within the ribbon cable.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public TextProperty Strands
        {
            get
            {
                TextProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new TextProperty(hpdObject.Strands);

                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // Strands property.

        /// <summary>
        /// Gets the material code of insulation of this ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override TextProperty MaterialCode
        {
            get
            {
                TextProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new TextProperty(hpdObject.MaterialCode);

                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // MaterialCode property.

        /// <summary>
        /// Gets cross section of the conductor wire strands of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override AreaProperty CrossSection
        {
            get
            {
                AreaProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The area is built from the CoreDiameter field of the model.
                    ret = new AreaProperty(hpdObject.CoreDiameter);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // CrossSection property.

        /// <summary>
        /// Gets outside diameter of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new LengthProperty(hpdObject.OutsideDiameter);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // OutsideDiameter property.

        /// <summary>
        /// Gets the resistivity of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ResistivityProperty(hpdObject.Resistivity);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // Resistivity property.

        /// <summary>
        /// Gets the max voltage of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new VoltageProperty(hpdObject.MaxVoltage);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // MaxVoltage property.

        /// <summary>
        /// Gets the max current of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new CurrentProperty(hpdObject.MaxCurrent);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // MaxCurrent property.

        /// <summary>
        /// Gets the colour of the ribbon cable wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public override ColorProperty Color
        {
            get
            {
                ColorProperty ret;
                try {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ColorProperty(hpdObject.Color_PG);
                    this.HpdAccessEnd(hpdObject);
                } catch (Exception e) {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        } // Color property.

        /// <summary>
        /// Gets the stripe colour of the wire.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public ColorProperty StripeColor
        {
            get
            {
                // Unlike the other getters, this one delegates entirely to the extension, so any
                // exception mapping happens there.
                return OccWireExtension.GetStripeColor(this);

            } // StripeColor property.
        }
        #endregion

    } // OccWdRapidRibbonCableWire class.
} // QUADATO.Harness.API.Occurrences.Workdesk namespace.
