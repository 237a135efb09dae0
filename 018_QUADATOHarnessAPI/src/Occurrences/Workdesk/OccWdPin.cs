/*
 * Exposes one pin occurrence of a workdesk harness design through the public occurrence API, with
 * each property reading or writing the matching member of an internal OccPin object. Every
 * accessor first resolves that OccPin through HpdAccessBegin, which checks that the API is
 * initialized, that an instance with _ID exists and that it is still registered with its parent
 * organizer. After reading or writing, the accessor calls HpdAccessEnd, which copies the object's
 * ID back into _ID. Setters write the new value by reflection on the OccPin property name, then
 * pass the old and new values to InvokePropertyStorageCommand along with an action string. Any
 * exception raised inside a try block is rethrown through ExceptionResolver.ResolveAllExceptions.
 * Some setters are gated first: the four pin-requirement flags need CustomizedPinRequirements to
 * be true, and the coating and length setters need IsRapid to be true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Provides the Pin implementation of IOccurrence interface
    /// </summary>
    public class OccWdPin : BaseWdPin, IOccPin
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper; the id goes to the base
        /// class, and the accessors below later find the OccPin through _ID.
        /// </summary>
        internal OccWdPin(string id) : base(id) { }
        #region IOccPin Members
        /// <summary>
        /// Gets the name of the current electrical connection point. The name is read-only.
        /// </summary>
        public override TextProperty Name
        {
            get
            {
                // Reading the name is left entirely to the base implementation; this class only
                // changes what a write does.
                return base.Name;
            }
            set
            {
                // Every assignment throws, so the pin name can only be read through this API,
                // whatever value is passed.
                throw new PropertyIsNotEnabledException("The name of the pin is read-only.");
            }
        }
        /// <summary>
        /// Gets or sets the electrical options for the pin.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                // Reading is delegated to the GetElectricalOptions extension on this occurrence
                // and does not go through HpdAccessBegin or ExceptionResolver here.
                return this.GetElectricalOptions();
            }
            set
            {
                // The options are stored against the first parent that implements
                // IConnectableObjectBase; if no parent does, First throws
                // InvalidOperationException, and because this setter has no try block it reaches
                // the caller unresolved.
                var channelEnd = (Parents.OfType<IConnectableObjectBase>()).First();
                // Passes the chosen parent and the whole list together, so the caller supplies the
                // complete set of options rather than a single change.
                this.SetElectricalOptionsOfOcc(channelEnd, value);
            }
        }
        /// <summary>
        /// Gets the wire terminal requirement of all pins for this outlet or device.
        /// </summary>
        public BooleanProperty WireTerminalRequired
        {
            get
            {
                try
                {
                    // Same read pattern as every simple getter in this class: resolve and validate
                    // the OccPin, copy one member into a new property wrapper, call HpdAccessEnd,
                    // then return the wrapper.
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var property = new BooleanProperty(hpdOccPin.WireTerminalRequired);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    // Any failure, including the state and deletion checks in HpdAccessBegin, is
                    // turned into the API's exception form by the resolver before it reaches the
                    // caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Reads CustomizedPinRequirements, which opens and closes its own access,
                    // before this setter opens one; callers must set that flag to true first, or
                    // every write is rejected here.
                    if ((bool)CustomizedPinRequirements.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.WireTerminalRequired;
                    // Unboxing value.Value throws if Value is null or is not a bool; that
                    // exception is caught below and resolved.
                    var newValue = (bool)value.Value;
                    // The write goes by reflection on the literal name "WireTerminalRequired", so
                    // the string must match the OccPin member name exactly; if it does not,
                    // GetProperty returns null and SetValue throws.
                    hpdOccPin.GetType().GetProperty("WireTerminalRequired").SetValue(hpdOccPin, newValue);
                    // nameof gives the same text as the OccPin property name, so the storage
                    // command gets the same key the other setters get from prop.Name; "Options" is
                    // the action used by all four requirement setters.
                    InvokePropertyStorageCommand(hpdOccPin, nameof(WireTerminalRequired), oldValue, newValue, "Options");
                    // Only reached when every earlier step succeeds; on an exception the catch
                    // block runs and HpdAccessEnd is skipped.
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the wire terminal on pin requirement of all pins for this outlet or device.
        /// </summary>
        /// <seealso cref="CustomizedPinRequirements"/>
        public BooleanProperty WireTerminalOnPinRequired
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name WireTerminalOnPinRequired maps onto the OccPin member
                    // TerminalOnPinRequired.
                    var property = new BooleanProperty(hpdOccPin.TerminalOnPinRequired);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Same gate as WireTerminalRequired: the write is refused unless the pin
                    // requirements are customized.
                    if ((bool)CustomizedPinRequirements.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.TerminalOnPinRequired;
                    var newValue = (bool)value.Value;
                    // Looking up the PropertyInfo once lets both the write and the storage command
                    // key use the same name.
                    var prop = hpdOccPin.GetType().GetProperty("TerminalOnPinRequired");
                    prop.SetValue(hpdOccPin, newValue);
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, "Options");
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the cavity seal needed for the pin for this outlet or device.
        /// </summary>
        /// <seealso cref="CustomizedPinRequirements"/>
        public BooleanProperty CavitySealRequired
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public CavitySealRequired maps onto the OccPin member SealRequired.
                    var property = new BooleanProperty(hpdOccPin.SealRequired);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Same customization gate as the other requirement setters.
                    if ((bool)CustomizedPinRequirements.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.SealRequired;
                    var newValue = (bool)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("SealRequired");
                    prop.SetValue(hpdOccPin, newValue);
                    // Old and new values are both passed so the storage command receives the
                    // change as a pair, with the "Options" action shared by the requirement flags.
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, "Options");
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the cavity plug needed for unconnected pin for this outlet or device.
        /// </summary>
        /// <seealso cref="CustomizedPinRequirements"/>
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public CavityPlugRequired maps onto the OccPin member PlugRequired.
                    var property = new BooleanProperty(hpdOccPin.PlugRequired);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Same customization gate as the other requirement setters.
                    if ((bool)CustomizedPinRequirements.Value == false)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.PlugRequired;
                    var newValue = (bool)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("PlugRequired");
                    prop.SetValue(hpdOccPin, newValue);
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, "Options");
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets or sets the pin designation property. Also known as PIN.Designation.
        /// </summary>
        public TextProperty PinDesignation
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowProperty decides by name whether this occurrence carries the property at
                    // all; when it does not, the property counts as absent rather than empty.
                    if (!hpdOccPin.ShowProperty(nameof(PinDesignation)))
                    {
                        // HpdAccessEnd is called explicitly before throwing because the throw
                        // skips the normal call further down.
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var property = new TextProperty(hpdOccPin.PinDesignation);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    // The resolver is also given the PropertyDoesNotExistException type that this
                    // accessor throws itself, in addition to the caught exception.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdOccPin.ShowProperty(nameof(PinDesignation)))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var oldValue = hpdOccPin.PinDesignation;
                    // A string cast lets a null Value through as null, unlike the bool casts in
                    // the flag setters, which throw on null.
                    var newValue = (string)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("PinDesignation");
                    prop.SetValue(hpdOccPin, newValue);
                    // Called without an action argument, unlike the requirement and
                    // EditorAttribute-based setters.
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }
        /// <summary>
        /// Gets or sets the terminal designation property. Also known as TERMINAL.Designation.
        /// </summary>
        public TextProperty TerminalDesignation
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same existence check as PinDesignation, keyed by the TerminalDesignation
                    // name.
                    if (!hpdOccPin.ShowProperty(nameof(TerminalDesignation)))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var property = new TextProperty(hpdOccPin.TerminalDesignation);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdOccPin.ShowProperty(nameof(TerminalDesignation)))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var oldValue = hpdOccPin.TerminalDesignation;
                    // Value is taken as a string; a non-string Value makes the cast throw, and the
                    // catch block resolves that exception.
                    var newValue = (string)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("TerminalDesignation");
                    prop.SetValue(hpdOccPin, newValue);
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }
        /// <summary>
        /// Gets or sets the level property. Also known as LEVEL.
        /// </summary>
        public TextProperty Level
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same existence check, keyed by the Level name.
                    if (!hpdOccPin.ShowProperty(nameof(Level)))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var property = new TextProperty(hpdOccPin.Level);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdOccPin.ShowProperty(nameof(Level)))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var oldValue = hpdOccPin.Level;
                    var newValue = (string)value.Value;
                    // The OccPin member name matches the public property name here, so the literal
                    // "Level" and nameof(Level) give the same text.
                    var prop = hpdOccPin.GetType().GetProperty("Level");
                    prop.SetValue(hpdOccPin, newValue);
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }
        /// <summary>
        /// Gets or sets the plug designation property. Also known as PIN.NDT.
        /// </summary>
        public TextProperty PlugDesignation
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Both the existence check and the data use the OccPin member name "PlugDT",
                    // not the public name PlugDesignation.
                    if (!hpdOccPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var property = new TextProperty(hpdOccPin.PlugDT);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdOccPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(hpdOccPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var oldValue = hpdOccPin.PlugDT;
                    var newValue = (string)value.Value;
                    // The same "PlugDT" name is used for the existence check, the reflection write
                    // and the storage command key, so all three stay in step.
                    var prop = hpdOccPin.GetType().GetProperty("PlugDT");
                    prop.SetValue(hpdOccPin, newValue);
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }
        /// <inheritdoc />
        public override bool IsFlat { get { return false; } }
        /// <inheritdoc />
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            // Collects the shields reached through child shield ends, then the wires reached
            // through child wire ends, as one sequence. Union drops duplicates under default
            // equality: for example, two shield ends on shield S plus one wire end on wire W give
            // the sequence S, W. Children of other types add nothing.
            return Children.OfType<OccWdShieldEnd>().Select(e => e.GetShield()).Union<IReconnectable>(Children.OfType<OccWdWireEnd>().Select(e => e.GetWire()));
        }
        /// <summary>
        /// Gets or sets the user defined properties of the pin.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegated to the GetUserDefinedProperties extension; no access check or
                // exception resolution happens in this accessor itself.
                return this.GetUserDefinedProperties();
            }
            set
            {
                // The whole list is handed to the SetUserDefinedProperties extension in one call.
                this.SetUserDefinedProperties(value);
            }
        }
        /// <summary>
        /// Gets or sets property that defines if the connection point is selectable in DPM or not.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same read pattern as the requirement getters, with no customization or
                    // existence condition.
                    var property = new BooleanProperty(hpdOccPin.Selectable);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Rejects a null wrapper before the OccPin is resolved.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.Selectable;
                    // A null Value inside a non-null wrapper still makes this unboxing throw; the
                    // catch block resolves that exception.
                    var newValue = (bool)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdOccPin, newValue);
                    // Looks for an EditorAttribute on the OccPin property, including inherited
                    // ones, to choose the action string passed to the storage command.
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    // If the property has an EditorAttribute, the action is its own name, for
                    // example "Selectable"; if it has none, the action becomes an empty string.
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion
        #region IGraphicalOccurrence Members
        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get
            {
                // Anchoring is read and written through the GetAnchored and SetAnchored extensions
                // rather than through the OccPin accessors.
                return this.GetAnchored();
            }
            set
            {
                // Null is rejected here before delegating; the getter has no such check because it
                // takes no input.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }
        #endregion
        #region OccWdPart Members
        /// <summary>
        /// Gets the reference designation/installation site of the outlet or device.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: the value comes from the OccPin member ParentRefDes, so it
                    // describes the pin's parent rather than the pin itself.
                    var property = new TextProperty(hpdOccPin.ParentRefDes);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        ///<inheritdoc/>
        public new BooleanProperty MultipleWireTerminal
        {
            // Declared with new, so it hides the base member of the same name: code holding this
            // object as BaseWdPin reaches the base version, not this one.
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public MultipleWireTerminal maps onto the OccPin member
                    // MultiWireTerminal.
                    var property = new BooleanProperty(hpdOccPin.MultiWireTerminal);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.MultiWireTerminal;
                    var newValue = (bool)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("MultiWireTerminal");
                    prop.SetValue(hpdOccPin, newValue);
                    // Same EditorAttribute rule as Selectable: the action is "MultiWireTerminal"
                    // if the attribute is present, otherwise an empty string.
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        ///<inheritdoc/>
        public new TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public PreferredCoating maps onto the OccPin member PreferedPlating,
                    // spelled as it is in the code.
                    var property = new TextProperty(hpdOccPin.PreferedPlating);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                // The IsRapid check runs before the try block, so a non-rapid part gets this
                // NotSupportedException without passing through ExceptionResolver; the getter has
                // no such restriction.
                if ((bool)IsRapid.Value == false)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.PreferedPlating;
                    var newValue = (string)value.Value;
                    // The reflection name keeps the OccPin spelling "PreferedPlating"; the public
                    // property name would not be found there.
                    var prop = hpdOccPin.GetType().GetProperty("PreferedPlating");
                    prop.SetValue(hpdOccPin,newValue);
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        } ///<inheritdoc/>
        /// <summary>
        /// Hides the base member of the same name through new and maps onto the OccPin member
        /// AddOnLength; like the other length setters, writes are allowed only on rapid parts.
        /// </summary>
        public new LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The raw AddOnLength value is wrapped in a LengthProperty; the getter works
                    // on rapid and non-rapid parts alike.
                    var property = new LengthProperty(hpdOccPin.AddOnLength);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                // Same rapid-only gate as PreferredCoating, also outside the try block.
                if ((bool)IsRapid.Value == false)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.AddOnLength;
                    // Length setters store the holder returned by GetValueHolder rather than a
                    // cast of Value, so the OccPin receives the same holder kind the getter wraps.
                    var newValue = value.GetValueHolder();
                    var prop = hpdOccPin.GetType().GetProperty("AddOnLength");
                    prop.SetValue(hpdOccPin, newValue);
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    // oldValue is the previous holder and newValue the new one, so the storage
                    // command receives length holders rather than plain numbers.
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        ///<inheritdoc/>
        public new LengthProperty CavitySize
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name and the OccPin member name are both CavitySize.
                    var property = new LengthProperty(hpdOccPin.CavitySize);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                // Rapid-only gate, outside the try block.
                if ((bool)IsRapid.Value == false)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.CavitySize;
                    var newValue = value.GetValueHolder();
                    var prop = hpdOccPin.GetType().GetProperty("CavitySize");
                    prop.SetValue(hpdOccPin, newValue);
                    // Same EditorAttribute rule: the action is "CavitySize" when the attribute is
                    // present, otherwise an empty string.
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        ///<inheritdoc/>
        public new LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public StrippingLength maps onto the OccPin member StripLength.
                    var property = new LengthProperty(hpdOccPin.StripLength);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                // Rapid-only gate, outside the try block.
                if ((bool)IsRapid.Value == false)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.StripLength;
                    var newValue = value.GetValueHolder();
                    // Reflection uses the OccPin name "StripLength", and that name is also the key
                    // passed to the storage command below.
                    var prop = hpdOccPin.GetType().GetProperty("StripLength");
                    prop.SetValue(hpdOccPin, newValue);
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets a pin name considering polarity.
        /// </summary>
        public TextProperty FullPinName
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the value is whatever the OccPin FullPinName member holds, and no
                    // setter is offered.
                    var property = new TextProperty(hpdOccPin.FullPinName);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets or sets the coil, which is assigned to the pin of a relay contact.
        /// </summary>
        public TextProperty ContactCoilIndex
        {
            get
            {
                // Delegated to the GetContactCoilIndex extension; no access check or resolution
                // happens in this getter.
                return this.GetContactCoilIndex();
            }
            set
            {
                // Null is rejected before SetContactCoilIndex is called; the setter has no try
                // block, so its exceptions are not passed through ExceptionResolver here.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetContactCoilIndex(value);
            }
        }
        /// <summary>
        /// Gets or sets additional connection points of pin.
        /// </summary>
        public TextProperty ConnectionPointDesignations
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The designations are exposed as the single string
                    // ConnectionPointDesignationsString, not as a collection.
                    var property = new TextProperty(hpdOccPin.ConnectionPointDesignationsString);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.ConnectionPointDesignationsString;
                    var newValue = (string)value.Value;
                    // Writes the whole string at once; any parsing into separate points is left to
                    // the OccPin member.
                    var prop = hpdOccPin.GetType().GetProperty("ConnectionPointDesignationsString");
                    prop.SetValue(hpdOccPin, newValue);
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        action = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the definition of the pin. It defines the function of the pin (115V AC power in, 28V DC power in, RS232 data in, etc.).
        /// </summary>
        public TextProperty FunctionDefinition
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Exposes only the name of the function definition, taken from
                    // FunctionDefinitionName, and is read-only.
                    var property = new TextProperty(hpdOccPin.FunctionDefinitionName);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the flag, which indicates that the requirements for wire terminals, cavity seals, plugs for cavities etc. are customized. 
        /// The requirements will not change if the outlet or device is changed or deleted.
        /// </summary>
        public BooleanProperty CustomizedPinRequirements
        {
            get
            {
                try
                {
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The flag comes from the OccPin member Customized and is what the four
                    // requirement setters check before writing.
                    var property = new BooleanProperty(hpdOccPin.Customized);
                    HpdAccessEnd(hpdOccPin);
                    return property;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Null is rejected; setting this to true is the step that enables the
                    // WireTerminalRequired, WireTerminalOnPinRequired, CavitySealRequired and
                    // CavityPlugRequired setters.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccPin = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccPin.Customized;
                    var newValue = (bool)value.Value;
                    var prop = hpdOccPin.GetType().GetProperty("Customized");
                    prop.SetValue(hpdOccPin, newValue);
                    var attr = (prop.GetCustomAttributes(typeof(EditorAttribute), true));
                    string action = prop.Name;
                    // Unlike the other EditorAttribute checks, a missing attribute falls back to
                    // "Options", the action used by the requirement setters, rather than to an
                    // empty string; with the attribute present the action is "Customized".
                    if (attr == null || attr.Length == 0)
                    {
                        action = "Options";
                    }
                    InvokePropertyStorageCommand(hpdOccPin, prop.Name, oldValue, newValue, action);
                    HpdAccessEnd(hpdOccPin);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Every accessor that uses it calls this first and must pass the result to HpdAccessEnd.
        /// The checks run in a fixed order, and each throws its own exception type: API state, then
        /// lookup by _ID, then registration. The dataRequest argument is not used in the body.
        /// </summary>
        internal OccPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first so that no lookup is attempted while the API is in any state other
            // than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast yields null both when no instance has this ID and when the instance
            // found is not an OccPin; either case ends in ObjectInvalidException below.
            var hpdOccPin = OccPin.FindInstance(_ID) as OccPin;
            if (hpdOccPin == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An instance can still be found after removal from the document, so it is treated as
            // valid only while its parent organizer reports it registered.
            if (!hpdOccPin.ParentOrganizer.IsOccRegistered(hpdOccPin))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccPin;
        }
        /// <summary>
        /// Closes an access begun by HpdAccessBegin; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccPin hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the object's current ID back, so the next HpdAccessBegin looks up _ID
                // using whatever ID the object holds at the end of this access.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
