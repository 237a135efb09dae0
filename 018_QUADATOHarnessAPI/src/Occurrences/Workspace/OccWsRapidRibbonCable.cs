using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// This class represents a rapidly placed ribbon cable in the workspace.
    /// </summary>
    public class OccWsRapidRibbonCable : BaseWsOccurrence, IOccRapidRibbonCable
    {
        #region API's public interface

        /// <summary>
        /// Reconnects the ribbon cable such that it is attached between the parts specified.
        /// </summary>
        /// <param name="from">Part or pin to attach the ribbon cable to.</param>
        /// <param name="to">Part or pin to attach the ribbon cable to.</param>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The extension method is called through a local of the concrete type so it binds
                // to this class.
                var ribbonCable = this;
                ribbonCable.ReconnectRibbonCable(from, to);
            }
            catch (Exception e)
            {
                // Every failure is passed through the resolver, so callers see the API's exception
                // types rather than internal ones.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Adds a wire to this object.
        /// </summary>
        /// <returns>The created wire.</returns>
        public IWireCommon RapidPartAddWire()
        {
            // Creation of the wire is left to the shared rapid part extension.
            return RapidPartExtension.AddWire(this);
        } 
        /// <summary>
        /// The wires are computed again on every read rather than cached.
        /// </summary>
        public IEnumerable<IWireCommon> Wires => this.GetWires();

        #region GetConnectedPins

        /// <summary>
        /// Gets all pins connected to this flat cable.
        /// </summary>
        /// <returns>Collection of connected pins.</returns>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            // An empty list is returned when the cable has no pins other than in-line ones.
            var pins = new List<IPinBase>();
            try
            {
                var hpdFlatCable = HpdAccessBegin(ApiDataReaderRequest.Full);
                // In-line super pins are left out, so only the pins at the cable ends and branches
                // are returned as connected pins.
                var hpdFcPins = hpdFlatCable.GetSuperPins().Where(sp => !(sp is OccInLineSuperPin));

                foreach (var hpdFcPin in hpdFcPins)
                {
                    // The direct cast throws if the factory returns something that is not an
                    // IPinBase; the catch below then resolves it.
                    var pin = (IPinBase)_occFactory.GetApiOccurrence(hpdFcPin);
                    pins.Add(pin);
                }

                // The list is complete before the access ends; an exception part way through loses
                // the partial list.
                HpdAccessEnd(hpdFlatCable);
                return pins;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion

        /// <summary>
        /// Get the sub-parts of the given control path.
        /// </summary>
        /// <returns>A collection of control point occurrences.</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // The cast selects the IControlPath extension that collects the points of this path.
            return ((IControlPath)this).GetControlPointsOfPath();
        }

        public List<RibbonCableBranchInfo> GetBranches()
        {
            return OccRibbonCableExtension.GetBranches(this);
        }

        /// <summary>
        /// Gets or sets the User Defined Properties of this occurrence.
        /// </summary>
        /// <value>The user defined properties of the ribbon cable.</value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            set => UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
        }

        /// <summary>
        /// Gets or sets the Wire Harness to which the object belongs. 
        /// </summary>
        /// <value>
        /// The Wire Harness to which the object belongs.
        /// </value>
        /// <returns>
        /// The Wire Harness to which the object belongs.
        /// </returns>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <summary>
        /// Gets or sets the Electrical Option to which this object belongs. 
        /// </summary>
        /// <value>The <see cref="ElectricalOption"/>s the object reference.</value>
        /// <returns>The list of <see cref="ElectricalOption"/>s the object references.</returns>
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                // Null values are rejected before anything is written, for this and the other
                // property setters.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets the color that is used to identify a cable in a harness drawing.
        /// </summary>
        /// <value>
        /// The 'color assigned to the cable in drawing' property of this object.
        /// </value>
        public TextProperty ProductColor
        {
            get => this.GetProductColor();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetProductColor(value);
            }
        }

        /// <summary>
        /// Gets or sets the lead time to order the wire harness.
        /// </summary>
        /// <value>The lead time to order the  wire harness.</value>
        /// <returns>The lead time in order to apply the planning data.</returns>
        public TimeProperty LeadTime
        {
            get => this.GetLeadTime();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetLeadTime(value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum operating temperature of the cable.
        /// </summary>
        /// <value>Temperature max of the cable.</value>
        /// <returns>Temperature max of the cable.</returns>
        public TemperatureProperty Temperature
        {
            get => this.GetTemperature();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetTemperature(value);
            }
        }

        /// <summary>
        /// Gets or sets the quantity of this object if it is packed.
        /// </summary>
        /// <returns>Quantity of packed object.</returns>
        /// <value>Quantity of packed object.</value>
        public DecimalProperty QuantityPerPack
        {
            get => this.GetQuantityPerPack();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetQuantityPerPack(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per unit of the ribbon cable.
        /// </summary>
        /// <value>The Cost per Unit of the ribbon cable.</value>
        public CurrencyProperty CostPerUnit
        {
            get => this.GetCostPerUnit();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetCostPerUnit(value);
            }
        }

        /// <summary>
        /// Gets or sets the weight per unit of the ribbon cable.
        /// </summary>
        /// <value>The Weight per Unit of the ribbon cable.</value>
        public LengthDensityProperty WeightPerUnit
        {
            get => this.GetWeightPerUnit();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetWeightPerUnit(value);
            }
        }

        /// <summary>
        /// Gets or sets whether the ribbon cable will be considered in BOM or not.
        /// </summary>
        /// <value>Value if true, the ribbon cable will appear in the BOM table. If false, 
        /// the ribbon cable will not be in the BOM table</value>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Common data is enough for the scalar properties, while connected pins ask
                    // for the full data set.
                    obj = new BooleanProperty(hpdRc.InBom); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdRc.InBom;
                    // The cast unboxes the wrapped value; a property whose Value is null or not a
                    // bool throws here, before anything is changed.
                    bool newValue = (bool)value.Value;

                    // The property is set through reflection so its name and attributes come from
                    // the same PropertyInfo that the storage command is given, keeping the
                    // recorded edit tied to the real member.
                    var property = hpdRc.GetType().GetProperty("InBom");
                    property.SetValue(hpdRc, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = property.Name;
                    // Only a property marked with an EditorAttribute keeps its name as the display
                    // name; without the attribute, an empty display name is passed to the storage
                    // command.
                    if (attributes == null || attributes.Length == 0)
                        displayName = string.Empty;

                    // The old value is read before the reflective set, so this records the pair
                    // (previous, new) as one storage command; reading it after the set would
                    // record no change.
                    InvokePropertyStorageCommand(hpdRc, property.Name, oldValue, newValue, displayName);

                    // HpdAccessEnd is reached only on success; when any step above throws, the
                    // exception goes to the resolver and the cached ID is not refreshed.
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the ribbon cable can be selected or not.
        /// </summary>
        /// <value>Value if true, allows the ribbon cable to be selected. If false, the ribbon cable cannot be selected.
        /// </value>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    obj = new BooleanProperty(hpdRc.Selectable); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdRc.Selectable;
                    bool newValue = (bool)value.Value;

                    var property = hpdRc.GetType().GetProperty("Selectable");
                    property.SetValue(hpdRc, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        displayName = string.Empty;

                    InvokePropertyStorageCommand(hpdRc, property.Name, oldValue, newValue, displayName);

                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the ribbon cable will be considered exportable in 3D or not.
        /// </summary>
        /// <value>Value if true, the ribbon cable will be considered exportable in 3D. If false, 
        /// the ribbon cable will not be considered exportable in 3D.</value>
        /// <returns>Value if true, the ribbon cable will be considered exportable in 3D. If false,
        /// the ribbon cable will not be considered exportable in 3D.</returns>
        public BooleanProperty Exportable3D
        {
            get { return this.GetExportable3D(); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }
       
        /// <summary>
        /// Gets or sets the electrical class of the ribbon cable.
        /// </summary>
        /// <value>The electrical class of the ribbon cable.</value>
        public TextProperty ElClass
        {
            get
            {
                TextProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    obj = new TextProperty(hpdRc.ElClass); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdRc.ElClass;
                    // A null or non-string Value throws during the cast, before the cable is
                    // changed.
                    string newValue = (string)value.Value;

                    var property = hpdRc.GetType().GetProperty("ElClass");
                    property.SetValue(hpdRc, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        displayName = string.Empty;

                    InvokePropertyStorageCommand(hpdRc, property.Name, oldValue, newValue, displayName);

                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the separation code of the ribbon cable.
        /// </summary>
        /// <value>The separation code of the ribbon cable.</value>
        public TextProperty SeparationCode
        {
            get
            {
                TextProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    obj = new TextProperty(hpdRc.SeparationCode); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdRc.SeparationCode;
                    // Same cast rule as the electrical class: the value must wrap a string.
                    string newValue = (string)value.Value;

                    var property = hpdRc.GetType().GetProperty("SeparationCode");
                    property.SetValue(hpdRc, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        displayName = string.Empty;

                    InvokePropertyStorageCommand(hpdRc, property.Name, oldValue, newValue, displayName);

                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the Size of the object.
        /// </summary>
        /// <value>The size of the object.</value>
        /// <returns>The size of the object.</returns>
        public TextProperty Size
        {
            get
            {
                TextProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The size is read from PG_FCSize as text.
                    obj = new TextProperty(hpdRc.PG_FCSize); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
        }

        /// <summary>
        /// Gets the color of the object.
        /// </summary>
        /// <value>The color of the object.</value>
        public ColorProperty Color
        {
            get
            {
                ColorProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    obj = new ColorProperty(hpdRc.Color); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            }
        }

        /// <summary>
        /// Gets the numbers of wires that are connected to the ribbon cable.
        /// </summary>
        /// <value>
        /// The numbers of wires that are connected to the ribbon cable.
        /// </value>
        public DecimalProperty NumberOfWires
        {
            get
            {
                DecimalProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The wire count is widened to double because DecimalProperty holds a double.
                    obj = new DecimalProperty((double)hpdRc.WireCount); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            } 
        }

        /// <summary>
        /// Gets the Manufactured Length of the Ribbon Cable
        /// </summary>
        /// <value>
        /// The Manufactured Length of the Ribbon Cable
        /// </value>
        /// <returns>
        /// The Manufactured Length of the Ribbon Cable
        /// </returns>
        public LengthProperty ManufacturedLength
        {
            get
            {
                LengthProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Manufactured length reads ProducedLength, which is a separate value from the
                    // calculated Length below.
                    obj = new LengthProperty(hpdRc.ProducedLength); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            } 
        }

        /// <summary>
        /// Gets the calculated length of the object.
        /// </summary>
        /// <value>The calculated length of the object.</value>
        /// <returns>The calculated length of the object.</returns>
        public LengthProperty Length
        {
            get
            {
                LengthProperty obj;
                try
                {
                    var hpdRc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The calculated length comes from Length_VH, which is not the manufactured
                    // length.
                    obj = new LengthProperty(hpdRc.Length_VH); ;
                    this.HpdAccessEnd(hpdRc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return obj;
            } 
        }
        #endregion

        #region API internals
        /// <summary>
        /// Instances are created only inside the assembly and are bound to an occurrence ID that is
        /// resolved again on every access.
        /// </summary>
        internal OccWsRapidRibbonCable(string id) : base(id)
        {

        }

        /// <summary>
        /// Every read or edit starts here: the API must be initialized, the ID must resolve to a
        /// flat cable, and that cable must still be registered with its organizer, otherwise a
        /// distinct exception type is thrown for each case.
        /// </summary>
        internal OccFlatCable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast makes an ID that belongs to another occurrence type fail the same way
            // as an unknown ID.
            var hpdFc = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccFlatCable;
            if (hpdFc == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence can still be found by ID after it has left the document, so
            // registration is checked separately to report deletion.
            if (!hpdFc.ParentOrganizer.IsOccRegistered(hpdFc))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return hpdFc;
        }

        /// <summary>
        /// Refreshes the cached ID from the underlying object after an access; a null argument
        /// leaves the ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccFlatCable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
