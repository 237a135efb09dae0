/*
 * Presents one pin occurrence in a workspace as API property wrappers, reading and writing the
 * live core pin looked up by its stored ID. Directly implemented accessors call HpdAccessBegin to
 * check the API state and resolve the core pin, read or change it, then call HpdAccessEnd to copy
 * the core object's ID back into _ID. Setters write through reflection and then pass the property
 * name, old value, new value and a group name to InvokePropertyStorageCommand. Some setters
 * require CustomizedPinRequirements to be true first, and some properties exist only when the core
 * pin's ShowProperty allows them. Other properties hand off to helper calls on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using ApiProperties;
    using Common;
    using Common.Enums;
    using Exceptions;
    using Interfaces;
    using ProjectCore;
    using IOccPin = QUADATO.Harness.API.Occurrences.Interfaces.IOccPin;

    /// <summary>
    /// Represents a Pin occurrence of a part in a connector owner.
    /// </summary>
    public class OccWsPin : BaseWsPin, IOccPin
    {
        /// <summary>
        /// Gets or sets the user-defined properties of the object.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors pass straight to the helper calls on this instance. This class adds
            // no validation or exception translation for them.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Defines if the pin is selectable or not.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // HpdAccessBegin throws if the API is not initialized, if _ID matches no core
                    // pin, or if that pin is no longer registered. Any of these lands in the catch
                    // block below.
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var returnValue = new BooleanProperty(tempPin.Selectable);

                    // HpdAccessEnd is reached only on the success path. If anything above throws,
                    // _ID keeps its previous value.
                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    // Every exception raised in the accessor goes through
                    // ExceptionResolver.ResolveAllExceptions. The caller receives whatever
                    // exception object that call returns, not the original one.
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }

            set
            {
                try
                {
                    // A null wrapper is rejected before the core pin is touched. A Value that is
                    // not a Boolean makes the cast below throw InvalidCastException, which is then
                    // routed through the resolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so the storage command can be given
                    // both the before and after state.
                    var oldValue = tempPin.Selectable;
                    var newValue = (Boolean)value.Value;

                    // The write is made by reflection on the core pin, using the name
                    // "Selectable". The same PropertyInfo supplies the attribute lookup and the
                    // name passed to the storage command.
                    var hpdPropInfo = tempPin.GetType().GetProperty("Selectable");
                    hpdPropInfo.SetValue(tempPin, newValue);

                    // Group name rule: if the core property carries EditorAttribute (inherited
                    // attributes included), the group is the property name. Otherwise it is
                    // String.Empty. For example, without the attribute the call becomes
                    // ("Selectable", old, new, "").
                    var attrs = hpdPropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var groupName = hpdPropInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = String.Empty;
                    }

                    // The value has already been set on the core pin by this point. The storage
                    // command receives the core pin and both values after the change.
                    InvokePropertyStorageCommand(tempPin, hpdPropInfo.Name, oldValue, newValue, groupName);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks the 'Anchored' property of a Pin for fixed positioning. False means the object can be moved.
        /// </summary>
        public BooleanProperty Anchored
        {
            // The getter and setter pass to helper calls. The setter checks for null first, but
            // neither accessor has a try/catch, so exceptions reach the caller without going
            // through ExceptionResolver.
            get => this.GetAnchored();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets reference designator of part.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Comes from the core pin's ParentRefDes. There is no setter, so this value is
                    // read-only through the API.
                    var returnValue = new TextProperty(tempPin.ParentRefDes);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the electrical Options of the object.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            // Reading passes this pin to the static helper. Writing also needs the connectable
            // parent, taken below.
            get => ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            set
            {
                // The first parent that implements IConnectableObjectBase is used. First() throws
                // InvalidOperationException when no parent matches. Nothing catches that here, so
                // it reaches the caller untranslated.
                var connectableObjectBase =
                                Parents.OfType<IConnectableObjectBase>().First();

                ElectricalOptionsMemberExtensions.SetElectricalOptionsOfOcc(this, connectableObjectBase, value);
            }
        }

        /// <summary>
        /// Checks if the pin has wire terminals - multiple wire terminal. True If the pin can have a wire terminal with
        /// multiple wires connected. False If the pin can receive only one wire terminal.
        /// </summary>
        public BooleanProperty MultipleWireTerminal
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name MultipleWireTerminal maps to the core property
                    // MultiWireTerminal.
                    var returnValue = new BooleanProperty(tempPin.MultiWireTerminal);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.MultiWireTerminal;
                    var newValue = (Boolean)value.Value;

                    // The reflection lookup uses the core name "MultiWireTerminal". That name is
                    // also the one sent to the storage command, and it is used as the group name
                    // when the attribute is present.
                    var hpdPropInfo = tempPin.GetType().GetProperty("MultiWireTerminal");
                    hpdPropInfo.SetValue(tempPin, newValue);

                    var attrs = hpdPropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var groupName = hpdPropInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        groupName = String.Empty;
                    }

                    InvokePropertyStorageCommand(tempPin, hpdPropInfo.Name, oldValue, newValue, groupName);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks the preferred coating of a Pin.
        /// </summary>
        public TextProperty PreferredCoating
        {
            // PreferredCoating, FixedExtraLength, CavitySize, StrippingLength and ContactCoilIndex
            // all follow the Anchored pattern. There is a null check on set, then a helper call,
            // with no exception translation in this class.
            get => this.GetPreferredCoating();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetPreferredCoating(value);
            }
        }

        /// <summary>
        /// Checks the fixed extra length of a Pin in the last segment.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            // Same pattern as PreferredCoating, applied to a LengthProperty.
            get => this.GetFixedExtraLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetFixedExtraLength(value);
            }
        }

        /// <summary>
        /// Checks the cavity size for a Pin.
        /// </summary>
        public LengthProperty CavitySize
        {
            // Same pattern as PreferredCoating, applied to a LengthProperty.
            get => this.GetCavitySize();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetCavitySize(value);
            }
        }

        /// <summary>
        /// Checks the stripping length for a Pin.
        /// </summary>
        public LengthProperty StrippingLength
        {
            // Same pattern as PreferredCoating, applied to a LengthProperty.
            get => this.GetStrippingLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetStrippingLength(value);
            }
        }

        /// <summary>
        /// Gets the full pin name(Pin designation [connector number: &lt;Pin name&gt;]) of Pin.
        /// </summary>
        public TextProperty FullPinName
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only. This is the core pin's FullPinName, wrapped as text.
                    var returnValue = new TextProperty(tempPin.FullPinName);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the designation of the pin.
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            // Any attempt to set the name throws PropertyIsNotEnabledException. It is thrown
            // directly, not through the resolver. Reading uses the base implementation.
            set => throw new PropertyIsNotEnabledException("The name of the pin is read-only.");
        }

        /// <summary>
        /// Checks the index of the contact coil.
        /// </summary>
        public TextProperty ContactCoilIndex
        {
            // Same pattern as PreferredCoating.
            get => this.GetContactCoilIndex();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetContactCoilIndex(value);
            }
        }

        /// <summary>
        /// Gets / sets the connection point designations of the pin.
        /// </summary>
        public TextProperty ConnectionPointDesignations
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core pin exposes the designations as a single string,
                    // ConnectionPointDesignationsString, and it is passed through unchanged.
                    var returnValue = new TextProperty(tempPin.ConnectionPointDesignationsString);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.ConnectionPointDesignationsString;
                    // Value must hold a String; any other type fails the cast and is routed
                    // through the resolver.
                    var newValue = (String)value.Value;

                    // The group name follows the same EditorAttribute rule as Selectable: the
                    // property name if the attribute is present, otherwise String.Empty.
                    var propertyInfo = tempPin.GetType().GetProperty("ConnectionPointDesignationsString");
                    propertyInfo.SetValue(tempPin, newValue);

                    var attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var groupName = propertyInfo.Name;
                    if ((attrs == null) || (attrs.Length == 0))
                    {
                        groupName = String.Empty;
                    }

                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, groupName);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the Function definition of Pin.
        /// </summary>
        public TextProperty FunctionDefinition
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only. This wraps the core pin's FunctionDefinitionName, not the
                    // definition object itself.
                    var returnValue = new TextProperty(tempPin.FunctionDefinitionName);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks if the pin has wire terminals.
        /// </summary>
        public BooleanProperty WireTerminalRequired
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var returnValue = new BooleanProperty(tempPin.WireTerminalRequired);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    // Reading CustomizedPinRequirements makes its own HpdAccessBegin/HpdAccessEnd
                    // round-trip, so each set resolves the core pin twice. If the pin is not
                    // customized, PropertyIsNotEnabledException is thrown inside the try block and
                    // therefore also passes through the resolver.
                    var isCustomized = (Boolean)this.CustomizedPinRequirements.Value;
                    if (!isCustomized)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.WireTerminalRequired;
                    var newValue = (Boolean)value.Value;

                    // Unlike Selectable, the group name is fixed as "Options" and no attribute
                    // lookup is made.
                    tempPin.GetType().GetProperty("WireTerminalRequired").SetValue(tempPin, newValue);
                    InvokePropertyStorageCommand(tempPin, "WireTerminalRequired", oldValue, newValue,
                                                    "Options");

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks if the pin is customized or not. True for customized pin.
        /// </summary>
        public BooleanProperty CustomizedPinRequirements
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core property is Customized. WireTerminalRequired,
                    // WireTerminalOnPinRequired, CavitySealRequired and CavityPlugRequired read
                    // this flag before they accept a new value.
                    var returnValue = new BooleanProperty(tempPin.Customized);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.Customized;
                    var newValue = (Boolean)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("Customized");
                    // Changing this flag decides whether the four gated setters are allowed
                    // afterwards. The core value is written before the storage command is issued.
                    propertyInfo.SetValue(tempPin, newValue);

                    // The fallback differs from the Selectable pattern: without EditorAttribute
                    // the group is "Options" rather than empty. For example, no attribute gives
                    // ("Customized", old, new, "Options"); with the attribute it gives
                    // ("Customized", old, new, "Customized").
                    var attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var groupName = propertyInfo.Name;
                    if ((attrs == null) || (attrs.Length == 0))
                    {
                        groupName = "Options";
                    }

                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, groupName);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks if the wire terminal may have a seal.
        /// </summary>
        public BooleanProperty WireTerminalOnPinRequired
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name WireTerminalOnPinRequired maps to the core property
                    // TerminalOnPinRequired.
                    var returnValue = new BooleanProperty(tempPin.TerminalOnPinRequired);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    // Gated on CustomizedPinRequirements the same way as WireTerminalRequired,
                    // with the fixed "Options" group.
                    var isCustomized = (Boolean)this.CustomizedPinRequirements.Value;
                    if (!isCustomized)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.TerminalOnPinRequired;
                    var newValue = (Boolean)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("TerminalOnPinRequired");
                    propertyInfo.SetValue(tempPin, newValue);
                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue,
                                                    "Options");

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks if the pin may have a seal.
        /// </summary>
        public BooleanProperty CavitySealRequired
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name CavitySealRequired maps to the core property SealRequired.
                    var returnValue = new BooleanProperty(tempPin.SealRequired);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    // Gated on CustomizedPinRequirements, with the fixed "Options" group used
                    // below.
                    var isCustomized = (Boolean)this.CustomizedPinRequirements.Value;
                    if (!isCustomized)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    Boolean oldValue = tempPin.SealRequired;
                    var newValue = (Boolean)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("SealRequired");
                    propertyInfo.SetValue(tempPin, newValue);
                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue,
                                                    "Options");

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Checks if the pin may have a plug.
        /// </summary>
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name CavityPlugRequired maps to the core property PlugRequired.
                    var returnValue = new BooleanProperty(tempPin.PlugRequired);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    // Gated on CustomizedPinRequirements, with the fixed "Options" group used
                    // below.
                    var isCustomized = (Boolean)this.CustomizedPinRequirements.Value;
                    if (!isCustomized)
                    {
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    }

                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = tempPin.PlugRequired;
                    var newValue = (Boolean)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("PlugRequired");
                    propertyInfo.SetValue(tempPin, newValue);
                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue,
                                                    "Options");

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets / sets the pin designation of the pin.
        /// </summary>
        public TextProperty PinDesignation
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The property is available only when the core pin's
                    // ShowProperty("PinDesignation") returns true. In that hidden case
                    // HpdAccessEnd is called before throwing, so _ID is still refreshed on this
                    // path.
                    if (!tempPin.ShowProperty("PinDesignation"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var returnValue = new TextProperty(tempPin.PinDesignation);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    // Only these visibility-gated properties pass
                    // typeof(PropertyDoesNotExistException) as an extra argument to the resolver.
                    // That gives the resolver a way to treat this exception type differently from
                    // the rest.
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The setter runs the same visibility check as the getter, before any value is
                    // read or written.
                    if (!tempPin.ShowProperty("PinDesignation"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = tempPin.PinDesignation;
                    var newValue = (String)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("PinDesignation");
                    propertyInfo.SetValue(tempPin, newValue);

                    // These gated setters pass null as the group name. Other setters pass an empty
                    // string, the property name or "Options".
                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, null);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets / sets the terminal designation of the pin.
        /// </summary>
        public TextProperty TerminalDesignation
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same visibility gate and resolver argument as PinDesignation, keyed on
                    // "TerminalDesignation".
                    if (!tempPin.ShowProperty("TerminalDesignation"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var returnValue = new TextProperty(tempPin.TerminalDesignation);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!tempPin.ShowProperty("TerminalDesignation"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = tempPin.TerminalDesignation;
                    var newValue = (String)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("TerminalDesignation");
                    propertyInfo.SetValue(tempPin, newValue);

                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, null);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets / sets the level of the pin.
        /// </summary>
        public TextProperty Level
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same visibility gate and resolver argument as PinDesignation, keyed on
                    // "Level".
                    if (!tempPin.ShowProperty("Level"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var returnValue = new TextProperty(tempPin.Level);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!tempPin.ShowProperty("Level"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = tempPin.Level;
                    var newValue = (String)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("Level");
                    propertyInfo.SetValue(tempPin, newValue);

                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, null);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Checks the menu plug designation.
        /// </summary>
        public TextProperty PlugDesignation
        {
            get
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name PlugDesignation maps to the core property PlugDT. The
                    // visibility key, the read, the reflection write and the storage command all
                    // use "PlugDT".
                    if (!tempPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var returnValue = new TextProperty(tempPin.PlugDT);

                    HpdAccessEnd(tempPin);

                    return returnValue;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    var tempPin = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!tempPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(tempPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = tempPin.PlugDT;
                    var newValue = (String)value.Value;

                    var propertyInfo = tempPin.GetType().GetProperty("PlugDT");
                    propertyInfo.SetValue(tempPin, newValue);

                    InvokePropertyStorageCommand(tempPin, propertyInfo.Name, oldValue, newValue, null);

                    HpdAccessEnd(tempPin);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Checks if the object is flat or not.
        /// </summary>
        public override Boolean IsFlat
        {
            get
            {
                // A pin occurrence here always reports that it is not flat.
                return false;
            }
        }

        /// <summary>
        /// Initializes a new workspace pin occurrence.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal OccWsPin(string id) : base(id) { }

        /// <summary>
        /// Common implementation to start the access to the underlying pin occurrence.
        /// </summary>
        /// <param name="dataRequest">Type of request to be performed.</param>
        /// <returns>The start occurrence.</returns>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document.</exception>
        internal ProjectCore.Occurrences.Designer.OccPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in a fixed order: API state first, then lookup by ID, then
            // registration. The registration check needs the non-null pin produced by the lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The type pattern fails both when FindInstance finds nothing and when the ID belongs
            // to an occurrence of another type. Both cases give ObjectInvalidException, with the
            // ID in the message.
            if ((SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) is ProjectCore.Occurrences.Designer.OccPin tempPin) == false)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else
            {
                // A pin that can still be found but is no longer registered with its
                // ParentOrganizer is treated as deleted from the document.
                if (tempPin.ParentOrganizer.IsOccRegistered(tempPin) == false)
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
            }

            // The caller gets the live core pin itself, so reflection writes on it change the
            // model directly.
            return tempPin;
        }

        /// <summary>
        /// Common implementation to end the access to the underlying pin occurrence.
        /// </summary>
        /// <param name="hpdObject">Hpd object.</param>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccPin hpdObject)
        {
            // A null argument is accepted and does nothing. Otherwise the wrapper's _ID is set to
            // the core object's current ID, so later lookups use whatever ID the core pin now has.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Gets the Connected Wires / Shield
        /// </summary>
        /// <returns>returns the connected wires(IEnumerable&lt;IReconnectable&gt;)</returns>
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            // Children that are shield ends contribute their shields, and children that are wire
            // ends contribute their wires. Union removes duplicates using default equality, so a
            // shield reached through two ends is listed once. The query is deferred, so Children
            // is read only when the result is enumerated.
            return Children.OfType<OccWsShieldEnd>()
                                                .Select(e => e.GetShield()).Union<IReconnectable>(
                                                    Children.OfType<OccWsWireEnd>()
                                                                    .Select(e => e.GetWire()));
        }
    }
}
