/*
 * Exposes a workdesk virtual pin as a set of API properties by reading and writing the matching
 * designer-model OccVirtualPin, which is looked up again by id on every access. Each accessor
 * brackets its work with HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state,
 * finds the model pin by _ID and confirms it is still registered. HpdAccessEnd copies the model
 * pin's ID back into _ID. Setters capture the old value, assign the new one through reflection on
 * the model's runtime type, then hand both to InvokePropertyStorageCommand. Some properties are
 * gated by ShowProperty or by the customized flag, some delegate to OccPinExtension or
 * UserDefinedPropertiesExtension helpers, and every failure is rethrown through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using OccVirtualPin = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccVirtualPin;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a pin that is created by <see cref="OccWdSplice">splice</see> when it is
    /// connected to another pin on one of its sides.
    /// </summary>
    /// <seealso cref="OccWdSplice"/>
    public class OccWdVirtualPin : BaseWdPin, IOccVirtualPin
    {
        #region -- Constructors --

        /// <summary>
        /// The id is handed to the base and no model object is kept here. Every member below
        /// therefore resolves the pin afresh through HpdAccessBegin, and fails once the pin no
        /// longer exists or is no longer registered.
        /// </summary>
        internal OccWdVirtualPin(string id) : base(id)
        {
        }

        #endregion

        #region -- Properties --

        /// <inheritdoc/>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), "SelfName", DataModifyMethod.Custom), Editable(false)]
        public override TextProperty Name
        {
            // Reads are served by the base implementation without change.
            get => base.Name;
            // Any assignment throws, whatever the value, so the name cannot be changed through
            // this type and the model is never touched.
            set => throw new PropertyIsNotEnabledException("The name of the pin is read-only.");
        }

        /// <summary>
        /// Gets projects' part name to which this pin belongs to.
        /// </summary>
        [ApiExposed(nameof(PartNumber),typeof(Workdesk.OccWdVirtualPin)), PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.LibraryName),DataModifyMethod.Direct),Hidden]
        public TextProperty PartNumber
        {
            get
            {
                try
                {
                    // Opens access. This throws if the API is not initialized, if no OccVirtualPin
                    // has this id, or if the pin is no longer registered with its organizer.
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // When the parent part is flagged RapidPrototype, the property is reported as
                    // not existing instead of returning the LibraryName.
                    if (hpdPin.PinParentPart.RapidPrototype)
                    {
                        // Access is closed before throwing, so _ID is refreshed on this path too.
                        // The exception is then caught below and passed to the resolver like any
                        // other.
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    // The model's LibraryName becomes the part number. It is wrapped before
                    // HpdAccessEnd runs.
                    TextProperty returnValue = new TextProperty(hpdPin.LibraryName);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    // Unlike the plain getters, this call also passes the
                    // PropertyDoesNotExistException type to the resolver together with the caught
                    // exception. The same form is used by every member that can report a property
                    // as absent.
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets/sets the representation color of the pin.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.Color), DataModifyMethod.InjectedAccess)]
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The model's FlexColor is wrapped directly into a ColorProperty, with no
                    // conversion in this direction.
                    ColorProperty returnValue = new ColorProperty(hpdPin.Color);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    // Any failure, including one from HpdAccessBegin, reaches the caller only as
                    // what ResolveAllExceptions returns. On that path HpdAccessEnd is skipped,
                    // which leaves _ID unchanged.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is captured before the assignment, so the storage command
                    // receives the state from before the change.
                    FlexColor oldValue = hpdPin.Color;

                    // value.Value must box a System.Drawing.Color. Any other type makes this cast
                    // throw InvalidCastException, and a null value argument fails on the member
                    // access. Both happen before the model is changed and both go through the
                    // resolver.
                    Color color = (Color) value.Value;
                    // Only red, green and blue are carried over, so alpha is dropped. Example:
                    // Color.FromArgb(128, 255, 0, 0) becomes FlexColor.FromRGB255(255, 0, 0).
                    FlexColor newValue = FlexColor.FromRGB255(color.R, color.G, color.B);

                    // The model property is assigned by reflection, looking it up by name on the
                    // pin's runtime type rather than assigning it directly. This is the pattern
                    // every setter in this class follows.
                    hpdPin.GetType().GetProperty(nameof(OccVirtualPin.Color)).SetValue(hpdPin, newValue);
                    // Runs after the model already holds newValue. It receives the property name
                    // together with the old and new values, the same storage path used by every
                    // setter here.
                    InvokePropertyStorageCommand(hpdPin, nameof(OccVirtualPin.Color), oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets whether a separate wire terminal to connect wires is required.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.WireTerminalRequired), DataModifyMethod.InjectedAccess),Customized]
        public BooleanProperty WireTerminalRequired
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Wraps the model flag as read. No customized check is applied on reads, only
                    // on writes.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.WireTerminalRequired);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    // Writing is allowed only while CustomizedPinRequirements is true. That getter
                    // opens and closes its own access before this setter opens a second one. When
                    // the flag is false, the model is left untouched.
                    if (!(bool) CustomizedPinRequirements.Value)
                        throw new PropertyIsNotEnabledException("Pin is not customized.");
                    
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdPin.WireTerminalRequired;
                    // A value.Value that is not a bool throws InvalidCastException here, after
                    // access has opened but before anything is written.
                    bool newValue = (bool) value.Value;

                    // The same name, WireTerminalRequired, is used for the reflected property and
                    // for the storage command, so both refer to one model member.
                    hpdPin.GetType().GetProperty(nameof(OccVirtualPin.WireTerminalRequired)).SetValue(hpdPin, newValue);
                    InvokePropertyStorageCommand(hpdPin, nameof(OccVirtualPin.WireTerminalRequired), oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a separate terminal for the connection between cavities of connector is required.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.TerminalOnPinRequired), DataModifyMethod.InjectedAccess),Customized]
        public BooleanProperty WireTerminalOnPinRequired
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The API name WireTerminalOnPinRequired maps to the model member
                    // TerminalOnPinRequired, which is read here and written in the setter.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.TerminalOnPinRequired);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    // Uses the same customized-only guard as WireTerminalRequired, so an
                    // uncustomized pin rejects the write before access opens.
                    if(!(bool) CustomizedPinRequirements.Value)
                        throw new PropertyIsNotEnabledException("Pin is not customized.");

                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdPin.TerminalOnPinRequired;
                    bool newValue = (bool) value.Value;

                    // Sets the model's TerminalOnPinRequired, so the reflected lookup must use
                    // that name and not the API property's name.
                    hpdPin.GetType().GetProperty(nameof(OccVirtualPin.TerminalOnPinRequired)).SetValue(hpdPin, newValue);
                    InvokePropertyStorageCommand(hpdPin, nameof(OccVirtualPin.TerminalOnPinRequired), oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a cavity seal is required.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.SealRequired), DataModifyMethod.Auto),Customized]
        public BooleanProperty CavitySealRequired
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The API name CavitySealRequired reads the model member SealRequired.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.SealRequired);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    // Uses the same customized-only guard as the other requirement setters.
                    if(!(bool) CustomizedPinRequirements.Value)
                        throw new PropertyIsNotEnabledException("Pin is not customized.");

                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdPin.SealRequired;
                    bool newValue = (bool) value.Value;

                    // The PropertyInfo is kept so that its Name, SealRequired, can be reused as
                    // the property name given to the storage command.
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.SealRequired));
                    setter.SetValue(hpdPin, newValue);

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a cavity plug is required.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.PlugRequired), DataModifyMethod.Auto),Customized]
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The API name CavityPlugRequired reads the model member PlugRequired.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.PlugRequired);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    // Uses the same customized-only guard. These four requirement setters are the
                    // members this flag blocks.
                    if(!(bool) CustomizedPinRequirements.Value)
                        throw new PropertyIsNotEnabledException("Pin is not customized.");

                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdPin.PlugRequired;
                    bool newValue = (bool) value.Value;

                    // As with the seal setter, this PropertyInfo also supplies the name passed to
                    // the storage command.
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.PlugRequired));
                    setter.SetValue(hpdPin, newValue);

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Pin designation.
        /// <seealso cref="IOccPin.PinDesignation"/>
        /// </summary>
        [ApiExposed(nameof(PinDesignation),typeof(Workdesk.OccWdVirtualPin)), PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.PinDesignation),DataModifyMethod.Direct)]
        public TextProperty PinDesignation
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // ShowProperty is asked with the model member name as a literal string. When
                    // it answers false, the designation is treated as absent for this pin and is
                    // neither read nor written.
                    if (!hpdPin.ShowProperty("PinDesignation"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    TextProperty returnValue = new TextProperty(hpdPin.PinDesignation);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    // Passes PropertyDoesNotExistException to the resolver, as PartNumber does.
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The setter repeats the visibility check before reading the old value, so a
                    // hidden designation cannot be written either.
                    if (!hpdPin.ShowProperty("PinDesignation"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = hpdPin.PinDesignation;
                    // A non-string value.Value throws InvalidCastException. A null inner Value
                    // casts to a null string and is written as null.
                    string newValue = (string) value.Value;
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.PinDesignation));
                    setter.SetValue(hpdPin, newValue);

                    // The storage command receives the reflected property's name, PinDesignation.
                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Terminal designation.
        /// <seealso cref="IOccPin.TerminalDesignation"/>
        /// </summary>
        [ApiExposed(nameof(TerminalDesignation),typeof(Workdesk.OccWdVirtualPin)), PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.TerminalDesignation),DataModifyMethod.Direct),Customized]
        public TextProperty TerminalDesignation
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Applies the same visibility rule, keyed on TerminalDesignation.
                    if (!hpdPin.ShowProperty("TerminalDesignation"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    TextProperty returnValue = new TextProperty(hpdPin.TerminalDesignation);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The visibility check runs again for writes, before anything is read or
                    // changed.
                    if (!hpdPin.ShowProperty("TerminalDesignation"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = hpdPin.TerminalDesignation;
                    // Follows the same cast rules as PinDesignation, so a null inner Value writes
                    // null.
                    string newValue = (string) value.Value;
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.TerminalDesignation));
                    setter.SetValue(hpdPin, newValue);

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Level.
        /// <seealso cref="IOccPin.Level"/>
        /// </summary>
        [ApiExposed(nameof(Level),typeof(Workdesk.OccWdVirtualPin)), PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.Level),DataModifyMethod.Direct),Customized]
        public TextProperty Level
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Applies the same visibility rule, keyed on Level.
                    if (!hpdPin.ShowProperty("Level"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    TextProperty returnValue = new TextProperty(hpdPin.Level);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The visibility check runs again for writes, as in the designation setters.
                    if (!hpdPin.ShowProperty("Level"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = hpdPin.Level;
                    string newValue = (string) value.Value;
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.Level));
                    setter.SetValue(hpdPin, newValue);

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets or sets designation of the connector to which this pin is connected to.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.PlugDT), DataModifyMethod.Direct)]
        public TextProperty PlugDesignation
        { 
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The API name PlugDesignation maps to the model member PlugDT. Both the
                    // visibility key and the reflected property use PlugDT.
                    if (!hpdPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    TextProperty returnValue = new TextProperty(hpdPin.PlugDT);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
            set
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    if (!hpdPin.ShowProperty("PlugDT"))
                    {
                        HpdAccessEnd(hpdPin);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = hpdPin.PlugDT;
                    string newValue = (string) value.Value;
                    // Reflects on PlugDT, so the storage command records the change under the
                    // model name and not under PlugDesignation.
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.PlugDT));
                    setter.SetValue(hpdPin, newValue);

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <inheritdoc/>
        public override bool IsFlat
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Compares exact runtime types, so a subclass of OccFlatSuperPin gives false.
                    // A null MetaPin makes the left side null, which also gives false.
                    bool returnValue = hpdPin.MetaPin?.GetType() == typeof(OccFlatSuperPin);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region -- Methods --

        /// <inheritdoc/>
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            // Shields from shield-end children come first, then wires from wire-end children, and
            // Union drops duplicates using default equality. The query is deferred, so Children is
            // read only when the result is enumerated, and again on each enumeration.
            return Children.OfType<OccWdShieldEnd>().Select(e => e.GetShield())
                .Union<IReconnectable>(Children.OfType<OccWdWireEnd>().Select(e => e.GetWire()));
        }

        #endregion

        #region -- User Defined Properties Extensions --

        /// <summary>
        /// <see cref="UserDefinedPropertiesExtension.GetUserDefinedProperties(OccurrenceBase)"/>
        /// <see cref="UserDefinedPropertiesExtension.SetUserDefinedProperties(IApiObject,IList{UserDefinedProperty})"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the extension helper on every read, and nothing is cached here.
            get => this.GetUserDefinedProperties();
            // Writes go straight to the extension helper with the list as given.
            set => this.SetUserDefinedProperties(value);
        }

        #endregion

        #region -- Part Occ Refference Extension --

        /// <summary>
        /// Gets the reference designation of the part this pin belongs to.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.ParentRefDes), DataModifyMethod.Direct)]
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Reads the model's ParentRefDes. There is no setter, so the parent's
                    // designation cannot be changed through the pin.
                    TextProperty returnValue = new TextProperty(hpdPin.ParentRefDes);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region -- Pin Properties Extension --

        /// <summary>
        /// Gets whether the pin is an input.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.IsInput), DataModifyMethod.Direct), Editable(false)]
        public BooleanProperty PinInput
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Exposes the model's IsInput flag. It has no setter and is marked not
                    // editable.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.IsInput);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        
        /// <summary>
        /// <see cref="OccPinExtension.GetPreferredCoating(IOccPin)"/>
        /// <see cref="OccPinExtension.SetPreferredCoating(IOccPin,TextProperty)"/>
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.PreferedPlating), DataModifyMethod.Direct), Customized]
        public TextProperty PreferredCoating
        {
            // Both directions delegate to OccPinExtension, and only the setter adds a check here.
            get => this.GetPreferredCoating();
            set
            {
                // Checks that the argument is non-null before the extension is called. The other
                // extension-backed setters below follow the same order.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPreferredCoating(value);
            }
        }

        /// <summary>
        /// <see cref="OccPinExtension.GetFixedExtraLength(IOccPin)"/>
        /// <see cref="OccPinExtension.SetFixedExtraLength(IOccPin,LengthProperty)"/>
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.AddOnLength), DataModifyMethod.Direct, PropertyMapping.LengthMapping), Customized]
        public LengthProperty FixedExtraLength
        {
            // Reads through OccPinExtension. The model mapping uses AddOnLength with the length
            // mapping.
            get => this.GetFixedExtraLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFixedExtraLength(value);
            }
        }

        /// <summary>
        /// <see cref="OccPinExtension.GetCavitySize(IOccPin)"/>
        /// <see cref="OccPinExtension.SetCavitySize(IOccPin,LengthProperty)"/>
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.CavitySize), DataModifyMethod.Direct, PropertyMapping.LengthMapping), Customized]
        public LengthProperty CavitySize
        {
            // Reads through OccPinExtension. The mapping names OccPin.CavitySize with the length
            // mapping.
            get => this.GetCavitySize();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetCavitySize(value);
            }
        }

        /// <summary>
        /// <see cref="OccPinExtension.GetStrippingLength(IOccPin)"/>
        /// <see cref="OccPinExtension.SetStrippingLength(IOccPin,LengthProperty)"/>
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.StripLength), DataModifyMethod.Direct, PropertyMapping.LengthMapping), Customized]
        public LengthProperty StrippingLength
        {
            // Reads through OccPinExtension. The mapping names OccPin.StripLength.
            get => this.GetStrippingLength();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetStrippingLength(value);
            }
        }

        /// <summary>
        /// Whether pin can be connected to multiple wire terminals.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.MultiWireTerminal), DataModifyMethod.Direct), Editor, Customized]
        public BooleanProperty MultipleWireTerminal
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.MultiWireTerminal);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    // Unlike the requirement setters above, this one is not gated on
                    // CustomizedPinRequirements. It checks for null before opening access.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);

                    bool oldValue = hpdPin.MultiWireTerminal;
                    bool newValue = (bool) value.Value;
                    // The lookup uses the name MultiWireTerminal on the pin's runtime type.
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccPin.MultiWireTerminal));
                    setter.SetValue(hpdPin, newValue);

                    // Looks for System.ComponentModel.EditorAttribute on the model property,
                    // including inherited attributes.
                    object[] editorAttrValues = setter.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string setterPath = setter.Name;
                    // With no EditorAttribute, the path passed to the storage command is empty.
                    // With one, the path is the property name. Example: an attributed property
                    // yields "MultiWireTerminal", and otherwise the path is "".
                    if (editorAttrValues == null || editorAttrValues.Length == 0)
                        setterPath = string.Empty;

                    // This overload takes the path as a fifth argument after the old and new
                    // values.
                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue, setterPath);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// The full pin name
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.FullPinName), DataModifyMethod.Direct)]
        public TextProperty FullPinName
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only value taken from the model's FullPinName.
                    var returnValue = new TextProperty(hpdPin.FullPinName);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// <see cref="OccPinExtension.GetContactCoilIndex(IOccPin)"/>
        /// <see cref="OccPinExtension.SetContactCoilIndex(IOccPin,TextProperty)"/>
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.ContactCoilIndex), DataModifyMethod.Direct, PropertyMapping.ConnectionPointIndexMapping), Customized]
        public TextProperty ContactCoilIndex
        {
            // Reads through OccPinExtension. The mapping uses the connection-point index mapping.
            get => this.GetContactCoilIndex();
            set
            {
                // Null is checked here before the extension is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetContactCoilIndex(value);
            }
        }

        /// <summary>
        /// Gets or sets connection point designations of the pin. 
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccVirtualPin.ConnectionPointDesignationsString), DataModifyMethod.Direct), Customized]
        public TextProperty ConnectionPointDesignations
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Exposes the model's single string form of the designations. The API passes
                    // it through as text without splitting it.
                    var returnValue = new TextProperty(hpdPin.ConnectionPointDesignationsString);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    string oldValue = hpdPin.ConnectionPointDesignationsString;
                    // The new text is cast from value.Value. A non-string value throws
                    // InvalidCastException before anything is written.
                    string newValue = (string) value.Value;
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccVirtualPin.ConnectionPointDesignationsString));
                    setter.SetValue(hpdPin, newValue);

                    object[] editorAttrValues = setter.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string setterPath = setter.Name;
                    // Uses the same path rule as MultipleWireTerminal: an empty path when the
                    // model property has no EditorAttribute.
                    if (editorAttrValues == null || editorAttrValues.Length == 0)
                        setterPath = string.Empty;

                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue, setterPath);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets the name of the function definition of the pin.
        /// </summary>
        [ApiExposed, PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.FunctionDefinitionName), DataModifyMethod.Direct)]
        public TextProperty FunctionDefinition
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only value taken from the model's FunctionDefinitionName.
                    TextProperty returnValue = new TextProperty(hpdPin.FunctionDefinitionName);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the user added some properties to the pin or whether it has been customized.
        /// </summary>
        [ApiExposed(nameof(CustomizedPinRequirements),typeof(Workdesk.OccWdVirtualPin)), PropModelMapping(typeof(OccVirtualPin), nameof(OccPin.Customized), DataModifyMethod.Direct)]
        public BooleanProperty CustomizedPinRequirements
        {
            get
            {
                try
                {
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // This flag is what the guards of the four requirement setters read, and each
                    // of those reads opens its own access.
                    BooleanProperty returnValue = new BooleanProperty(hpdPin.Customized);
                    HpdAccessEnd(hpdPin);
                    return returnValue;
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
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccVirtualPin hpdPin = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);

                    bool oldValue = hpdPin.Customized;
                    // A value.Value that is not a bool throws InvalidCastException before the
                    // model flag changes.
                    bool newValue = (bool) value.Value;
                    PropertyInfo setter = hpdPin.GetType().GetProperty(nameof(OccPin.Customized));
                    setter.SetValue(hpdPin, newValue);

                    object[] editorAttrValues = setter.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string setterPath = setter.Name;
                    // Falls back to "Options" rather than an empty path when the model property
                    // has no EditorAttribute. This differs from the other two setters that compute
                    // a path.
                    if (editorAttrValues == null || editorAttrValues.Length == 0)
                        setterPath = "Options";

                    // The storage command receives the property name, the old and new flags, and
                    // the computed path.
                    InvokePropertyStorageCommand(hpdPin, setter.Name, oldValue, newValue, setterPath);
                    HpdAccessEnd(hpdPin);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion
        
        #region -- API technical methods --

        /// <summary>
        /// Resolves the live model pin for this wrapper and checks three conditions in order. The
        /// API singleton must report Initialized, the id must map to an OccVirtualPin, and that
        /// pin's organizer must still have it registered. Each failure throws its own exception
        /// type, which callers route through ExceptionResolver.
        /// </summary>
        internal OccVirtualPin HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            var state = HpdApi.GetInstance().Status;
            if (state != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // FindInstance searches base occurrences by _ID. The as-cast turns an occurrence of
            // another type into null, so it is reported the same way as an unknown id.
            var hpdPin = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccVirtualPin;
            if (hpdPin == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Finding the object by id is not enough. It must also be registered with its
            // ParentOrganizer, or it is treated as deleted from the document.
            if (!hpdPin.ParentOrganizer.IsOccRegistered(hpdPin))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdPin;
        }

        /// <summary>
        /// Closes an access by copying the model pin's ID into _ID. It does nothing else, so
        /// skipping it on an exception path only leaves _ID as it was.
        /// </summary>
        internal void HpdAccessEnd(OccVirtualPin hpdObject)
        {
            // A null argument is ignored, and _ID keeps its previous value.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion
    }
}
