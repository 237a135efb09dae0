/*
 * Wraps a ribbon cable wire occurrence, held only by its ID, and exposes its data as typed API
 * property objects. Most members resolve the live OccVirtualWire through HpdAccessBegin. That
 * method checks that the API is initialized, that the ID still maps to an OccVirtualWire, and that
 * the wire remains registered with its organizer. HpdAccessEnd then writes the object's ID back
 * into _ID. Reads copy one field into a new property wrapper, while the QuadatoExport and Imprint
 * setters change a field by reflection and record it through InvokePropertyStorageCommand.
 * GetConnectedPins walks the wire's nodes and maps each connected core pin to an API pin through
 * WsOccsFactory.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Reflection;
    using ApiProperties;
    using Common;
    using Common.Enums;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using Exceptions;
    using Interfaces;
    using Internal.Factories;
    using LibraryParts;
    using static Common.Validations;
    using OccVirtualWire = ProjectCore.Occurrences.Designer.OccVirtualWire;
    using IOccPin = QUADATO.Harness.ProjectCore.IOccPin;

    /// <summary>
    /// The wrapper of the OccVirtualWire from the workspace.
    /// </summary>
    public class OccWsRibbonCableWire : BaseWsWire, IOccRibbonCableWire
    {
        #region Constructors, Destructor
        /// <summary>
        /// Object instantiation is only allowed from inside of the API.
        /// </summary>
        internal OccWsRibbonCableWire(string id) : base(id)
        {
        }
        #endregion

        #region Public methods
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors pass this wrapper, not a resolved occurrence, to
            // UserDefinedPropertiesExtension.
            get => UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            set => UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
        }

        /// <summary>
        /// Provides access to the occurrence P8 Exportable property.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            // The API name QuadatoExport maps to the core field P8Exportable, so a search for one
            // name will not find the other.
            get
            {
                try
                {
                    OccVirtualWire occCableWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty propertyValue = new BooleanProperty(occCableWire.P8Exportable);

                    HpdAccessEnd(occCableWire);

                    return propertyValue;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // The setter follows this order: check the argument, resolve the occurrence, read the
            // old flag, set the new flag by reflection, invoke the storage command, and finally
            // refresh _ID.
            set
            {
                try
                {
                    // No occurrence is resolved or modified until value has been checked.
                    ValidateNonNullArguments(() => new object[] { value });

                    OccVirtualWire occCableWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Retreiving the old value
                    bool oldValue = occCableWire.P8Exportable;

                    // Retreiving the new value
                    bool newValue = (bool)value.Value;

                    // Setting the storageCommand parameters
                    PropertyInfo modifiedProperty = occCableWire.GetType().GetProperty(nameof(OccVirtualWire.P8Exportable));
                    // The cast above needs value.Value to hold a bool. Another boxed type throws
                    // InvalidCastException and null throws NullReferenceException, and both end in
                    // the catch before any field changes.
                    modifiedProperty.SetValue(occCableWire, newValue);

                    // controlName stays "P8Exportable" only if that property carries an
                    // EditorAttribute; otherwise an empty string is passed to the storage command.
                    object[] attrs = modifiedProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string controlName = modifiedProperty.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        controlName = string.Empty;
                    }

                    // Invoked after the field has already been changed; if the command throws, the
                    // new flag stays set and HpdAccessEnd is skipped.
                    InvokePropertyStorageCommand(occCableWire, modifiedProperty.Name, oldValue, newValue, controlName);

                    HpdAccessEnd(occCableWire);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public override LengthProperty Length
        {
            get
            {
                try
                {
                    OccVirtualWire occWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Length is taken from Length_VH on the resolved wire.
                    LengthProperty length = new LengthProperty(occWire.Length_VH);

                    HpdAccessEnd(occWire);

                    return length;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The factor comes from MinBendRadius_VH and is wrapped as a plain
                    // DecimalProperty, without a unit type like the length and area properties.
                    DecimalProperty minBendingRadiusFactor = new DecimalProperty(occVirtualWire.MinBendRadius_VH);

                    HpdAccessEnd(occVirtualWire);

                    return minBendingRadiusFactor;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public override TextProperty ConnectedPins
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Returns the ConnectedPinsUI text; GetConnectedPins below returns pin objects
                    // instead of text.
                    TextProperty connectedPins = new TextProperty(occVirtualWire.ConnectedPinsUI);

                    HpdAccessEnd(occVirtualWire);

                    return connectedPins;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        
        public override TextProperty Imprint
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty imprint = new TextProperty(occVirtualWire.Imprint);

                    HpdAccessEnd(occVirtualWire);

                    return imprint;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // Same sequence as the QuadatoExport setter, but with a string value and the Imprint
            // property.
            set
            {
                try
                {
                    // No occurrence is resolved or modified until value has been checked.
                    ValidateNonNullArguments(() => new object[] { value });

                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before SetValue below; read afterwards it would already equal newValue.
                    string oldValue = occVirtualWire.Imprint;
                    // The cast accepts a string or null; any other type throws
                    // InvalidCastException, which the catch hands to ExceptionResolver.
                    string newValue = (string)value.Value;

                    // nameof supplies only the text "Imprint"; the property is found by that name
                    // on the runtime type of the resolved wire.
                    PropertyInfo modifiedProperty = occVirtualWire.GetType().GetProperty(nameof(OccVirtualWire.Imprint));
                    modifiedProperty.SetValue(occVirtualWire, newValue);

                    // controlName keeps "Imprint" only when the property carries an
                    // EditorAttribute; otherwise it becomes "".
                    object[] attrs = modifiedProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string controlName = modifiedProperty.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        controlName = string.Empty;
                    }

                    // The field is already changed when this runs; a throw here leaves the new
                    // imprint in place and skips HpdAccessEnd.
                    InvokePropertyStorageCommand(occVirtualWire, modifiedProperty.Name, oldValue, newValue, controlName);

                    HpdAccessEnd(occVirtualWire);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns the number of strands multiplied by stranded conductor material (in case of ribbon cable all is multiplied
        /// by ribbon cable number of strands as well) <para/>
        /// In case there is an imprint material <see cref="Imprint"/>the format is: ExactNumStrands, Conductor Material x Insulated Material <para/>
        /// In case there is a material code <see cref="MaterialCode"/> Format is: ExactNumStrands,Material Code 1, Material Code 2
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The text is wrapped as the occurrence supplies it; the format in the summary
                    // is not assembled here.
                    TextProperty strands = new TextProperty(occVirtualWire.Strands);

                    HpdAccessEnd(occVirtualWire);

                    return strands;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public override TextProperty MaterialCode
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty materialCode = new TextProperty(occVirtualWire.MaterialCode);

                    HpdAccessEnd(occVirtualWire);

                    return materialCode;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// The cross section from graphics display (previously was known as "CoreDiameter").
        /// </summary>
        public override AreaProperty CrossSection
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The area comes from CoreDiameter, whereas the latent wire wrapper reads
                    // CoreDiameter_RP.
                    AreaProperty crossSection = new AreaProperty(occVirtualWire.CoreDiameter);

                    HpdAccessEnd(occVirtualWire);

                    return crossSection;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public override LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty outsideDiameter = new LengthProperty(occVirtualWire.OutsideDiameter);

                    HpdAccessEnd(occVirtualWire);

                    return outsideDiameter;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Resistivity, MaxVoltage and MaxCurrent are read-only, and each read resolves and
        /// validates the occurrence again, so reading all three means three separate lookups.
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ResistivityProperty resistivity = new ResistivityProperty(occVirtualWire.Resistivity);

                    HpdAccessEnd(occVirtualWire);

                    return resistivity;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public VoltageProperty MaxVoltage
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    VoltageProperty maxVoltage = new VoltageProperty(occVirtualWire.MaxVoltage);

                    HpdAccessEnd(occVirtualWire);

                    return maxVoltage;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public CurrentProperty MaxCurrent
        {
            get
            {
                try
                {
                    OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    CurrentProperty maxCurrent = new CurrentProperty(occVirtualWire.MaxCurrent);

                    HpdAccessEnd(occVirtualWire);

                    return maxCurrent;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public override ColorProperty Color
        {
            get
            {
                try
                {
                    OccVirtualWire virtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Background color comes from Color_PG; StripeColor is read through
                    // GetStripeColor, outside this access pattern.
                    ColorProperty color = new ColorProperty(virtualWire.Color_PG);
                    HpdAccessEnd(virtualWire);

                    return color;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the ribbon cable wire stripe color; <para/>
        /// The <see cref="Color"/> represents background color (<see cref="OccWsRibbonCableWire"/>) <para/>
        /// The <see cref="StripeColor"/> represents ribbon stripe color (decoration over background color)
        /// </summary>
        public ColorProperty StripeColor => this.GetStripeColor();

        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The wire itself is not resolved here; ReconnectRibbonCableWire gets the from and
                // to pins, and any failure passes through ExceptionResolver.
                this.ReconnectRibbonCableWire(from, to);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list and a new factory are created before the try, once per call, so repeated
            // calls never share results.
            List<IPinBase> connectedPins = new List<IPinBase>();
            WsOccsFactory factory = new WsOccsFactory();

            try
            {
                // Uses the Full data request, unlike the property reads, which use Common.
                OccVirtualWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Full);

                // Result order follows the order in which GetNodes returns the nodes.
                foreach (OccNode node in occVirtualWire.GetNodes())
                {
                    // A null pin means the node is unconnected, so it is skipped. For example, a
                    // wire with two nodes and one connected end yields a one-element list, and a
                    // wire with no connected ends yields an empty list, not null.
                    IOccPin hpdPin = node.GetConnectedIOccPin(false);
                    if (hpdPin == null)
                        continue;
                    // 'as BaseOccurrence' gives null for a core pin of another type. The direct
                    // cast to IPinBase throws InvalidCastException if the factory returns a
                    // non-pin wrapper, and the catch below receives it.
                    IPinBase pin = (IPinBase)factory.GetApiOccurrence(hpdPin as BaseOccurrence);
                    connectedPins.Add(pin);
                }

                // Reached only after every node mapped without error; otherwise _ID is not
                // refreshed.
                HpdAccessEnd(occVirtualWire);

                return connectedPins;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public override IList<IControlPoint> GetControlPoints()
        {
            // A new empty list is returned on every call. Nothing is read from the occurrence and
            // no validation runs, so this succeeds even for a deleted wire.
            return new List<IControlPoint>();
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Same three ordered checks as elsewhere in the API: initialized API, then ID lookup, then
        /// registration. Each failure throws its own exception type.
        /// </summary>
        internal OccVirtualWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The pattern fails both when no instance has this ID and when the instance is not an
            // OccVirtualWire; both give ObjectInvalidException.
            if (!(SelfControler<BaseOccurrence>.FindInstance(_ID) is OccVirtualWire occVirtualWire))
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // A found object must still be registered with its parent organizer; otherwise the
            // wrapper reports it as deleted.
            if (!(occVirtualWire.ParentOrganizer.IsOccRegistered(occVirtualWire)))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return occVirtualWire;
        }

        /// <summary>
        /// Copies the resolved wire's ID into _ID so later calls look up the same object; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccVirtualWire hpdObject)
        {
            if (!(hpdObject is null))
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
