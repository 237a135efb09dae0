using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using System;

// This class is a member of the CORE Library
namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("pininfo")]
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class PinInfo : IDebuggerDisplayable
    {
        /// <summary>
        /// A string of a GUID that identifies what QUADATO symbol description this PinInfo corresponds to.
        /// It is not meant to be used as identification of the PinInfo itself.
        /// </summary>
        [Serialized("id", true)]
        public string ID;

        /// <summary>
        /// The name of the pin.
        /// </summary>
        [Serialized("name", true)]
        public string Name;

        /// <summary>
        /// The default color of the pin.
        /// </summary>
        [Serialized("color")]
        public FlexColor Color;

        /// <summary>
        /// Set these flags if the pin is terminated in this subassembly.
        /// </summary>
        [Serialized("terminated")]
        public bool Terminated;

        /// <summary>
        /// This flag signals, that the terminal is placed on the pin.
        /// </summary>
        [Serialized("terminalonpin")]
        public bool TerminalOnPin;

        /// <summary>
        /// Set these flags if the pin is sealed in this subassembly
        /// </summary>
        [Serialized("sealed")]
        public bool Sealed;

        /// <summary>
        /// Returns the contained wire add on length in unknown units. Conversion from HD standard unit has to be done via UnitsMath, since the ValueHolder contains information about its unit.
        /// The setter must be used with the correct value pluged with unit (e.g. 1.2(mm))
        /// </summary>
        [Serialized("wireaddonlen")]
        public ValueHolder WireAddOnLen;

        /// <summary>
        /// The plating of an pin. This pin can only be contacted by
        /// Pins with identical plating.
        /// </summary>
        [Serialized("plating")]
        public string Plating;

        /// <summary>
        /// A list of wire terminals (used to terminate the wires at the location of this pin).
        /// This list can point to Terminal and WireTerminal pin lists from the library.
        /// </summary>
        [Serialized("terminators")]
        public GUIDVerList WireTerminals;

        /// <summary>
        /// A list of seals (used to seal the wire inside of a cavity). These seals refer to MultiPinSeal and CavitySeal categories.
        /// </summary>
        [Serialized("seals")]
        public GUIDVerList Seals;
        /// <summary>
        /// A link to a plug object, that contains pins. This is used, when a connector part is packed and
        /// the pins of the packed connector need to be separated.
        /// </summary>
        [Serialized("plug")]
        public GUIDVerClass Plug;

        /// <summary>
        /// Electric data wire strip length
        /// </summary>
        [Serialized("str")]
        public ValueHolder StripLength;

        /// <summary>
        /// Add on length for cavity size (t3)
        /// </summary>
        [Serialized("cavs")]
        public ValueHolder CavitySize;

        /// <summary>
        /// Returns true if the properties of this PinInfo are manually customized by the user (i.e. different than the plug in library).
        /// </summary>
        [Serialized("customized")]
        public bool Customized;

        /// <summary>
        /// The electric items of the harness model which are supposed to replace this pin are supposed to be enabled based on the value of this flag.
        /// </summary>
        [Serialized("enabled")]
        public bool Enabled;

        /// <summary>
        /// Unlike the fields above, IsInput is not set by either constructor and keeps the default
        /// false until it is assigned.
        /// </summary>
        [Serialized("input")]
        public bool IsInput;

        /// <summary>
        /// Stored nullable for serialization; the Level property maps null to an empty string, so
        /// read it through the property.
        /// </summary>
        [Serialized("lvl")]
        protected string _level;

        [Serialized("pdt")]
        protected string _plugDesignation;

        [Serialized("contactcoilindex")]
        protected string _contactCoilIndex;

        /// <summary>
        /// Each entry is one connection point designation; the string form joins them with the
        /// configured separator.
        /// </summary>
        [Serialized("cpds")]
        public StringList ConnectionPointDesignations;

        /// <summary>
        /// Zero by default in both constructors.
        /// </summary>
        [Serialized("hpdlnk")]
        public int HpdLink;

        /// <summary>
        /// The four function definition fields use -1 for "not assigned";
        /// HasAssignedFunctionDefinition needs all four to differ from -1.
        /// </summary>
        [Serialized("functionDefinitionCategory")]
        public int FunctionDefinitionCategory;
        [Serialized("functionDefinitionGroup")]
        public int FunctionDefinitionGroup;
        [Serialized("functionDefinitionId")]
        public int FunctionDefinitionId;
        [Serialized("functionDefinitionRowOrder")]
        public int FunctionDefinitionRowOrder;
        /// <summary>
        /// The constructors leave this at 0, while ResetFunctionDefinition sets it to -1, and
        /// HasAssignedFunctionDefinition never checks it.
        /// </summary>
        [Serialized("functionDefinitionOrder")]
        public int FunctionDefinitionPinOrder;

        [Serialized("pinType")]
        private PinType _pinType;
        /// <summary>
        /// Pin type - determines which property are supported
        /// </summary>
        public PinType PinType
        {
            get
            {
                return this._pinType;
            }
            set
            {
                this._pinType = value;
                // Setting the type immediately blanks the designation fields that type does not
                // use, so assign PinType before Name, PlugDesignation, Level or ContactCoilIndex,
                // or those values will be wiped.
                this.ClearUnsupportedProperties();
            }
        }

        /// <summary>
        /// Level = hierarchy step of TERMINALPIN from Symbols
        /// </summary>
        public string Level
        {
            get { return this._level ?? string.Empty; }
            set { this._level = value; }
        }

        /// <summary>
        /// Plug designation = part/plug code from symbol
        /// </summary>
        public string PlugDesignation
        {
            get { return this._plugDesignation ?? string.Empty; }
            set { this._plugDesignation = value; }
        }

        /// <summary>
        /// Contact index of contact coil pins from symbols. Only used by relays and contactor pins with type = CONTACTCOILPIN.
        /// </summary>
        public string ContactCoilIndex
        {
            get { return this._contactCoilIndex ?? string.Empty; }
            set { this._contactCoilIndex = value; }
        }

        public string DebuggerDisplay
        {
            get
            {
                return "{0}:{2}:{3} - Level {4} (Coil: {1})".FormatMe(
                    this.PlugDesignation,
                    this.ContactCoilIndex,
                    this.Name,
                    this.ConnectionPointDesignationString,
                    this.Level);
            }
        }

        public string ConnectionPointDesignationString
        {
            get
            {
                return GetConnectionPointDesignationstring(this.ConnectionPointDesignations);
            }

            // Splitting keeps empty entries, so an empty string becomes one empty designation, not
            // an empty list; a null value clears the list.
            set
            {
                this.ConnectionPointDesignations.Clear();
                this.ConnectionPointDesignations.AddRange(GetCPDarray(value));
            }
        }

        /// <summary>
        /// Builds the display name from whichever parts the type uses. Example with separator ":":
        /// a TerminalPin with pin "2", CPD "00" and level "1" gives "2:00 lvl 1"; a
        /// ConnectableObjectPin with plug "X1" and CPD "00" gives "X1:00".
        /// </summary>
        public static string ComposePinName(PinType pinType, string plugDesignation, string pinDesignation, string level, string connDesignation = null, string fullPinNameSeparator = null)
        {
            var sb = new StringBuilder();
            var sep = fullPinNameSeparator ?? Settings.Settings.Common.FullPinNameSeparator;

            if (pinType == PinType.ConnectableObjectPin && !string.IsNullOrWhiteSpace(plugDesignation))
            {
                sb.Append(plugDesignation);
                sb.Append(sep);
            }

            if (pinType == PinType.TerminalPin || pinType == PinType.ConnectorPin)
            {
                if (pinDesignation.IsNotNullOrEmpty())
                {
                    sb.Append(pinDesignation);
                }

                // The separator goes in only when a CPD follows, even if the pin designation was
                // empty, which gives a leading separator such as ":00".
                if (!connDesignation.IsNullOrEmpty())
                {
                    sb.Append(sep);
                }
            }

            if (!connDesignation.IsNullOrEmpty())
            {
                sb.Append(connDesignation);
            }

            // The level suffix is localized, so the exact text depends on the LRS resource
            // "pinNameLevel".
            if (pinType == PinType.TerminalPin && !level.IsNullOrWhiteSpace())
            {
                sb.Append(" ");
                sb.Append(LRS.Instance["pinNameLevel", "lvl {0}"].FormatMe(level));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins the non-blank parts with the separator, so blanks leave no doubled separators:
        /// ("X1", "", "00") gives "X1:00". An all-blank input gives an empty string.
        /// </summary>
        public static string ComposePlatformLikePinName(string plugDt, string pinDesignation,
            string connectionPointDesignation, string fullPinNameSeparator = null)
        {
            var sep = fullPinNameSeparator ?? Settings.Settings.Common.FullPinNameSeparator;

            return new[] { plugDt, pinDesignation, connectionPointDesignation }
                .WhereNot(string.IsNullOrWhiteSpace)
                .AggregateSafe((aggregate, next) => aggregate + sep + next) ?? string.Empty;
        }

        public static IEnumerable<string> GetCPDarray(string value, string delimiter = null)
        {
            if (value is null)
            {
                return Enumerable.Empty<string>();
            }

            return value.Split(new string[] { delimiter ?? Settings.Settings.Common.ConnPointDesignationsSeparator },
            StringSplitOptions.None);
        }

        /// <summary>
        /// Null entries are dropped, but empty strings are kept, so round-tripping through
        /// GetCPDarray keeps the same number of entries.
        /// </summary>
        public static string GetConnectionPointDesignationstring(
            IEnumerable<string> connectionPointDesignations, string delimiter = null)
        {
            return connectionPointDesignations
                .EmptyIfNull()
                .WhereNot(cpd => cpd is null)
                .Aggregate(delimiter ?? Settings.Settings.Common.ConnPointDesignationsSeparator);
        }
        #region Construction

        public PinInfo()
        {
            StripLength = new ValueHolder(0);
            StripLength.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

            WireAddOnLen = new ValueHolder(0);
            WireAddOnLen.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

            this.CavitySize = new ValueHolder(0);
            CavitySize.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

            this.ConnectionPointDesignations = new StringList();

            this.HpdLink = 0;

            this.FunctionDefinitionCategory = -1;
            this.FunctionDefinitionGroup = -1;
            this.FunctionDefinitionId = -1;
            this.FunctionDefinitionRowOrder = -1;

            this.Enabled = true;
        }

        /// <summary>
        /// Default pinInfo constructor containing required pinInfo parameters
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="isTerminated"></param>
        /// <param name="isTerminalOnPin"></param>
        /// <param name="isSealed"></param>
        /// <param name="addonLen"> wire add-on length</param>
        /// <param name="plating"></param>
        /// <param name="col"></param>
        /// <param name="stripLen"> [mm]</param>
        /// <param name="cavsize"> [mm]</param>
        /// <param name="pinType"></param>
        public PinInfo(string id, string name, bool isTerminated, bool isTerminalOnPin, bool isSealed, float addonLen, string plating, FlexColor col, float stripLen, float cavsize, PinType pinType)
        {
            this.Name = name;
            this.Terminated = isTerminated;
            this.TerminalOnPin = isTerminalOnPin;
            this.Sealed = isSealed;
            WireAddOnLen = new ValueHolder(addonLen);
            WireAddOnLen.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            this.Plating = plating;
            this.Color = col;
            this.WireTerminals = new GUIDVerList();
            this.Seals = new GUIDVerList();
            this.ID = id;
            this.Plug = new GUIDVerClass();
            StripLength = new ValueHolder(stripLen);
            StripLength.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            CavitySize = new ValueHolder(cavsize);
            CavitySize.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            ConnectionPointDesignations = new StringList();
            this.HpdLink = 0;

            this.FunctionDefinitionCategory = -1;
            this.FunctionDefinitionGroup = -1;
            this.FunctionDefinitionId = -1;
            this.FunctionDefinitionRowOrder = -1;

            // PinType is assigned after Name so that the setter can clear a name the type does not
            // support; ID is set before it but is never touched by the clearing.
            this.PinType = pinType;
            this.Enabled = true;
        }
        #endregion

        /// <summary>
        /// This is a deep enough copy that lists and value holders are fresh instances, so edits to
        /// the clone do not reach this pin. When preserveID is false the clone gets a new GUID.
        /// </summary>
        public PinInfo Clone(bool preserveID)
        {
            PinInfo clone = new PinInfo();
            if (preserveID)
            {
                clone.ID = this.ID;
            }
            else
            {
                clone.ID = GuidUtils.GenerateGUID();
            }
            clone.Name = this.Name;
            clone.Color = this.Color;
            clone.Terminated = this.Terminated;
            clone.TerminalOnPin = this.TerminalOnPin;
            clone.Sealed = this.Sealed;
            clone.Customized = this.Customized;
            clone.IsInput = this.IsInput;
            clone.Plating = this.Plating;
            clone.WireAddOnLen = this.WireAddOnLen.Clone();
            clone.StripLength = this.StripLength.Clone();
            clone.CavitySize = this.CavitySize.Clone();
            clone.WireTerminals = (this.WireTerminals is null) ? new GUIDVerList() : new GUIDVerList(this.WireTerminals);
            clone.Seals = (this.Seals is null) ? new GUIDVerList() : new GUIDVerList(this.Seals);
            clone.Plug = (this.Plug is null) ? new GUIDVerClass() : new GUIDVerClass(this.Plug.GUID, this.Plug.Version);
            // These go through the properties, so null backing fields come out on the clone as
            // empty strings.
            clone.Level = this.Level;
            clone.PlugDesignation = this.PlugDesignation;
            clone.ContactCoilIndex = this.ContactCoilIndex;
            clone.ConnectionPointDesignations = new StringList(this.ConnectionPointDesignations);
            clone.HpdLink = this.HpdLink;

            clone.FunctionDefinitionCategory = this.FunctionDefinitionCategory;
            clone.FunctionDefinitionGroup = this.FunctionDefinitionGroup;
            clone.FunctionDefinitionId = this.FunctionDefinitionId;
            clone.FunctionDefinitionRowOrder = this.FunctionDefinitionRowOrder;
            clone.FunctionDefinitionPinOrder = this.FunctionDefinitionPinOrder;

            clone.Enabled = this.Enabled;

            // PinType is copied last on purpose: its setter clears unsupported fields, and copying
            // it earlier would not change the result, but copying fields after it could
            // reintroduce values the type forbids.
            clone.PinType = this.PinType;

            return clone;
        }

        /// <summary>
        /// A pin's own type wins; the argument is only used when this pin's type is None.
        /// </summary>
        public string GetFullPinName(PinType pinType, bool withCPD = true)
        {
            if (this.PinType != PinType.Undefined)
            {
                pinType = this.PinType;
            }

            return ComposePinName(
                pinType: pinType,
                plugDesignation: this.PlugDesignation,
                pinDesignation: this.Name,
                level: this.Level,
                connDesignation: withCPD ? this.ConnectionPointDesignationString : null);
        }

        /// <summary>
        /// Returns one PinID per CPD, or a single PinID with an empty CPD when there are none or
        /// withCPD is false.
        /// </summary>
        public IEnumerable<PinID> GetPinIDs(bool withCPD = true)
        {
            if (withCPD && !this.ConnectionPointDesignations.IsNullOrEmpty())
            {
                return this.ConnectionPointDesignations
                    .Select(cpd =>
                    new PinID(
                        terminalPinDesignation: this.Name,
                        plugDt: this.PlugDesignation,
                        contactCoilIndex: this.ContactCoilIndex,
                        level: this.Level,
                        connectionPointDesignations: cpd));
            }

            return new PinID(
                    terminalPinDesignation: this.Name,
                    plugDt: this.PlugDesignation,
                    contactCoilIndex: this.ContactCoilIndex,
                    level: this.Level,
                    connectionPointDesignations: "")
                .Enumerate();
        }

        public bool HasAssignedFunctionDefinition()
        {
            return this.FunctionDefinitionCategory != -1
                && this.FunctionDefinitionGroup != -1
                && this.FunctionDefinitionId != -1
                && this.FunctionDefinitionRowOrder != -1;
        }

        public void ResetFunctionDefinition()
        {
            this.FunctionDefinitionCategory = -1;
            this.FunctionDefinitionGroup = -1;
            this.FunctionDefinitionId = -1;
            this.FunctionDefinitionRowOrder = -1;
            this.FunctionDefinitionPinOrder = -1;
        }


        /// <summary>
        /// Fuses properties (name, plug designation, level...) of  one type of pin into another type
        /// E.g.:   terminal pin with name=2, plug designation=X1, CPD1=00 will be transferred to connector pin
        ///         pin with name=X1:2, CPD1=00 and CPD2=01
        /// </summary>
        /// <param name="pinType"></param>
        public void FuseProperties(PinType pinType)
        {
            string tmpPinName = "";
            // Falls back to ":" here, unlike ComposePinName, which uses the setting as it is.
            string sep = Settings.Settings.Common.FullPinNameSeparator ?? ":";

            // Each unsupported prefix is folded into Name in this order, so a plug X1 with coil
            // index K and name 2 becomes "K:X1:2".
            if (this.PlugDesignation != "" && !IsPropertySupportedWithPinType(pinType, PinProperty.PlugDesignation))
            {
                this.Name = this.Name.IsNotNullOrEmpty() ? string.Join(sep, this.PlugDesignation, this.Name) : this.PlugDesignation;
                this.PlugDesignation = "";
            }

            if (this.ContactCoilIndex != "" && !IsPropertySupportedWithPinType(pinType, PinProperty.ContactCoilIndex))
            {
                this.Name = this.Name.IsNotNullOrEmpty() ? string.Join(sep, this.ContactCoilIndex, this.Name) : this.ContactCoilIndex;
                this.ContactCoilIndex = "";
            }

            if (this.Name != "" && !IsPropertySupportedWithPinType(pinType, PinProperty.PinDesignation))
            {
                tmpPinName = this.Name;
                this.Name = "";
            }

            // When the target type keeps the name, CPDs are left as they are. Otherwise the name
            // is prefixed to each CPD: name "X1:2" with CPDs "00", "01" becomes "X1:2:00",
            // "X1:2:01".
            if (this.ConnectionPointDesignationString.IsNotNullOrEmpty())
            {
                if (tmpPinName == "")
                {
                    return;
                }

                for (int i = 0; i < this.ConnectionPointDesignations.Count; i++)
                {
                    this.ConnectionPointDesignations[i] = string.Join(sep, tmpPinName, this.ConnectionPointDesignations[i]);
                }
            }
            else
            {
                // With no CPDs, the folded name becomes the only CPD. An empty folded name goes
                // through the setter as one empty entry.
                this.ConnectionPointDesignationString = tmpPinName;
            }
        }

        /// <summary>
        /// Determines whether a property is used with the currently set pinType
        /// </summary>
        public bool IsPropertySupportedWithPinType(PinProperty property)
        {
            return PinInfo.IsPropertySupportedWithPinType(this.PinType, property);
        }

        /// <summary>
        /// Determines whether a property is supported with the supplied pinType
        /// </summary>
        public static bool IsPropertySupportedWithPinType(PinType pinType, PinProperty property)
        {
            switch (property)
            {
                case PinProperty.ConnectionPointDesignations:
                    return true;

                case PinProperty.PinDesignation:
                    return (pinType == PinType.ConnectorPin) || (pinType == PinType.TerminalPin);

                case PinProperty.PlugDesignation:
                    return pinType == PinType.ConnectableObjectPin;

                case PinProperty.Level:
                    return pinType == PinType.TerminalPin;

                case PinProperty.ContactCoilIndex:
                    return pinType == PinType.ContactCoilPin;

                // Properties not listed here are treated as supported by every pin type.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Sets empty strings to properties which are not used with the currently set pinType 
        /// </summary>
        private void ClearUnsupportedProperties()
        {
            // A None type means the type is not yet known, so nothing is cleared; this keeps every
            // field intact on pins built by the parameterless constructor or loaded without a
            // type.
            if (this._pinType == PinType.Undefined)
            {
                return;
            }

            if (!this.IsPropertySupportedWithPinType(PinProperty.Level))
            {
                this.Level = "";
            }
            if (!this.IsPropertySupportedWithPinType(PinProperty.PinDesignation))
            {
                this.Name = "";
            }
            if (!this.IsPropertySupportedWithPinType(PinProperty.PlugDesignation))
            {
                this.PlugDesignation = "";
            }
            if (!this.IsPropertySupportedWithPinType(PinProperty.ContactCoilIndex))
            {
                this.ContactCoilIndex = "";
            }
        }
    }
}
