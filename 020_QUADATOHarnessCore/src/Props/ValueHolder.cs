/*
 * Stores one user value as a number, an optional lower bound, a display string, a unit id and a
 * format, and converts it to and from booleans, dates, colors, enum names and unit-scaled text.
 * The typed views Boolean, DateTime and Color are all encoded in the same double: 1/0, a Windows
 * file time, or an ARGB integer, with StrVal holding matching text. There are two binary layouts,
 * BinarySerialize/BinaryDeserialize and BinSer/BinDeser, and each can be read only by its partner.
 * PropDef describes a property by name, PROP_TYPE and unit class. It resolves its UnitClass object
 * lazily and asks PropDefArray.Instance for localized names and the FLEX_PROPERTY mapping.
 */
#region

using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Attributes;
using QUADATO.Harness.MathLib.Styling;

#endregion

namespace QUADATO.Harness.Core.Props
{
    ///<summary>
    ///Class, in which uservalue is stored. NickName uholder
    ///  </summary>
    [Serializable]
    [SerializedClass("valholder")]
    [UvpClass("ValueHolder", "ValueHolderName", "ValueHolderDescr", "Project")]
    [BinSer(2000)]
    public class ValueHolder : IOwnSerialize
    {
        /// <summary>
        /// Process-wide switch read by every SetUpDate call; when true, dates are stored as
        /// midnight of their short-date form and StrVal gets the short date text.
        /// </summary>
        public static bool ParseDateShortForm = false;
        /// <summary>
        /// Lower bound of an interval value; zeroed when IntervalSupp is set to NO_INTERVAL and by
        /// Clear and ClearData.
        /// </summary>
        protected double NumvalLower;
        protected double _numval;
        protected string _strval = "";
        /// <summary>
        /// Unit id, 1 after the parameterless constructor and after Clear; its meaning comes from
        /// the unit class passed to the conversion methods.
        /// </summary>
        protected int _Unit;
        protected VAL_FORMAT _valformat;
        protected INTERVAL_SUPPORT _interval;
        private static readonly CultureInfo en_US = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo de_DE = CultureInfo.GetCultureInfo("de-DE");
        /// <summary>
        /// Set by most constructors and by the NumVal, NumVal_Lower and StrVal setters, but not by
        /// SetUp, UNIT, ValFormat, the Color setter, Clear or either deserializer; NonSerialized
        /// keeps it out of runtime serialization, so an instance restored that way starts false.
        /// </summary>
        [NonSerialized]
        protected bool _initialized;

        /////////////////////////////////////////Constructors/////////////////////////////////////////////////////////////
        public ValueHolder()
        {
            _Unit = 1;
            _strval = string.Empty;
        }


        /// <summary>
        ///  Holds sting and value
        /// </summary>
        public ValueHolder(Unit u)
        {
            _Unit = u.ID;
            _strval = string.Empty;
        }

        public ValueHolder(bool b)
            : this()
        {
            // SetUp(bool) writes 1 or 0 and the matching text; the flag is then set explicitly
            // because SetUp does not set it.
            SetUp(b);
            _initialized = true;
        }

        public ValueHolder(string str)
            : this()
        {
            _strval = str;
            _initialized = true;
        }

        /// <summary>
        /// Does not mark the holder initialized, unlike the (double, string) constructor;
        /// ValueHolder(double) and Invalid go through here.
        /// </summary>
        public ValueHolder(double val, UNIT unit)
        {
            _strval = "";
            _numval = val;
            _Unit = (int)unit;
        }

        public ValueHolder(double val, int unit)
        {
            _strval = "";
            _numval = val;
            _Unit = unit;
        }

        /// <summary>
        /// Chains through (double, string), which marks the holder initialized and leaves unit 1,
        /// then overrides that unit.
        /// </summary>
        public ValueHolder(double val, string strval, UNIT unit)
            : this(val, strval)
        {
            _Unit = (int)unit;
        }

        public ValueHolder(double val)
            : this(val, QUADATO.Harness.Common.UNIT.NONE)
        {
        }

        public ValueHolder(double val, string strval)
            : this()
        {
            _strval = strval;
            _numval = val;
            _initialized = true;
        }

        public ValueHolder(DateTime d)
            : this()
        {
            SetUpDate(d, this);
            _initialized = true;
        }

        /// <summary>
        /// Converts through the Color constructor, so the stored number is the ARGB int.
        /// </summary>
        public ValueHolder(FlexColor c) : this((Color)c)
        {

        }

        public ValueHolder(Color c) : this()
        {
            _numval = c.ToArgb();
            // Example: opaque red has ARGB 0xFFFF0000, stored as -65536 with StrVal "-65536"; this
            // constructor formats with the current culture, while the Color setter uses invariant
            // culture.
            _strval = ((int)NumVal).ToString();
            _initialized = true;
        }
        

        /// <summary>
        /// Restores every stored field in one call except interval support, which keeps its
        /// default.
        /// </summary>
        public ValueHolder(double nv, double nvl, string strval, int unit, int valformat)
        {
            _numval = nv;
            NumvalLower = nvl;
            _strval = strval;
            _Unit = unit;
            _valformat = (VAL_FORMAT)valformat;
            _initialized = true;
        }

        ///////////////////////////Data ENDS///////////////////////////////////////////////        
        ///////////////////////////PROPERTIES///////////////////////////////////////////
        public double NumVal_Lower
        {
            get { return NumvalLower; }
            set
            {
                NumvalLower = value;
                _initialized = true;
            }
        }
        public double NumVal
        {
            get { return _numval; }
            set
            {
                _numval = value;
                _initialized = true;
            }
        } //value name =NumVal
        public string StrVal
        {
            get { return _strval; }
            set
            {
                _strval = value;
                _initialized = true;
            }
        } // Value value name =StrVal
        public int UNIT
        {
            get { return _Unit; }
            set { _Unit = value; }
        } // Unit value name =UNIT
        public VAL_FORMAT ValFormat
        {
            get { return _valformat; }
            set { _valformat = value; }
        }
        public INTERVAL_SUPPORT IntervalSupp
        {
            get { return _interval; }
            set
            {
                _interval = value;
                // Switching off interval support discards any lower bound, so IsLessThanZero and
                // equality no longer see it.
                if (value == INTERVAL_SUPPORT.NO_INTERVAL)
                {
                    NumvalLower = 0;
                }
            }
        }
        public bool Boolean
        {
            // Exact comparison with 1: 1.0 reads true, while 0.9999999 or any other number reads
            // false; ToBool instead tolerates an error under 1e-12.
            get { return NumVal.Equals(1); }
            set { SetUp(value); }
        }
        public DateTime DateTime
        {
            // Returns DateTime.MinValue when the number is not a valid file time, so this getter
            // does not throw.
            get { return ToDateTime(this); }
            set { SetUpDate(value, this); }
        }
        public FlexColor FlexColor
        {
            get
            {
                return ToColor(NumVal);
            }
            set
            {
                // Converts the FlexColor to Color and reuses the Color setter, so both properties
                // share one encoding.
                Color = value;
            }
        }
        public Color Color
        {
            // Returns ToColor's FlexColor, relying on its conversion to Color.
            get { return ToColor(NumVal); }
            set
            {
                // Writes the fields directly, so the initialized flag is left unchanged.
                _numval = value.ToArgb();
                _strval = ((int)NumVal).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Checks whether there was an attempt to set valueholder
        /// </summary>
        public bool Initialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// Writes the fields directly, bypassing the property setters, so Initialized is not
        /// changed; returns this for chaining.
        /// </summary>
        public ValueHolder SetUp(double numval, string strval)
        {
            _numval = numval;
            _strval = strval;
            return this;
        }

        /// <summary>Sets the number with an empty text, as the <c>ValueHolder(double)</c> constructor does.</summary>
        public ValueHolder SetUp(double numval)
        {
            return SetUp(numval, string.Empty);
        }

        public ValueHolder SetUp(bool value)
        {
            // true becomes 1 with UnitClassHolder.TRUE_STRING and false becomes 0 with
            // FALSE_STRING; Boolean and ToBool read the 1 back.
            return SetUp(value ? 1 : 0, value ? UnitClassHolder.TRUE_STRING : UnitClassHolder.FALSE_STRING);
        }
        
        public ValueHolder SetUpEnum<T>(T enumValue, string lrsNamespace)
        {
            // Convert.ToInt32 reads the enum's underlying value and throws OverflowException for
            // values outside the int range, such as a ulong-based member above int.MaxValue.
            var numval = Convert.ToInt32(enumValue);
            return SetUpEnum(numval, typeof(T), lrsNamespace);
        }

        /// <summary>
        /// Sets enum. Unit value is value of enum, strval is enum's value in desired LRS
        /// </summary>
        public ValueHolder SetUpEnum(int enumValue, Type enumType, string lrsNamespace)
        {
            // Without a Flags attribute on the enum type, the single value's localized name from
            // LRS becomes StrVal.
            var customAttribsOfEnum = enumType.GetCustomAttributes(typeof(FlagsAttribute), false);
            if (!customAttribsOfEnum.Any())
                return SetUp(enumValue, LRS.Instance.GetEnum(lrsNamespace, enumType, enumValue));

            //We've got flags here!
            var enumEntries = Core.Utils.Utils.GetFlags(enumValue, enumType)
                .Select(ev => LRS.Instance.GetEnum(lrsNamespace, enumType, ev));
            // Flag names are sorted before combining, so the text does not depend on the order
            // GetFlags yields them; for flags 1|4, the same string results whichever comes first.
            return SetUp(enumValue, enumEntries.OrderBy(s => s).Aggregate(", "));
        }

#region SuppMethods
        /// <summary>
        /// Is real value less than zero?
        /// </summary>
        public bool IsLessThanZero()
        {
            // Checks both ends, so an interval from -2 to 5 (NumvalLower -2, NumVal 5) counts as
            // below zero.
            return _numval < 0 || NumvalLower < 0;
        }

        /// <summary>
        /// Returns true when StringHolder is an empty string.
        /// </summary>
        public bool IsStrValEmpty()
        {
            return String.IsNullOrEmpty(_strval);
        }
        /// <summary>
        /// Returns if StringHolder is an empty string or NumVal is not defined.
        /// </summary>
        public bool IsValueEmpty()
        {
            // Zero or negative numbers count as empty, so NumVal 0 with StrVal "0" is empty; NaN
            // with text is not, because NaN <= 0 is false.
            return (string.IsNullOrEmpty(_strval) || (_numval <= 0));
        }
        ///<summary>
        ///   Returns the string value.
        /// </summary>
        public override string ToString()
        {
            return _strval;
        }

        /// <summary>
        /// Converts current numeric value of value holder to <see cref="bool"/> data type
        /// </summary>
        public bool ToBool()
        {
            // Tolerant comparison: NumVal 1.0000000000001 gives true here, though Boolean returns
            // false.
            return Math.Abs(_numval - 1) < 1E-12;
        }
#endregion SuppMethods END
#region serialization
        /// <summary>
        /// Writes the values of their variables.
        /// </summary>
        public void BinarySerialize(BinaryWriter br)
        {
            // Field order here must match BinaryDeserialize; interval support is not written, so
            // only BinSer preserves it.
            br.Write(_strval);
            br.Write(NumvalLower);
            br.Write(_numval);
            br.Write(_Unit);
            br.Write((int)_valformat);
        }

        /// <summary>
        /// Reads the values into their variables.
        /// </summary>
        public void BinaryDeserialize(BinaryReader br)
        {
            // Reads in the exact order BinarySerialize wrote; _interval and _initialized keep
            // their previous values.
            _strval = br.ReadString();
            NumvalLower = br.ReadDouble();
            _numval = br.ReadDouble();
            _Unit = br.ReadInt32();
            _valformat = (VAL_FORMAT)br.ReadInt32();
        }

        public ValueHolder Clone()
        {
            // The object initializer can set protected fields because it runs inside the class;
            // every field, including _interval and _initialized, is copied, and the string is
            // shared because strings are immutable.
            return new ValueHolder
            {
                _initialized = _initialized,
                _interval = _interval,
                _numval = _numval,
                NumvalLower = NumvalLower,
                _strval = _strval,
                _Unit = _Unit,
                _valformat = _valformat
            };
        }
#endregion serialization
#region Clearing
        
        /// <summary>
        /// Returns to the parameterless constructor's state except that ValFormat becomes INVALID;
        /// _interval and Initialized are left as they are.
        /// </summary>
        public void Clear()
        {
            _numval = 0;
            NumvalLower = 0;
            _valformat = VAL_FORMAT.INVALID;
            _strval = "";
            _Unit = 1;
        }
        /// <summary>
        /// Same as Clear but keeps the unit, so a later value is still read in that unit.
        /// </summary>
        public void ClearData()
        {
            _numval = 0;
            NumvalLower = 0;
            _valformat = VAL_FORMAT.INVALID;
            _strval = "";
        }
#endregion Clearing
        public void Initialize()
        {
            _initialized = true;
        }

        /// <summary>
        /// Converts the value according to the unit class (prop_class) it belongs to.
        /// The value is in the predefined unit.After conversion the value will be the value
        /// in unit that is defined in the environment. (m/m,mm/mm,inch/mm,inch/mm360,mm/10_mm,m/10_mm)
        /// </summary>
        public string ConvertToStrVal(UNIT_CLASS unitclass)
        {
            // Casting to float keeps about seven significant digits, so 16777217 is formatted as
            // 16777216; StrVal is overwritten and Initialized is set through the property.
            StrVal = ConvertProp.ValueToString((float)_numval, unitclass, _Unit);
            return StrVal;
        }
        /// <summary>
        /// Converts the value according to the unit class (prop_class) it belongs to.
        /// The value is in the predefined unit.
        /// </summary>
        public string ConvertToStrVal(UNIT_CLASS unitClass, int strLen, bool includeUnit = true)
        {
            StrVal = ConvertProp.ValueToString((float)_numval, unitClass, includeUnit, _Unit, strLen);
            return StrVal;
        }

        /// <summary>
        /// Same conversion inputs as ConvertToStrVal, but StrVal is left untouched and
        /// ConvertProp's non-rounding formatter is used.
        /// </summary>
        public string GetStrValFromNum(UNIT_CLASS unitClass, int strLen, bool includeUnit = true)
        {
            return ConvertProp.ValueToStringWithoutRounding((float)_numval, unitClass, includeUnit, _Unit, strLen);
        }

        /// <summary>
        /// Gets the value of the valueholder in specified unit class
        /// </summary>
        /// <param name="unitClass">Unit class in which value should be returned</param>
        /// <returns>Value in specified u.c.</returns>
        public double GetValueInUnit(UNIT_CLASS unitClass)
        {
            // Resolves the enum to its UnitClass and lets it convert the number, read as being in
            // unit _Unit.
            var uc = unitClass.ToUnitClass();
            return uc.ValueToUnit(_numval, _Unit, false);
        }

        public static bool IsEqualWithEps(ValueHolder vh1, ValueHolder vh2, UnitClass uc)
        {
            // The larger of the two unit ratios scales both numbers, so the test is |a − b| ×
            // ratio < 1e-5; for a = 1.0 and b = 1.000001, ratio 1 gives about 1e-6 (equal) and
            // ratio 100 gives 1e-4 (not equal).
            var u1 = uc.Units[vh1.UNIT];
            var u2 = uc.Units[vh2.UNIT];
            double ratio = u1.Ratio > u2.Ratio ? u1.Ratio : u2.Ratio;
            return Math.Abs(vh1._numval * ratio - vh2._numval * ratio) < 1E-5f;
        }

        public static void SetUpDate(DateTime d, ValueHolder vh)
        {
            // Rebuilding from components drops milliseconds and sub-second ticks and yields
            // DateTimeKind.Unspecified, which ToFileTime treats as local time.
            var newD = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
            if (ParseDateShortForm)
            {
                DateTime shortDate;
                // Round-tripping the short date text through the current culture's pattern gives
                // midnight of the same day.
                if (!DateTime.TryParseExact(newD.ToShortDateString(), CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out shortDate))
                {
                    // On failure the full date-time is kept as the number, while StrVal below
                    // still shows only the date.
                    RedPillMod.ShowMessage("jane.doe", "ShortDate parse failed. Using normal datetime.");
                }
                else
                {
                    newD = shortDate;
                }

                // The number is the file time (100-nanosecond ticks since 1601 UTC); the else
                // branch stores the full current-culture ToString as text.
                vh.SetUp(newD.ToFileTime(), newD.ToShortDateString());
            }
            else
            {
                vh.SetUp(newD.ToFileTime(), newD.ToString());
            }
        }

        public static DateTime ToDateTime(double numval)
        {
            // No range check here: FromFileTime throws ArgumentOutOfRangeException for negative or
            // too-large values.
            return DateTime.FromFileTime((long)numval);
        }

        public static DateTime ToDateTime(ValueHolder vh)
        {
            var numval = (long)vh.NumVal;
            // For example, NumVal -5 yields MinValue, and 0 yields 1 January 1601 UTC shown in
            // local time.
            return (numval < 0 || numval > DateTime.MaxValue.ToFileTime()) ? DateTime.MinValue : DateTime.FromFileTime(numval);
        }

        public static FlexColor ToColor(double numval)
        {
            // The double is truncated toward zero and used as the ARGB int.
            return new FlexColor((int)numval);
        }

        public static bool ParseDate(string date, ValueHolder vh)
        {
            DateTime dt;
            // Cultures are tried in the order current, en-US, de-DE, and the first success wins,
            // so "03/04/2020" is read by the current culture when it can; text none accepts leaves
            // vh unchanged and returns false.
            if (!DateTime.TryParse(date, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dt) &&
                !DateTime.TryParse(date, en_US, DateTimeStyles.AssumeLocal, out dt) &&
                !DateTime.TryParse(date, de_DE, DateTimeStyles.AssumeLocal, out dt))
            {
                return false;
            }
            SetUpDate(dt, vh);
            return true;
        }
        #region Operators

        public static bool operator ==(ValueHolder a, ValueHolder b)
        {
            // Both null are equal, and a null left side with a non-null right is not; otherwise
            // Equals decides, which returns false for a null right side.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
            {
                return true;
            }
            if (ReferenceEquals(a, null))
            {
                return false;
            }
            return a.Equals(b);
        }
        public static bool operator !=(ValueHolder a, ValueHolder b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var a = this;
            ValueHolder b;
            if ((b = obj as ValueHolder) == null)
            {
                return false;
            }
            // Exact double comparison, so two Invalid holders (NaN) are never equal, not even a
            // holder to itself; interval support and Initialized are ignored, as in GetHashCode.
            return a._numval == b._numval && a.NumvalLower == b.NumvalLower && a._strval == b._strval && a._valformat == b._valformat && a._Unit == b._Unit;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds the same five fields that Equals compares, so equal holders hash alike;
                // unchecked lets the multiply by 31 wrap instead of throwing.
                int hash = _numval.GetHashCode();
                hash = hash * 31 + NumvalLower.GetHashCode();
                hash = hash * 31 + (_strval == null ? 0 : _strval.GetHashCode());
                hash = hash * 31 + _valformat.GetHashCode();
                hash = hash * 31 + _Unit;
                return hash;
            }
        }

        #endregion Operators
#region Missing methods
        public bool IsValid
        {
            // Only NaN, as produced by Invalid, counts as invalid; infinities pass.
            get { return !double.IsNaN(_numval); }
        }

        /// <summary>
        /// Reads the BinSer layout (number, lower, text, unit, format, interval); bytes from
        /// BinarySerialize use a different order and do not fit here.
        /// </summary>
        public void BinDeser(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            {
                var br = new BinaryReader(ms);
                _numval = br.ReadDouble();
                NumvalLower = br.ReadDouble();
                _strval = br.ReadString();
                _Unit = br.ReadInt32();
                _valformat = (VAL_FORMAT)br.ReadInt32();
                _interval = (INTERVAL_SUPPORT)br.ReadInt32();
            }
        }

        public byte[] BinSer()
        {
            // BinaryWriter.Write(string) throws on null, so null text is stored as empty.
            if (_strval == null)
            {
                _strval = "";
            }
            // Capacity is only a hint: 28 bytes of fixed fields plus the string's length prefix
            // and characters; the stream grows if UTF-8 needs more.
            using (var ms = new MemoryStream(_strval.Length * 2 + 30))
            {
                var bw = new BinaryWriter(ms);
                bw.Write(_numval);
                bw.Write(NumvalLower);
                bw.Write(_strval);
                bw.Write(_Unit);
                bw.Write((int)_valformat);
                bw.Write((int)_interval);
                // ToArray copies the written bytes out, so the result stays valid after the stream
                // is disposed.
                return ms.ToArray();
            }
        }

        public static ValueHolder Invalid
        {
            get
            {
                // A new instance on each call, with NumVal NaN, empty text and unit NONE as an
                // int; it is not marked initialized.
                return new ValueHolder(Double.NaN);
            }
        }
#endregion
    }

    /// <summary>
    /// Describes a property as name, PROP_TYPE flags and UNIT_CLASS; the resolved UnitClass is
    /// cached in _ucc and dropped whenever the unit class changes.
    /// </summary>
    [Serializable]
    [SerializedClass("propdef")]
    public class PropDef : IOwnSerialize, IListItem
    {
        public PropDef()
        {
            _UC = UNIT_CLASS.STRING;
            _ucc = null;
        }

        public PropDef(UNIT_CLASS u, string name, PROP_TYPE p)
        {
            _UC = u;
            Type = p;
            Name = name;
        }
        /// <summary>An unnamed definition of that unit class, as Property(UNIT_CLASS, ValueHolder) makes one (018's API settings).</summary>
        public PropDef(UNIT_CLASS u)
            : this(u, "---", PROP_TYPE.CUSTOM)
        {
        }

        public PropDef(UnitClass u, PROP_TYPE p)
            : this(u.Type, u.Name, p)
        {
            // Seeds the cache with the given object, so UnitClass returns it instead of resolving
            // again.
            _ucc = u;
        }

        public PropDef(PropID pid)
            : this(pid.Class, pid.Name, pid.Type)
        {
        }

        #region Interface stuff

        private string _Name;
        private PROP_TYPE _Type;
        private UNIT_CLASS _UC;
        /// <summary>
        /// Cache for UnitClass; it is not serialized, so it is rebuilt from _UC on first access
        /// after restore.
        /// </summary>
        [NonSerialized]
        private UnitClass _ucc;

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public PROP_TYPE Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        public UNIT_CLASS Unit_Class
        {
            get
            {
                return _UC;
            }
            set
            {
                _UC = value;
                // Clearing the cache keeps UnitClass in step with the new enum value.
                _ucc = null;
            }
        }

        public UnitClass UnitClass
        {
            // First access resolves _UC through ToUnitClass and stores the result; later reads
            // reuse it.
            get { return _ucc ?? (_ucc = _UC.ToUnitClass()); }
        }

        public Type DataType
        {
            get
            {
                // BOOL, COLOR and DATETIME map to their CLR types; COUNT, STRING, NUMBER and NONE
                // map to string; ENUM and every unlisted class map to double.
                switch (Unit_Class)
                {
                    case UNIT_CLASS.BOOL:
                        return typeof(bool);
                    case UNIT_CLASS.COLOR:
                        return typeof(FlexColor);
                    case UNIT_CLASS.DATETIME:
                        return typeof(DateTime);
                    case UNIT_CLASS.COUNT:
                    case UNIT_CLASS.STRING:
                    case UNIT_CLASS.NUMBER:
                    case UNIT_CLASS.NONE:
                        return typeof(string);
                    case UNIT_CLASS.ENUM:
                    default:
                        return typeof(double);
                }
            }
        }

        public bool IsEmptyType
        {
            get
            {
                var uc = Unit_Class;
                // True for STRING, ENUM, COUNT and NONE; any other class, such as BOOL or
                // DATETIME, gives false.
                return uc == UNIT_CLASS.STRING || uc == UNIT_CLASS.ENUM ||
                       uc == UNIT_CLASS.STRING || uc == UNIT_CLASS.COUNT || uc == UNIT_CLASS.NONE;
            }
        }

        public bool IsUnitType
        {
            get
            {
                var uc = Unit_Class;
                // True only for classes outside STRING, COUNT, NONE, DATETIME, ENUM, COLOR and
                // BOOL.
                return uc != UNIT_CLASS.STRING &&
                       uc != UNIT_CLASS.STRING && uc != UNIT_CLASS.COUNT && uc != UNIT_CLASS.NONE
                       && uc != UNIT_CLASS.DATETIME && uc != UNIT_CLASS.ENUM && uc != UNIT_CLASS.COLOR
                       && uc != UNIT_CLASS.BOOL && uc != UNIT_CLASS.ENUM;
            }
        }

        public bool IsUserDefined
        {
            // Uses HasFlag, so any combination that includes USER counts.
            get { return Type.HasFlag(PROP_TYPE.USER); }
        }

        public bool IsEnumType
        {
            get { return _UC == UNIT_CLASS.ENUM; }
        }


        public string GetLocalizedName()
        {
            return PropDefArray.Instance.GetLocalizedName(this);
        }

        /// <summary>
        /// Returns property definition name
        /// </summary>
        /// <returns>Property definition name</returns>
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Creates deep copy of this propdef
        /// </summary>
        /// <returns>deep copy of this propdef</returns>
        public PropDef Clone()
        {
            // Copies name, type and unit class; the UnitClass cache is not carried over and is
            // resolved again on demand.
            return new PropDef(_UC, _Name, _Type);
        }


        #endregion

        /// <summary>
        /// Returns enum type for this property if this property is <see cref="UNIT_CLASS.ENUM"/>
        /// </summary>
        /// <returns>type of enum used on this property</returns>
        public Type GetEnumType()
        {
            // Non-enum definitions return null without consulting PropDefArray.
            return IsEnumType ? GetFlexProperty().GetEnumType() : null;
        }
        /// <summary>
        /// Gets FLEX_PROPERTY corresponding with this 
        /// </summary>
        public FLEX_PROPERTY GetFlexProperty()
        {
            return PropDefArray.Instance.GetFlexProperty(this);
        }

        #region Operators & Equality & Clonning

        public override bool Equals(object obj)
        {
            var objPD = obj as PropDef;
            if (objPD == null) return false;
            // Type and unit class must be equal, and the names are compared with the Match
            // extension.
            return objPD.Type == Type && objPD.Unit_Class == Unit_Class && objPD.Name.Match(Name);
        }

        public static bool operator ==(PropDef a, PropDef b)
        {
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
            {
                return true;
            }
            if (ReferenceEquals(a, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(PropDef a, PropDef b)
        {
            return !(a == b);
        }

        public static bool operator ==(PropDef a, FLEX_PROPERTY fp)
        {
            // The explicit conversion looks up the FLEX_PROPERTY in PropDefArray.Instance; then
            // the PropDef rules above apply, including null handling.
            return a == (PropDef)fp;
        }
        public static bool operator !=(PropDef a, FLEX_PROPERTY fp)
        {
            return !(a == fp);
        }

        public override int GetHashCode()
        {
            return (_Name.GetHashCode() ^ _Type.GetHashCode() ^ _UC.GetHashCode());
        }

        #endregion

        #region FromNormalProps

        public static implicit operator PropID(PropDef pd)
        {
            return new PropID(pd);
        }

        public static explicit operator PropDef(FLEX_PROPERTY fp)
        {
            return PropDefArray.Instance[fp];
        }

        public static explicit operator PropDef(PropID pid)
        {
            return new PropDef(pid);
        }

        #endregion

        #region Serialization

        public void BinDeser(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            {
                var br = new BinaryReader(ms);
                // Reads in BinSer's order: name, type, unit class.
                _Name = br.ReadString();
                _Type = (PROP_TYPE)br.ReadInt32();
                _UC = (UNIT_CLASS)br.ReadInt32();
            }
        }

        public byte[] BinSer()
        {
            // Capacity is only a hint: 8 bytes for the two ints plus the name's length prefix and
            // characters.
            using (var ms = new MemoryStream(Name.Length * 2 + 10))
            {
                var bw = new BinaryWriter(ms);

                bw.Write(_Name);
                bw.Write((int)_Type);
                bw.Write((int)_UC);
                return ms.ToArray();
            }
        }

        #endregion

        #region INAMEABLE MEMBERS

        /// <summary>
        /// The name doubles as the list item identifier.
        /// </summary>
        public string ID { get { return Name; } }
        public string Text
        {
            // User-defined properties show their own name; others show the localized name from
            // PropDefArray.
            get { return Type.HasFlag(PROP_TYPE.USER) ? Name : PropDefArray.Instance.GetLocalizedName(this); }
        }

        public string HintText
        {
            get
            {
                // Built-in properties expose their internal name as a hint only while
                // RedPillMod.IsActive; user properties, or any property while it is inactive, get
                // null.
                if (RedPillMod.IsActive && !Type.HasFlag(PROP_TYPE.USER))
                    return Name;
                return null;
            }
        }

        #endregion

    }
}
