/*
 * Holds, for each unit class, the selected unit as an integer key, plus a significant-figures
 * count, and exposes them to settings editing, the API layer and persistence through attributes on
 * each field. Callers turn a UNIT_CLASS into its stored key with GetDefaultUnit. They then resolve
 * that key either against a UnitClass they pass in, which falls back to that class's default, or
 * against the shared UnitClassHolder registry, which gives null on a miss. The constructor gives
 * every key a starting value and registers a handler that moves an old serialized Weight field
 * onto Mass. Clone copies every key into a fresh instance.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.Core.Settings
{
    [SerializedClass("UnitSettings")]
    [System.Reflection.Obfuscation]
    [ApiClass(ApiName = "UnitSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Settings)]
    public class UnitSettings : IWithRemovedFields
    {
        /// <summary>
        /// Every ApiProperty below uses this as its documentation source; each field's
        /// DocumentationPath picks its own node under the UnitSettings member in that file.
        /// </summary>
        private const string DocFile = "../Documentation/docsSettings.xml";

        /// <summary>
        /// Each unit field has three attributes: Settings ties it to a category, a shared editor
        /// type and a UNIT_CLASS; ApiProperty publishes it read-only; Serialized gives the name it
        /// is stored under. The int is looked up as a key in UnitClass.Units.
        /// </summary>
        [Settings(Name = "pgnLength", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "LengthUnit", ApiName = "Length", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Length/*", IsReadOnly = true)]
        [Serialized("Length")]
        public int Length;

        [Settings(Name = "pgnArea", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.AREA)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "AreaUnit", ApiName = "Area", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Area/*", IsReadOnly = true)]
        [Serialized("Area")]
        public int Area;

        [Settings(Name = "pgnLengthDensity", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "LengthDensityUnit", ApiName = "LengthDensity", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/LengthDensity/*", IsReadOnly = true)]
        [Serialized("LengthDensity")]
        public int LengthDensity;

        [Settings(Name = "pgnVoltage", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.VOLTAGE)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "VoltageUnit", ApiName = "Voltage", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Voltage/*", IsReadOnly = true)]
        [Serialized("Voltage")]
        public int Voltage;

        [Settings(Name = "pgnCurrent", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.CURRENT)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "CurrentUnit", ApiName = "Current", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Current/*", IsReadOnly = true)]
        [Serialized("Current")]
        public int Current;

        /// <summary>
        /// This field is stored under the name Resistance2, while the Resistivity field below owns
        /// the stored name Resistance, so changing either Serialized value changes which field
        /// existing saved data loads into.
        /// </summary>
        [Settings(Name = "pgnResistance", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.RESISTANCE)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "ResistanceUnit", ApiName = "Resistance", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Resistance/*", IsReadOnly = true)]
        [Serialized("Resistance2")]
        public int Resistance;

        [Settings(Name = "pgnResistivity", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.RESISTIVITY)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "ResistivityUnit", ApiName = "Resistivity", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Resistivity/*", IsReadOnly = true)]
        [Serialized("Resistance")]
        public int Resistivity;

        [Settings(Name = "pgnTemperature", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.TEMPERATURE)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "TemperatureUnit", ApiName = "Temperature", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Temperature/*", IsReadOnly = true)]
        [Serialized("Temperature")]
        public int Temperature;

        [Settings(Name = "pgnCurrency", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.MONEY)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "CurrencyUnit", ApiName = "Currency", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Currency/*", IsReadOnly = true)]
        [Serialized("Currency")]
        public int Currency;

        [Settings(Name = "pgnAngle", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.ANGLE)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "AngleUnit", ApiName = "Angle", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Angle/*", IsReadOnly = true)]
        [Serialized("Angle")]
        public int Angle;

        [Settings(Name = "pgnMass", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.MASS)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "MassUnit", ApiName = "Mass", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Mass/*", IsReadOnly = true)]
        [Serialized("Mass")]
        public int Mass;

        [Settings(Name = "pgnTime", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.TIME)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "TimeUnit", ApiName = "Time", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Time/*", IsReadOnly = true)]
        [Serialized("Time")]
        public int Time;

        [Settings(Name = "pgnCapacity", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.CAPACITY)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "CapacityUnit", ApiName = "Capacity", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Capacity/*", IsReadOnly = true)]
        [Serialized("Capacity")]
        public int Capacity;

        [Settings(Name = "pgnPower", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.POWER)]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "PowerUnit", ApiName = "Power", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/Power/*", IsReadOnly = true)]
        [Serialized("Power")]
        public int Power;

        /// <summary>
        /// Not tied to any unit class: it uses a numeric editor, stays writable through the API as
        /// SignificantFigures, is stored as ValidDigits, and GetDefaultUnit never returns it.
        /// </summary>
        [Settings(Name = "pgnDigits", Category = "pgcUnits", Editor = "QUADATO.Harness.AppCore.Settings.NudSettings")]
        [ApiProperty(ApiCategory = "pgcUnit", PropertyType = "IntegerProperty", ApiName = "SignificantFigures", DocumentationFile = DocFile, DocumentationPath = "docs/members[@name=\"UnitSettings\"]/SignificantFigures/*")]
        [Serialized("ValidDigits")]
        public int ValidDigits;

        /// <summary>
        /// Backs the RemovedFieldHandler property; every instance, including each clone, gets its
        /// own handler from the constructor.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler;

        public UnitSettings()
        {
            // Starting keys for a fresh instance. GetSystemUnit returns non-null only if the key
            // exists in the matching registered UnitClass.Units; otherwise the UnitClass overload
            // of GetDefaultUnit returns that class's DefaultUnit.
            LengthDensity = 1;

            Length = 2;
            Area = 2;
            Voltage = 1;
            Current = 1;
            Resistance = 1;
            Resistivity = 2;
            Temperature = 1;

            Currency = 1;
            Capacity = 4;

            Angle = 1;
            Mass = 1;
            Time = 1;

            // Four significant figures by default.
            ValidDigits = 4;
            Power = 1;

            _removedFieldHandler = new RemovedFieldHandler();
            // Saved data that still contains an int field named Weight has that value written into
            // Mass.
            this.AddRemovedField("Weight", typeof(int), value => Mass = (int)value, null);
        }

        /// <summary>
        /// Maps a unit class to its field through a switch. For example, with the constructor
        /// defaults CAPACITY gives 4 and LENGTH gives 2. A new unit field needs its own case here,
        /// or it falls through to the fallback below.
        /// </summary>
        public int GetDefaultUnit(UNIT_CLASS uc)
        {
            switch (uc)
            {
                case UNIT_CLASS.ANGLE: return Angle;
                case UNIT_CLASS.LENGTH: return Length;
                case UNIT_CLASS.AREA: return Area;
                case UNIT_CLASS.MASS_PER_LENGTH: return LengthDensity;
                case UNIT_CLASS.VOLTAGE: return Voltage;
                case UNIT_CLASS.RESISTIVITY: return Resistivity;
                case UNIT_CLASS.RESISTANCE: return Resistance;
                case UNIT_CLASS.CAPACITY: return Capacity;
                case UNIT_CLASS.TEMPERATURE: return Temperature;
                case UNIT_CLASS.MONEY: return Currency;
                case UNIT_CLASS.CURRENT: return Current;
                case UNIT_CLASS.MASS: return Mass;
                case UNIT_CLASS.TIME: return Time;
                case UNIT_CLASS.POWER: return Power;
            }
            // Any UNIT_CLASS value without a case gets key 1 instead of an error, and callers then
            // resolve 1 like any stored key.
            return 1;
        }

        /// <summary>
        /// Resolves through the supplied UnitClass rather than the registry. Example: Capacity is
        /// 4; if uc.Units has key 4 that Unit is returned, otherwise uc.DefaultUnit is returned.
        /// </summary>
        public Unit GetDefaultUnit(UnitClass uc)
        {
            var ut = GetDefaultUnit(uc.Type);
            return uc.Units.ContainsKey(ut) ? uc.Units[ut] : uc.DefaultUnit;
        }

        /// <summary>
        /// Resolves through the shared UnitClassHolder.Instance registry. It returns null when the
        /// class is not registered or its Units lack the stored key, so callers must handle null,
        /// unlike with the UnitClass overload of GetDefaultUnit.
        /// </summary>
        public Unit GetSystemUnit(UNIT_CLASS uclass)
        {
            int iunit = GetDefaultUnit(uclass);
            if (UnitClassHolder.Instance.Classes.TryGetValue(uclass, out var uc) && uc.Units.TryGetValue(iunit, out var u))
                return u;
            return null;
        }

        /// <summary>
        /// Builds the copy through the parameterless constructor, so it first gets the default keys
        /// and its own removed-field handler, and then the initializer overwrites all fifteen int
        /// fields. A field left out of this list would keep its constructor default in clones.
        /// </summary>
        public UnitSettings Clone()
        {
            return new UnitSettings
            {
                ValidDigits = ValidDigits,
                Angle = Angle,
                Area = Area,
                Currency = Currency,
                Length = Length,
                LengthDensity = LengthDensity,
                Resistance = Resistance,
                Resistivity = Resistivity,
                Voltage = Voltage,
                Current = Current,
                Capacity = Capacity,
                Power = Power,
                Temperature = Temperature,
                Mass = Mass,
                Time = Time,
            };
        }

        /// <summary>
        /// Exposes the constructor's handler, with its Weight mapping, as an IVersionDeserializer.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
    }
}
