/*
 * Defines a property value that pairs a shared definition (PropDef, found through PropDefArray)
 * with a ValueHolder holding the number, text, unit id and interval data. It also defines a
 * version generator that packs major, minor and revision into one integer. Property constructors
 * pick the definition, create or adopt the holder and, through InitValHolder, let an extension
 * generator reset it and choose the default unit. Set, Parse and SetUpStrVal then keep the
 * holder's text in step with its number. Display methods format the number through the current
 * unit's ratio and name, while the conversion operators and ReturnValueByType hand out the raw
 * value as typed data. VersionPropGenerator splits its mask once, at type load, into decimal
 * factors that every packing and unpacking helper relies on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props.Exceptions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Props
{    
    /// <summary>
    /// A property instance: a definition from PropDefArray, a ValueHolder, a transient Tag
    /// dictionary and a serialized TagDictionary. Equality and the hash are built from the
    /// definition and the value.
    /// </summary>
    [SerializedClass("prop")]
    [UvpClass("Property", "pgnProperty", "pgdProperty", "PropGrid", default(UVPEnvironment))] 
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    [Serializable]
    public sealed class Property : IEquatable<Property>, ICustomSerializable, IDebuggerDisplayable
    {
        /// <summary>
        /// Unit, ToString, SetUpStrVal and the conversion operators dereference this without a null
        /// check, so an instance from the parameterless constructor needs it assigned before those
        /// are used.
        /// </summary>
        [Serialized("def")]
        private PropDef _propdef;
        /// <summary>
        /// NumVal is stored unscaled: display code multiplies it by the Ratio of the unit whose id
        /// is held in UNIT.
        /// </summary>
        [Serialized("val")]
        private ValueHolder _value;
        /// <summary>
        /// Written only when ShouldSerialize("_persistentTags") agrees, which it does only for a
        /// non-empty dictionary.
        /// </summary>
        [Serialized("tag", ShouldAskForSer = true)]
        private TagDictionary _persistentTags = new TagDictionary();

        public const char MultiStringSeparator = '$';
        /// <summary>
        /// Tag key read by ValueString; when its bool value is true, the unit name is left off the
        /// text.
        /// </summary>
        public const string InvalidProperty = "InvalidProperty";
        public const string SpecialPurchaseUnits = "SpecialPUnits";

        

        #region constructors

        /// <summary>
        /// Creates empty tag dictionaries but leaves definition and value null; every other
        /// constructor chains here first.
        /// </summary>
        public Property()
		{
            Tag = new Dictionary<string, object>();
            _persistentTags = new TagDictionary();
		}
        
        /// <summary>
        /// Runs the full initialization of the chained constructor, then overwrites its text and
        /// number with the given ones.
        /// </summary>
        public Property(FLEX_PROPERTY fp, string strval, double numval) : this(fp, true)
        {
            _value.StrVal = strval;
            _value.NumVal = numval;
        }

        /// <summary>
        /// InitValHolder must run after the holder exists because it resets that holder; Initialize
        /// runs only when initVH is true.
        /// </summary>
        public Property(FLEX_PROPERTY fp, bool initVH) : this()
        {
            _propdef = PropDefArray.Instance[fp];
            _value = new ValueHolder();
            InitValHolder();
            if(initVH)
            {
                _value.Initialize();
            }
        }

        /// <summary>
        /// Adopts the caller's holder, so it stays shared with the caller, and calls Initialize on
        /// it. InitValHolder is not run, so the unit is not reset to the class default.
        /// </summary>
        public Property(FLEX_PROPERTY fp, ValueHolder vh) : this()
        {
            _propdef = PropDefArray.Instance[fp];			    
            _value = vh;
            _value.Initialize();
        }

        /// <summary>
        /// Adopts both arguments without any initialization, which lets Clone and CreateCustom keep
        /// the holder's unit and data untouched.
        /// </summary>
        public Property(PropDef pd, ValueHolder vh) : this()
        {
            _propdef = pd;
            _value = vh;
        }      

		public Property(PropDef pd) : this(pd, false)
		{			
		}

        public Property(PropDef pd, bool initVH) : this()
		{
			_propdef = pd;
            _value = new ValueHolder();
            InitValHolder();
            if (initVH)
            {
                _value.Initialize();
            }
		}

        public Property(PropDef pd, Unit u) : this()
		{
			_propdef = pd;
            _value = new ValueHolder();
            InitValHolder();
            _value.UNIT = u.ID;
		}
        
        /// <summary>
        /// The chained constructor builds a custom definition named "---" and its own holder. This
        /// body then replaces that holder with the given one before calling Initialize on it.
        /// </summary>
        public Property(UNIT_CLASS uc, ValueHolder vh) : this(uc, "---", PROP_TYPE.CUSTOM, false)
        { 
            _value = vh;
            _value.Initialize();
        }

		public Property(UNIT_CLASS uc, string name, PROP_TYPE type) : this(uc, name, type, false)
		{
		}
		
		public Property(UNIT_CLASS uc, string name, PROP_TYPE type, bool initVH) : this()
		{			
            // Looks the definition up by type, name and unit class in the PropDefArray singleton.
            _propdef = PropDefArray.Instance[type, name, uc];			
            _value = new ValueHolder();
            InitValHolder();
            if (initVH)
            {
                _value.Initialize();
            }
		}
		       
        #endregion         

        #region properties

        private void InitValHolder()
        {
            // An extension type is any definition type with an EXTENSION bit set; its registered
            // generator resets the fresh holder.
            if ((_propdef.Type & PROP_TYPE.EXTENSION) != PROP_TYPE.EMPTY)
            {
                IPropGenerator pg = Singleton<PropGeneratorManager>.Instance.GetGenerator((PropID)_propdef);
                // An extension type with no registered generator returns here, before the default
                // unit is chosen, so its UNIT keeps whatever the new holder starts with.
                if (pg == null)
                    return;
                pg.Reset(_value);
            }
            // The unit always becomes the class default; a constructor given a unit sets it after
            // this call.
            _value.UNIT = Settings.Settings.GetUnits().GetDefaultUnit(_propdef.Unit_Class);                
        }

        /// <summary>
        /// Vlastnosti property, patrici do tridy ValueHolder typu 
        /// int je pak Unit ktera je polem instanci Unit, jedna
        /// unita dane property odpovida Enum UNIT,index unity
        /// pak pristupuje do pole unit
        /// </summary>
        public ValueHolder ValueHolder
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Vlastnosti pro property objekt, kde v te tride jsou staticke
        /// udaje o vlatnostech property kazde property
        /// </summary>
        public PropDef PropDef
        {
            get { return _propdef; }
            set { _propdef = value; }
        }

        public string Unit
        {
            // Name of the current unit, looked up in the unit class by the holder's UNIT id.
            get { return _propdef.UnitClass.Units[_value.UNIT].Name; }
        }

        [UvpProperty("Value", "pgnValue", "pgdValue", "PropGrid")]
        public string ValuesStringProperty
        {
            // Shown in the property grid; the same text as ValueString(), including the unit name.
            get { return this.ValueString(); }
        }

        [UvpProperty("Name", "pgnName", "pgdName", "PropGrid")]
        public string PropertyName
        {
            get
            {
                if (_propdef == null)
                {
                    return string.Empty;
                }
                return _propdef.GetLocalizedName();
            }
        }

        /// <summary>
        /// This and the following type flags report false, rather than throwing, when no definition
        /// is assigned.
        /// </summary>
        public bool IsEmptyType
        {
            get
            {
                return (_propdef != null) && PropDef.IsEmptyType;
            }
        }

        public bool IsUnitType
        {
            get
            {
                return (_propdef != null) && PropDef.IsUnitType;
            }
        }

        public bool IsUserDefined
        {
            get
            {
                return (_propdef != null) && _propdef.IsUserDefined;
            }
        }

        public bool IsEnumType
        {
            get
            {
                return (_propdef != null) && _propdef.IsEnumType;
                
            }
        }

        /// <summary>
        /// Transient per-instance data such as the InvalidProperty flag; unlike PersistentTags it
        /// carries no Serialized attribute.
        /// </summary>
        public Dictionary<string, object> Tag { get; set; }

        public TagDictionary PersistentTags
        {
            get { return _persistentTags; }
            set { _persistentTags = value; }
        }
     
        #endregion

        #region helpers

        /// <summary>
        /// Carries its own SerializedClass key; the copying constructor is the one Clone uses for
        /// persistent tags.
        /// </summary>
        [SerializedClass("tdi")]
        public class TagDictionary : Dictionary<string, object>
        {
            public TagDictionary() { }
            public TagDictionary(IDictionary<string, object> dictionary) : base(dictionary) { }
        } 

        #endregion

        #region INTERNAL
 
        public static explicit operator DateTime(Property p)
        {
            // Every conversion operator throws InvalidOperationException on a null property rather
            // than returning a default.
            if (p == null)
            {
                throw new InvalidOperationException();
            }

            // DateTime conversion requires the DATETIME unit class; the holder does the actual
            // conversion.
            if (p.PropDef.Unit_Class != UNIT_CLASS.DATETIME)
            {
                throw new InvalidDateException(p.ToString());
            }

            return ValueHolder.ToDateTime(p.ValueHolder);
        }

        public static implicit operator FlexColor(Property p)
        {
            if (p == null)
            {
                throw new InvalidOperationException();
            }

            if (p.PropDef.Unit_Class != UNIT_CLASS.COLOR)
            {
                throw new InvalidBooleanException(p.ToString());
            }

            // NumVal is truncated to int as the color value, so 255.7 becomes 255; a non-COLOR
            // unit class throws first.
            return new FlexColor((int)p.ValueHolder.NumVal);
        }

        public static implicit operator bool(Property p)
        {
            if (p == null)
            {
                throw new InvalidOperationException();
            }

            if (p.PropDef.Unit_Class != UNIT_CLASS.BOOL)
            {
                throw new InvalidBooleanException(p.ToString());
            }

            // True only when NumVal is exactly 1.0; 0, 2 or 0.999 all give false. A non-BOOL unit
            // class throws first.
            if (p.ValueHolder.NumVal != 1d)
            {
                return false;
            }

            return true;
        }

        public static explicit operator string(Property p)
        {
            if (null == p)
            {
                throw new InvalidOperationException();
            }
            // Same text as ValueString(), unit name included.
            return p.ValueString();
        }

        public static explicit operator double(Property p)
        {
            if (p == null)
            {
                throw new InvalidOperationException();
            }
            // Returns the stored NumVal without applying the unit Ratio and without checking the
            // unit class.
            return p.ValueHolder.NumVal;
        }

        public static explicit operator float(Property p)
        {
            if (p == null)
            {
                throw new InvalidOperationException();
            }
            // NumVal is narrowed to float, so precision beyond about seven significant digits is
            // lost.
            return (float)p.ValueHolder.NumVal;
        }
        #endregion

        #region PUBLIC
        public static bool operator == (Property a, Property b)
        {
            // Two nulls are equal and a null left side is unequal to anything else; otherwise
            // Equals decides, and it also rejects a null right side.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
                return true;

            if (ReferenceEquals(a, null))
                return false;

            return a.Equals(b);
        }

        public static bool operator != (Property a, Property b)
        {
            return !(a == b);
        }

		public override bool Equals(object obj)
		{
            Property op = obj as Property;
            Property m = this;
			
            if (op == null)
            {
                return false;
            }

			// Definition and holder are compared with their types' == operators, which means
			// reference identity unless PropDef and ValueHolder overload them.
			return( 
			   (m._propdef == op._propdef) &&
			   (m._value   == op._value)
			   );
		}

        public bool Equals(Property other)
        {
            // This uses the overloaded operator, which is true here only for a null argument, so
            // the check does not recurse back into this method.
            if (other == null)
                return false;
            return Equals((object)other);
        }

		public override int GetHashCode()
		{            
			// Built from ToString, which includes the value and unit, so the hash changes whenever
			// either changes; an instance must not be mutated while it is a key in a hash-based
			// collection.
			return this.ToString().GetHashCode() ^ this.PropDef.Type.GetHashCode();
		}

		public override string ToString()
		{
			// Dereferences definition, holder and unit class, so a partially built instance throws
			// here.
			return PropDef.ToString() + " = " + ValueHolder.ToString() + " " + PropDef.UnitClass.Units[_value.UNIT];
		}

		public bool Parse(string s)
		{
			string outMsg;
			// Parsing is done by the UnitClassHolder singleton, which writes its result into this
			// instance; this overload discards the message.
			return Singleton<UnitClassHolder>.Instance.ParseProperty(s, this, out outMsg);
		}

        public bool Parse(string s,out string outmsg)
		{
            return Singleton<UnitClassHolder>.Instance.ParseProperty(s,this,out outmsg);
		}

        /// <summary>
        /// Vrati string hodnotu vlastnosti.
        /// </summary>
        public string ValueString() 
        {
            return ValueString(true);
        }

        /// <summary>
        /// Vrati string hodnotu vlastnosti, včetně jednotek.
        /// </summary>
        public string GetDisplayValue()
        {
            return GetDisplayValue(true);
        }

        public string GetDisplayValueWithoutUnits()
        {
            return GetDisplayValue(false);
        }

        #region Static methods

        /// <summary>
        /// převede vlastnost do textové podoby,
        /// jednotka je defaultní, nebo ta co je dědična.
        /// </summary>
        /// <returns>textovou podoba vlastnosti</returns>
        public static string GetStrValue(double num, double num_l, double unit_ratio)
        {
            // Both bounds are scaled by unit_ratio. With num 5, num_l 2 and ratio 1000, the text
            // is the rounded 2000 and 5000 joined as "lower ~ upper".
            string result = (num * unit_ratio).RoundedValue();
            // A lower bound of exactly zero counts as absent, so only the upper value is returned.
            if (num_l != 0)
            {
                result = (num_l * unit_ratio).RoundedValue() + " ~ " + result;
            }
            return result;
        }

        /// <summary>
        /// Create private property
        /// </summary>
        /// <param name="unitClass"></param>
        /// <param name="vh"></param>
        /// <returns></returns>
        public static Property CreateCustom(UNIT_CLASS unitClass, ValueHolder vh)
        {
            // Builds a new definition with an empty name and CUSTOM type, and adopts vh without
            // initialization.
            return new Property(new PropDef(unitClass,"", PROP_TYPE.CUSTOM), vh);
        } 

        #endregion

        public void SetUpStrVal()
        {
            // Text-based unit classes return at once because their StrVal is the value itself.
            if((_propdef.Unit_Class == UNIT_CLASS.STRING) || (_propdef.Unit_Class == UNIT_CLASS.CUSTOM) ||
               (_propdef.Unit_Class == UNIT_CLASS.NONE))
            {
                return;
            }

            // Each unit class rebuilds StrVal from NumVal in its own way. An area in AWG matches none
            // of the branches, so its existing StrVal (the gauge) is kept.
            if (_propdef.IsEnumType)
            {
                // The number is truncated to an int and resolved against the definition's enum
                // type.
                _value.SetUpEnum((int)_value.NumVal, _propdef.GetEnumType(), "Library");
            }
            else if (_propdef.Unit_Class == UNIT_CLASS.DATETIME)
            {
                // NumVal is read as a Windows file time (100-nanosecond ticks since 1601) and
                // formatted with the current culture.
                _value.StrVal = DateTime.FromFileTime((long)_value.NumVal).ToString();
            }
            else if (_propdef.Unit_Class == UNIT_CLASS.COUNT)
            {
                // Counts are never scaled, so the ratio is fixed at 1.
                _value.StrVal = GetStrValue(_value.NumVal, _value.NumVal_Lower, 1d);
            }
            else if ((_propdef.Unit_Class != UNIT_CLASS.AREA) || (_value.UNIT != (int)MASS_UNIT.AWG))
            {
                _value.StrVal = GetStrValue(_value.NumVal, _value.NumVal_Lower, PropDef.UnitClass.Units[_value.UNIT].Ratio);
            }
        }

        public double GetEpsilon()
        {
            if (_propdef == null)
            {
                // 1e-5f is a float literal, so this fallback is the double nearest that float
                // rather than exactly 0.00001; it applies when the definition or unit class is
                // missing.
                return 1e-5f;
            }

            var unitClass = _propdef.UnitClass;
            if (unitClass == null)
            {
                return 1e-5f;
            }

            return unitClass.GetEpsilon();
        }

        public Property WithSetUpStrVal()
        {
            SetUpStrVal();
            return this;
        }

        public Property Set(double val)
        {
            // Clears the text first, then regenerates it from the number so the two stay
            // consistent.
            _value.SetUp(val, "");
            SetUpStrVal();

            return this;
        }

        public Property Set(string val)
        {
            // Stores the text with NumVal 0 and no rebuild, so the number no longer reflects any
            // earlier value.
            _value.SetUp(0.0f, val);

            return this;
        }

        public Property Set(double nval, string sval)
        {
            // Both are stored exactly as given; nothing checks that the text matches the number.
            _value.SetUp(nval, sval);

            return this;
        }

        public Property Set(bool value)
        {
            _value.SetUp(value);

            return this;
        }

        public Property Set<T>(T enumValue)
        {
            // Enum values go to SetUpEnum. Other types are converted to double, so int 3 becomes
            // 3.0, and pass through Set(double) so StrVal is rebuilt. A type with no double
            // conversion makes Convert.ChangeType throw.
            if (enumValue.GetType().IsEnum)
            {
                _value.SetUpEnum(enumValue, "Library");
            }
            else
            {
                var doubleValue = Convert.ChangeType(enumValue, TypeCode.Double);
                if (doubleValue == null)
                {
                    return this;
                }

                return Set((double)doubleValue);
            }

            return this;
        }

        internal void ClearValue()
        {
            _value.ClearData();
        }

        #region ICustomSerializable Implementation

        public void BeforeSerialize()
        {            
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {            
        }

        public void AfterDeserialize()
        {
        }

        public bool ShouldSerialize(string fieldName)
        {
            // Only the persistent tags can be skipped, and only when null or empty; every other
            // field name is always written.
            if (fieldName == "_persistentTags")
            {
                if (_persistentTags != null && _persistentTags.Count > 0)
                {
                    return true;
                }
                return false;
            }

            return true;
        }

        #endregion //ICustomSerializable Implementation

        public object ReturnValueByType()
        {
            // FlexColor, DateTime and bool go through the conversion operators, so they throw when
            // the unit class disagrees with the data type; anything else falls back to the display
            // text with units.
            if (this.PropDef.DataType == typeof(FlexColor)) { return (FlexColor)this; }
            if (this.PropDef.DataType == typeof(DateTime)) { return (DateTime)this; }
            if (this.PropDef.DataType == typeof(bool)) { return (bool)this; }
            if (this.PropDef.DataType == typeof(string)) { return (string)this; }

            return this.GetDisplayValue();
        }

        public Property Clone()
        {
            // Definition and holder are copied through their Clone methods, and both tag
            // dictionaries into new instances whose values stay shared. The adopting constructor
            // keeps the cloned unit instead of resetting it.
            return new Property(_propdef.Clone(), _value.Clone()) { PersistentTags = new TagDictionary(_persistentTags), Tag = new Dictionary<string, object>(Tag) };
        }

        #endregion

        #region PRIVATE

        

        /// <summary>
        /// Vrati string hodnotu vlastnosti, včetně jednotek.
        /// </summary>
        private string GetDisplayValue(bool displayUnits)
        {
            // With no definition or no value, the result is empty text rather than an exception.
            if (_propdef == null ||
                _value == null)
            {
                return string.Empty;
            }

            var ret = string.Empty;

            // Date-time values return their stored text directly, without units even when
            // displayUnits is true.
            if (_propdef.Unit_Class == UNIT_CLASS.DATETIME)
            {
                return _value.StrVal;
            }
            else if (_propdef.Unit_Class == UNIT_CLASS.STRING || _propdef.Unit_Class == UNIT_CLASS.CUSTOM ||
                _propdef.Unit_Class == UNIT_CLASS.NONE ||
                _propdef == FLEX_PROPERTY.VERSION ||
                _propdef.Unit_Class == UNIT_CLASS.ENUM)
            {
                // Text, custom, enum and the version property are shown from StrVal through
                // ValueString.
                return ValueString(displayUnits);
            }
            else
            {
                Unit us;
                // A UNIT id missing from the unit class leaves us null, and the result is empty
                // text.
                PropDef.UnitClass.Units.TryGetValue(_value.UNIT, out us);
                if (us == null)
                {
                    return string.Empty;
                }

                // For example, NumVal 0.0025 with a unit Ratio of 1000 gives the rounded form of
                // 2.5.
                ret = (_value.NumVal * us.Ratio).RoundedValue();

                //Ocisteni vazby AWG na unitu
                if (_propdef.Unit_Class == UNIT_CLASS.AREA && _value.UNIT == (int)MASS_UNIT.AWG)
                {
                    if (_value.StrVal == string.Empty)
                    {
                        // Empty gauge text is computed from the stored cross-section and written
                        // back into the holder, so this display call changes the value the first
                        // time.
                        _value.SetUp(_value.NumVal, Utils.Utils.AWGToString((int)Utils.Utils.CSAToAWG(_value.NumVal)));
                    }
                    return ValueString(displayUnits);
                }

                if (_value.IntervalSupp == INTERVAL_SUPPORT.ONLY_LOWER || _value.IntervalSupp == INTERVAL_SUPPORT.BOTH)
                {
                    // For interval values, any stored text takes precedence over the computed
                    // number.
                    if (!_value.StrVal.IsNullOrWhiteSpace())
                    {
                        return ValueString(displayUnits);
                    }
                    // BOTH always shows the lower bound, even when it is zero, while ONLY_LOWER
                    // shows it only when non-zero. With lower 1, upper 3 and ratio 1 the result is
                    // "1 ~ 3" before units.
                    if (_value.IntervalSupp == INTERVAL_SUPPORT.BOTH || _value.NumVal_Lower != 0)
                    {
                        ret = (_value.NumVal_Lower * PropDef.UnitClass.Units[_value.UNIT].Ratio).RoundedValue() + " ~ " + ret;
                    }
                }

                // Units are appended here only for unit types, unlike ValueString, which appends
                // any non-blank unit name.
                if (displayUnits && IsUnitType)
                {
                    ret = ret + " " + PropDef.UnitClass.Units[_value.UNIT].Name;
                }

            }

            return ret;
        }

        /// <summary>
        /// Vrati hodnotu vlastnosti i s jednotkami, pokud je to vlastnost typu empty, vrati se jen StrVal
        /// </summary>
        string ValueString(bool displayUnits)
        {
            // Blank text gives empty output even when NumVal holds a number.
            if( _value.StrVal.IsNullOrWhiteSpace() ) { return string.Empty; }

            string result = _value.ToString();

            // A missing key yields null, which counts as a valid property, so units are still
            // shown.
            var invalidProp = Tag.GetValue<bool>(InvalidProperty);
            if (displayUnits)
            {
                if (invalidProp == null || !invalidProp.Value)
                {
                    string displayedUnit = _propdef.UnitClass.Units[_value.UNIT].Name;
                    // A unit with a blank name adds nothing, so no trailing space appears.
                    if (displayedUnit.Trim() != "")
                        result = result + " " + displayedUnit;
                }
            }

            return result;
        }

        #endregion

        public string DebuggerDisplay
        {
            get
            {
                // Output shape is "localized (name, flex property, data type) = value [unit]";
                // text values are quoted, an empty value shows as <empty> and an empty unit as
                // "-".
                string unit = PropDef.UnitClass.Units[_value.UNIT].ToString();
                if (unit.IsNullOrEmpty())
                {
                    unit = "-";
                }

                string value = ValueHolder.StrVal;
                if (value.IsNullOrEmpty())
                {
                    value = "<empty>";
                }
                else if (PropDef.UnitClass.DataType == VAR_TYPE.PV_TEXT)
                {
                    value = string.Format("\"{0}\"", value);
                }

                return string.Format("{0} ({1}, {2}, {3}) = {4} [{5}]",
                    PropDef.GetLocalizedName(),
                    PropDef.Name,
                    PropDef.GetFlexProperty(),
                    PropDef.UnitClass.DataType,
                    value,
                    unit);
            }
        }
    }

    /// <summary>
    /// Verze je pouzita napr. pro verze BOM dilu. Verze dilu je integer
    /// ktery je generovan.
    /// </summary>
    public class VersionPropGenerator : IPropGenerator, IPluginDescriptor
    {

        #region private static

        /// <summary>
        /// Three dot-separated groups read left to right as major, minor and revision; each N is
        /// one decimal digit.
        /// </summary>
        private static readonly string MaskFormat = "NN.NN.NNNN";

        /// <summary>
        /// Digit widths per group, lowest group first: [4, 2, 2] for the mask above.
        /// </summary>
        static List<byte> _maskBytes;
        /// <summary>
        /// Powers of ten at the top of each group, accumulated from the lowest: [10^4, 10^6, 10^8].
        /// Group i is (value % factors[i]) / factors[i - 1], and the revision is value %
        /// factors[0].
        /// </summary>
        static List<int> _maskFactors;      

        #endregion

        #region constructor

        static VersionPropGenerator()
        {
            // Runs once before first use; a mask failing TestMask makes the type initializer
            // throw, leaving every member of this type unusable.
            ResolveMask();
        }
         
        #endregion

        #region static methods
        #region PUBLIC

        /// <summary>
        /// Vrati jen user number value pro verzi
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static double GetUserNumValStatic(double version)
        {
            double br;
            double val = 0;
            // Drops the revision: walks from the top group down to group 1 and adds each group
            // back at its own weight, so 1050007 (1.5, revision 7) becomes 1050000.
            for(int i = _maskFactors.Count - 1; i >= 1; i--)
            {
                if(i > 0)
                {
                    br = (int)((version % _maskFactors[i]) / (_maskFactors[i - 1]));
                }
                else
                {
                    br = (int)((version % _maskFactors[i]));
                }

                val = val + (br * _maskFactors[i - 1]);
            }
            return val;
        }

        public static bool IsVersionsEqual(int val1, int val2)
        {
            // Equal when major and minor match; the revision is ignored.
            return GetUserNumValStatic(val1) == GetUserNumValStatic(val2);
        }

        public static bool IsVersionsGreaterOrEqual(int val1, int val2)
        {
            return GetUserNumValStatic(val1) >= GetUserNumValStatic(val2);
        }

        public static bool VersionsGreaterOrEqual(int val1, int val2)
        {
            // Compares the raw packed numbers, so the revision counts here, unlike in
            // IsVersionsGreaterOrEqual.
            return val1 >= val2;
        }

        public static bool IsRevisonHigher(int val1, int val2)
        {
            PartVersion v1 = ToVersion(val1);
            PartVersion v2 = ToVersion(val2);
            // Only versions with the same major and minor are compared by revision; a different
            // major or minor gives false in all three revision tests.
            if (v1.Major == v2.Major &&
                v1.Minor == v2.Minor &&
                v1.Revision > v2.Revision)
            {
                return true;
            }
            return false;
        }

        public static bool IsRevisonHigherOrEqual(int val1, int val2)
        {
            PartVersion v1 = ToVersion(val1);
            PartVersion v2 = ToVersion(val2);
            if (v1.Major == v2.Major &&
                v1.Minor == v2.Minor &&
                v1.Revision >= v2.Revision)
            {
                return true;
            }
            return false;
            
        }

        public static bool IsRevisionLower(int val1, int val2)
        {
            PartVersion v1 = ToVersion(val1);
            PartVersion v2 = ToVersion(val2);
            if (v1.Major == v2.Major &&
                v1.Minor == v2.Minor &&
                v1.Revision < v2.Revision)
            {
                return true;
            }
            return false;
        }

        public static PartVersion ToVersion(double version)
        {
            int retMajor=0;
            int retMinor=0;
            int retRevision=0;
            
            List<int> ints = new List<int>();

            int br = 0;
            // Walks the groups top to bottom, so ints holds [major, minor, revision]. For 1050007:
            // (1050007 % 10^8) / 10^6 = 1, (1050007 % 10^6) / 10^4 = 5, and 1050007 % 10^4 = 7.
            for (int i = _maskFactors.Count - 1; i >= 0; i--)
            {
                if (i > 0)
                {
                    br = (int)((version % _maskFactors[i]) / (_maskFactors[i - 1]));
                }
                else
                {
                    br = (int)((version % _maskFactors[i]));
                }

                ints.Add(br);
            }

            if (ints.Count == _maskFactors.Count)
            {
                retMajor = ints[0];
                retMinor = ints[1];
                retRevision = ints[2];
            }
            return new PartVersion(retMajor, retMinor, retRevision);
        }       

        public static int GetDefaultVersionValue()
        {

            ValueHolder vh = new ValueHolder();
            VersionPropGenerator.ResetStatic(vh);

            // Returns the packed value written by ResetStatic: 1000000, which is version 1.0 with
            // revision 0.
            return (int)vh.NumVal;
        }

        #region Regexp test maska

        private static bool TestMask(string mask)
        {
            // Accepts only N and '.' characters; an empty string matches too.
            return System.Text.RegularExpressions.Regex.IsMatch(mask, "^([N.]*)$");
        }
        #endregion

        /// <summary>
        /// Rozdělí formát masky (string) pro každý podblok verze (zadaný v UI)
        /// </summary>
        /// <returns></returns>
        private static List<byte> ResolveMask()
        {
            if (!TestMask(MaskFormat))
            {
                throw new ArgumentException(string.Format("Regexp cannot match '^([N.]*)$'"), MaskFormat);
            }

            // "NN.NN.NNNN" is split into groups, whose widths are recorded from the last group
            // back ([4, 2, 2]), accumulated ([4, 6, 8]) and turned into powers of ten ([10000,
            // 1000000, 100000000]).
            _maskBytes = new List<byte>();
            _maskFactors = new List<int>();

            var patterns = MaskFormat.Split('.');

            for (int i = patterns.Length - 1; i >= 0; i--)
            {
                _maskBytes.Add((byte)patterns[i].Length);
            }

            //Faktory
            _maskFactors.Add(_maskBytes[0]);
            for (int j = 1; j < _maskBytes.Count; j++)
            {
                _maskFactors.Add(_maskBytes[j] + _maskFactors[j - 1]);
            }

            for (int i = 0; i < _maskFactors.Count; i++)
            {
                _maskFactors[i] = (int)Math.Pow(10, _maskFactors[i]);
            }

            return _maskBytes;
        }

        #endregion
        #endregion

        #region PRIVATE


        /// <summary>
        /// vygeneruje dalsi cislo verze.
        /// inp je vygenerovane 1 poprve, pak dalsi se vygeneruje na zaklade
        /// existujiciho cisla verze z property edit box, 
        /// pos je klic, ktery ukazuje kde je rozdeleni"-" 
        /// </summary>
        /// <param name="inp">vygenerovane cislo verze</param>
        /// <param name="pos">klic, ktery vyznaci</param>
        /// <returns></returns>
        private int GenerateValue(int inp, int pos)
        {
            // Position 0 bumps the revision by one, so 1050007 becomes 1050008.
            if (pos == 0)
            {
                return inp = inp + 1;
            } 

            // Other positions rebuild major and minor, drop the revision and add one to the group
            // whose index equals pos: pos 1 turns 1050007 into 1060000, and pos 2 turns it into
            // 2000000. A pos that matches no group returns the value with its revision dropped.
            try
            {
                double br;
                double val = 0;
                for (int i = _maskFactors.Count - 1; i >= 1; i--)
                {
                    if (i > 0)
                    {
                        br = (inp % _maskFactors[i]) / (_maskFactors[i - 1]);
                    }
                    else
                    {
                        br = (inp % _maskFactors[i]);
                    }

                    val = val + (br * _maskFactors[i - 1]);

                    if (i == pos)
                    {
                        val = val + (_maskFactors[i - 1]);
                        return (int)val;
                    }
                }
                return (int)val;
            }
            catch (Exception)
            {
                // Any exception falls back to a plain increment of inp.
                return inp+1;
            }
        }

        public double GetUserNumVal(double vh)
        {
            return GetUserNumValStatic(vh);
        }

        #region IPropGenerator Members
        
        public void Parse(ValueHolder vh, string s)
        {
            // Reset first, so that text which cannot be parsed leaves the default version 1.0.
            Reset(vh);
            try
            {
                string[] ver = s.Split('.');

                // The first group is major and the second is minor: "2.3" gives 2 × 10^6 + 3 ×
                // 10^4 = 2030000; a third group, such as a revision, is ignored.
                int value = _maskFactors[_maskFactors.Count - 2] * int.Parse(ver[0]);
                if (ver.Length > 1)
                {
                    value = value + _maskFactors[_maskFactors.Count - 3] * int.Parse(ver[1]);
                }

                vh.SetUp(value, VersionPropGenerator.CreateDisplayValue(value));
            }
            catch (Exception)
            {
            }
        }      

        public bool Generate(ValueHolder vh, params object[] parameters)
        {
            if (parameters != null && parameters.Length > 0)
            {
                // The first parameter must be a boxed int naming the group to bump, as in
                // GenerateValue; without parameters vh is left unchanged, and the result is true
                // either way.
                int pos = (int)parameters[0];
                int value = GenerateValue((int)vh.NumVal, pos);

                vh.SetUp(value, CreateDisplayValue(value));
            }
            return true;
        }

        public bool Validate(ValueHolder vh)
        {
            return true;
        }

        public void Reset(ValueHolder vh)
        {
            ResetStatic(vh);
        }

        public void SetUpStrValFromNumVal(ValueHolder vh)
        {
            // Rewrites StrVal for the current number, giving "1.5" for 1050007.
            vh.SetUp(vh.NumVal  , VersionPropGenerator.CreateDisplayValue((int) vh.NumVal));
        }

        public double GetNextUserNumVal(double vh)
        {
            // Drops the revision, then bumps the minor group: 1050007 gives 1060000.
            return GenerateValue((int)GetUserNumVal(vh), 1);
        }

        #endregion        
        #endregion

        public bool ValuesEqual(int val1, int val2)
        {
            // Like IsVersionsEqual, revision differences are ignored.
            return GetUserNumVal(val1) == GetUserNumVal(val2);
        }

        #region Excelove utility

        /// <summary>
        /// Toto je jen reimplementace reset metody,
        /// je tu jen kvuli VB makrum, kde static metoda nestaci
        /// lze pouz time aby se udrzela konzistence s formaty
        /// prenesenymi z excelu
        /// </summary>
        /// <param name="vh"></param>
        private static void ResetStatic(ValueHolder vh)
        {
            vh.Clear();
            int val = 0;
            // An empty mask leaves the holder cleared.
            if (_maskBytes.Count == 0) { return; }            
            switch(_maskBytes.Count)
            {
                case 0:
                    break;
                case 1:
                    {
                        val = 1;
                        break;
                    }
                default:
                    {
                        // With several groups the start value is one unit of the second-lowest
                        // factor, factors[1] = 10^6, which is version 1.0 with revision 0, shown
                        // as "1.0"; a single-group mask starts at 1.
                        val = _maskFactors[_maskFactors.Count - 2];
                        break;
                    }
            }
            vh.SetUp(val, CreateDisplayValue(val));
        }

        /// <summary>
        /// Do provadi prevod cestlou a nebo knihovnou vola se pouze z DataExchange a z Excel Class
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string CreateDisplayValue(int value)
        {            
            //01.05.0001 je skelet tudiz se zde musi vratit
            StringBuilder sb = new StringBuilder();                       
           
            int val = 0;
            // Emits the groups from the top down to group 1, joined with dots, without zero
            // padding and without the revision: 1050007 gives "1.5".
            for(int i = _maskFactors.Count - 1; i >= 1; i--)
            {                    
                if(i > 0)
                {
                    val = (value % _maskFactors[i]) / (_maskFactors[i - 1]);
                }
                else
                {
                    val = (value % _maskFactors[i]);
                }

                sb.Append(val);

                if (i > 1)
                {
                    sb.Append(".");   
                }
            }            

            return sb.ToString();
        } 

        #endregion

        #region IPluginDescriptor Members

        public string PluginName
        {
            get { return "VersionPropGenerator"; }
        }

        public string PluginDescription
        {
            get { return "Manages version"; }
        }

        public int PluginVersion
        {
            get { return 1; }
        }

        #endregion //IPluginDescriptor Members
    }
}
