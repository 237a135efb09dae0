/*
 * Exposes one wire of a rapid cable design to API callers by forwarding every read and write to a
 * core wire occurrence that is looked up again by its ID on each access. Most accessors follow one
 * pattern: HpdAccessBegin checks the API state and finds the core wire, the field is read or
 * written, and HpdAccessEnd copies the core wire's ID back into _ID. Setters reject a null
 * argument, keep the old field value, assign the new one and then pass both values to
 * InvokePropertyStorageCommand. Exceptions are passed through
 * ExceptionResolver.ResolveAllExceptions and whatever it returns is rethrown. Several members
 * instead hand the whole job to helper methods such as GetCrossSection or ReconnectWire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QuadatoOcc = QUADATO.Harness.ProjectCore.Occurrences;
using System.Reflection;
using System.ComponentModel;
using QUADATO.Harness.Core.Props;
using PathInterpolationAlgorithm = QUADATO.Harness.API.Common.Enums.ApiPathInterpolationAlgorithm;


namespace QUADATO.Harness.API.Occurrences.Workspace
{

    ///<summary>
    ///     Represent an wire object of rapid latent cable design
    /// </summary>
    public class OccWsRapidCableWire : BaseWsWire, IOccRapidCableWire
    {
        #region Constructors

        /// <summary>
        /// The id goes to BaseWsWire unchanged. Every later access finds the core wire through _ID,
        /// so the wrapper holds no wire data of its own and each read sees the current core value.
        /// </summary>
        internal OccWsRapidCableWire(string id)
            : base(id)
        {

        }

        #endregion

        #region Fields, Properties

        #region CrossSection

        /// <summary>Cross section of the wire</summary>
        public AreaProperty CrossSection
        {
            // Both accessors delegate to helpers called on this. No null check or exception
            // resolution happens here, unlike the hand-written properties further down.
            get => this.GetCrossSection();
            set => this.SetCrossSection(value);
        }

        #endregion

        #region OutsideDiameter

        /// <summary>Outside diameter of the wire</summary>
        public LengthProperty OutsideDiameter
        {
            get => this.GetOutsideDiameter();
            set => this.SetOutsideDiameter(value);
        }

        #endregion

        #region Color

        /// <summary>Color of the wire</summary>
        public ColorProperty Color
        {
            get => this.GetColor();
            set => this.SetColor(value);
        }

        #endregion

        #region ProductColor

        /// <summary>Code of the color of the wire</summary>
        public TextProperty ProductColor
        {
            get
            {
                try
                {
                    // Opens access to the core wire, which throws before any read if the API is
                    // not initialized, the ID is unknown or the wire has been deleted.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core ColorCode_RP string is wrapped as it stands. Nothing is converted
                    // or formatted here.
                    var edit = new TextProperty(hpdObject.ColorCode_RP);

                    HpdAccessEnd(hpdObject);
                    return edit;
                }
                catch (Exception exception)
                {
                    // This covers the exceptions that HpdAccessBegin throws as well as failures in
                    // the read itself. The caller receives whatever the resolver maps them to.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    // A null TextProperty is rejected before the core wire is touched, so no
                    // partial write can happen.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.ColorCode_RP;
                    // value.Value must hold a string or null. Any other type makes the cast throw
                    // InvalidCastException, which is then routed through the resolver.
                    var newValue = (string)value.Value;

                    // The old value is captured one step earlier, so the storage command gets both
                    // the previous and the new color code.
                    hpdObject.ColorCode_RP = newValue;

                    // Unlike the other setters, this one passes no description. It uses the
                    // four-argument InvokePropertyStorageCommand with the field name taken from
                    // nameof.
                    InvokePropertyStorageCommand(hpdObject, nameof(hpdObject.ColorCode_RP), oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region MaterialCode

        /// <summary>Code of the material of the wire</summary>
        public TextProperty MaterialCode
        {
            // The read goes to a helper, while the write below follows the same reflection pattern
            // as most setters in this class.
            get => this.GetMaterialCode();
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.MaterialCode_RP;
                    var newValue = (string)value.Value;

                    // GetProperty resolves the property on the runtime type of the core wire by
                    // its compile-time name. SetValue then assigns newValue through that
                    // PropertyInfo rather than through a direct assignment.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.MaterialCode_RP));
                    property.SetValue(hpdObject, newValue);
                    // The description becomes the property name only when an EditorAttribute is
                    // found, including inherited ones. For example, a MaterialCode_RP that carries
                    // an EditorAttribute gives "MaterialCode_RP", and one without it gives an
                    // empty string.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    // The storage command runs after the value is already on the core wire. It
                    // receives the old value, the new value, the property name and the
                    // description.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Reconnectable methods

        /// <summary>
        /// Reconnects wire (or latent wire) from one pin to another
        /// </summary>
        /// <param name="from">
        /// Old connected \ pin
        /// </param>
        /// <param name="to">
        /// New connected pin \ element
        /// </param>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The reconnection logic lives in the ReconnectWire helper. This override only
                // adds the exception translation.
                this.ReconnectWire(from, to);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Gets the pins connected to the wire
        /// </summary>
        /// <returns>IEnumerable of connected pins</returns>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list is created before access begins, and it is returned only on the success
            // path.
            var result = new List<IPinBase>();
            try
            {

                // Node traversal asks for the Full request, while the scalar properties in this
                // class use Common.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The result has one entry per connected node, in the order GetNodes yields them, so a wire
                // with two ended nodes gives two pins. A wire with no nodes gives an empty list,
                // not null.
                foreach (QuadatoOcc.Designer.OccNode node in hpdObject.GetNodes())
                {
                    // A node with no connected pin yields null and is skipped. An unconnected end
                    // therefore adds nothing to the result.
                    var occ = node.GetConnectedIOccPin(false);
                    if (occ == null)
                        continue;
                    // The factory turns the core occurrence into its API wrapper. If that wrapper
                    // is not an IPinBase, the cast throws and the exception goes through the
                    // resolver.
                    var obj = (IPinBase)_occFactory.GetApiOccurrence(occ as QuadatoOcc.BaseOccurrence);
                    result.Add(obj);
                }
                // Access ends only after every node has been visited.
                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        #endregion

        #region Deactivation/Activation

        /// <summary>
        /// Transform a wire into a latent wire.
        /// If the petition was performed as consequence of terminationPoints added to a wire, it returns one of the latent wires that was created.
        /// Otherwise, it returns the same wire that was deactivated.
        /// </summary>
        /// <returns>Returns a latent wire that is below the original wire (or same wire if the creation failed).</returns>
        public IOccRapidLatentWire DeactivateCableWire()
        {
            // Deactivation is delegated to DeactivateWire. Because of the as cast, a result that
            // is not an IOccRapidLatentWire comes back as null instead of throwing, and no
            // exception resolution is applied here.
            return this.DeactivateWire() as IOccRapidLatentWire;
        }

        #endregion

        #region ControlPoints

        /// <summary>
        /// Gets the control points of the path
        /// </summary>
        /// <returns>List of control points</returns>
        public override IList<IControlPoint> GetControlPoints()
        {
            // Delegates to the shared path helper, so the list shape and ordering come from
            // GetControlPointsOfPath.
            return this.GetControlPointsOfPath();
        }

        #endregion

        #region CustomProperties

        /// <summary>
        /// Gets the collection of the user defined properties of the occurrence.
        /// This is equivalent to the Edit Extended User Defined Properties from the QUADATO GUI.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing the whole collection both go through helpers. This class adds
            // nothing to that behaviour.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        #endregion

        #region Selectable

        /// <summary><see cref="IOccurrence.Selectable"/></summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // Reads the core Selectable flag inside a single access window.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core bool is wrapped in a new BooleanProperty on each get, so callers
                    // never share an instance.
                    var edit = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                    return edit;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    // Rejects a null BooleanProperty before HpdAccessBegin is called.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    var oldValue = hpdObject.Selectable;
                    // Unboxing value.Value to bool throws InvalidCastException if it holds another
                    // type. It throws NullReferenceException if it holds null.
                    var newValue = (bool)value.Value;

                    // This uses the same reflection-based write and EditorAttribute description
                    // rule as the MaterialCode setter. The description is "Selectable" or empty.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.Selectable));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Physical and visual

        /// <summary>
        /// Gets the length of the path, formatted according to the settings of the population or project.
        /// </summary>
        /// <returns>Returns the length of the path.</returns>
        public override LengthProperty Length
        {
            get
            {
                // The result is declared outside the try so that it can be returned after access
                // has ended. The behaviour is the same as returning inside the block.
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length_VH is wrapped without any conversion by this class.
                    result = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets raw calculated length od the path
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // RawLength_VH is a separate core field from Length_VH. Both values come
                    // straight from the core wire, and neither is computed here.
                    var returnValue = new LengthProperty(hpdObject.RawLength_VH);
                    HpdAccessEnd(hpdObject);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets boolean value indicating weather bend highlighting is enabled for an object
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name BendingRadiiCheck maps onto the core BendHighlighting field.
                    var edit = new BooleanProperty(hpdObject.BendHighlighting);

                    HpdAccessEnd(hpdObject);
                    return edit;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    // Rejects a null argument before the core wire is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
       
                    var oldValue = hpdObject.BendHighlighting;
                    // The same unboxing rule applies as in Selectable, so a null or non-bool Value
                    // throws.
                    var newValue = (bool)value.Value;

                    // The core field written is BendHighlighting. The description is therefore
                    // "BendHighlighting" or empty.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.BendHighlighting));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>Algorithm used to interpolate the path outline.</summary>
        public PathInterpolationAlgorithm Interpolation
        {
            // Both directions use helpers. The setter's null check sits outside any try, so
            // whatever ValidateNonNullArguments throws reaches the caller without going through
            // the resolver.
            get => this.GetInterpolation();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Gets or sets value of the radius that is used for interpolation algorithm
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The radius comes from the core PathInterpolationRadius_VH field, which is
                    // separate from the Interpolation algorithm setting.
                    result = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    // Rejects a null LengthProperty before opening access.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.PathInterpolationRadius_VH;
                    // This field takes the property's value holder from GetValueHolder() instead
                    // of a cast of Value. The same applies to the other unit-bearing properties,
                    // while the text and bool setters cast Value directly.
                    var newValue = value.GetValueHolder();

                    // Writes PathInterpolationRadius_VH by reflection. The storage command then
                    // records the old and new holders.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.PathInterpolationRadius_VH));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>Color of the wire stripe </summary>
        public ColorProperty StripeColor
        {
            // Only a getter exists, so the stripe color cannot be changed through this property.
            get => this.GetStripeColor();
        }

        /// <summary>
        /// Default relation min. bending radius factor of an object
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            // As with Interpolation, the null check runs outside a try, so its exception is not
            // resolved. SetMinBendingRadiusFactor does the actual write.
            get => this.GetMinBendingRadiusFactor();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetMinBendingRadiusFactor(value);
            }
        }


        /// <summary>
        /// Gets the list of connected pins
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ConnectedPinsUI is a text field of the core wire. It is separate from
                    // GetConnectedPins, which builds API pin objects from the nodes.
                    result = new TextProperty(hpdObject.ConnectedPinsUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets/sets electrical symbol description.
        /// </summary>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Imprint is read as the raw core string.
                    result = new TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Imprint;
                    // value.Value must be a string or null, or the cast throws.
                    var newValue = (string)value.Value;
                    // The write, the description rule and the storage command follow the shared
                    // reflection pattern for the Imprint field.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.Imprint));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        // wire data (Material, Electrical values)

        /// <summary> Specific resistivity of the wire</summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Resistivity_RP is wrapped as a ResistivityProperty with no unit handling in
                    // this class.
                    result = new ResistivityProperty(hpdObject.Resistivity_RP);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Resistivity_RP;
                    // Like BendingRadius, the new value is the property's value holder rather than
                    // a raw number.
                    var newValue = value.GetValueHolder();

                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.Resistivity_RP));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets the AC maximum voltage of the wire. Specification of the max. voltage will be used only when cable (wire) is inserted in the design.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The getter only wraps MaxVoltage_RP. It checks no condition about whether
                    // the cable is inserted.
                    result = new VoltageProperty(hpdObject.MaxVoltage_RP);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });   

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.MaxVoltage_RP;
                    // The value holder is stored as is. No range check on the voltage happens in
                    // this setter.
                    var newValue = value.GetValueHolder();
                    
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.MaxVoltage_RP));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {                         
                        description = String.Empty;
                    }                    
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets the strands (Single wire, Multi core or user-defined specification) of the wire.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Strands_RP is returned as plain text.
                    result = new TextProperty(hpdObject.Strands_RP);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Strands_RP;
                    // Any string, including null, is accepted after the outer TextProperty passes
                    // the null check.
                    var newValue = (string)value.Value;

                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.Strands_RP));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the wire has a cover or whether it is bare.
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: Insulation has no setter, so it is changed only by code that acts
                    // on the core wire directly.
                    result = new BooleanProperty(hpdObject.Insulation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the current-carrying capacity of the wire.
        /// </summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // MaxCurrent_RP is wrapped as a CurrentProperty.
                    result = new CurrentProperty(hpdObject.MaxCurrent_RP);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.MaxCurrent_RP;
                    // Passes the value holder, as the other unit-bearing setters do.
                    var newValue = value.GetValueHolder();
                    
                    // This uses the same reflection write and EditorAttribute description rule,
                    // with "MaxCurrent_RP" as the field name.
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(hpdObject.MaxCurrent_RP));
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string description = property.Name;
                    if (attributes == null || !attributes.Any())
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #endregion

        #region Internal

        /// <summary>
        /// Every accessor in this class calls this first. It returns the live core wire or throws
        /// one of three exceptions, checked in a fixed order.
        /// </summary>
        internal QuadatoOcc::Designer.OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no instance lookup happens while the API is not
            // in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup goes through _ID. The as cast means an instance that is not an OccWire is
            // treated the same as a missing one.
            var hpdObject = QuadatoOcc.Designer.OccWire.FindInstance(_ID) as QuadatoOcc::Designer.OccWire;
            // This check has to come before the ParentOrganizer access below, or a missing wire
            // would dereference null.
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A wire that is still found by ID but is no longer registered with its
            // ParentOrganizer is reported as deleted rather than returned.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Every successful accessor calls this last. Passing null does nothing.
        /// </summary>
        internal void HpdAccessEnd(QuadatoOcc::Designer.OccWire hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core wire's current ID into _ID, so the next HpdAccessBegin looks the
                // wire up under that ID.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
