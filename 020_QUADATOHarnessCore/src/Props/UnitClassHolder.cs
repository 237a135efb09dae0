/*
 * Loads every unit class and unit once from an XML resource embedded in the assembly into a
 * singleton, then turns user text such as a number followed by a unit name into ValueHolder
 * contents. Parsing goes from ParseProperty or ParseCustomProperty through ResolveUnitAndValue,
 * which asks a UnitMatchingDict for candidate units and tries SplitUnitAndValue on each; that
 * strips the unit name and GetNumVal branches on the unit's class to the bool, color, date, AWG,
 * interval or plain number parsers. Numeric results are converted to SI through the owning
 * UnitClass, and intervals such as 2-5 fill both NumVal and NumVal_Lower. Fraction helpers read
 * and write values like 3/8.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props.Exceptions;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Linq;
using System.Data;

namespace QUADATO.Harness.Core.Props
{
    /// <summary>
    /// The constructor is private and does all loading, so the first creation of the instance reads
    /// the embedded resource.
    /// </summary>
    public class UnitClassHolder : Singleton<UnitClassHolder>
    {

      
        #region Parser Consts for boolean

        /// <summary>
        /// ParseBool stores these in NumVal; TRUE_STRING and FALSE_STRING are both accepted input
        /// and the stored StrVal.
        /// </summary>
        public const byte TRUE_VAL = 1;
        public const byte FALSE_VAL = 0;
        public static string FALSE_STRING = "FALSE";
        public static string TRUE_STRING = "TRUE";
        #endregion


        #region Internal vars
        /// <summary>
        /// Interval separators, tried in this order by ParseGeneralDouble, so a text containing
        /// both is split at '-' first.
        /// </summary>
        private readonly static char[] INTERVAL_DELIMINER = { '-', '~' };
        private Dictionary<UNIT_CLASS, UnitClass> _classes;
        /// <summary>
        /// Gives a matching dictionary per UNIT_CLASS through its indexer and one over all units
        /// through AllUnitHelper.
        /// </summary>
        private UnitMatchingDictProvider _unitDictionaryProvider;
        #endregion

        #region Properties

        /// <summary>Gets/Sets hashtable of UnitClasses available to unit management.</summary>
        public Dictionary<UNIT_CLASS, UnitClass> Classes
        {
            get { return _classes; }
            set { _classes = value; }
        }
        #endregion Properties

        #region Constructor

        private UnitClassHolder()
        {
            _classes = new Dictionary<UNIT_CLASS, UnitClass>();
            // Classes must exist before Load runs, because Load fills it and then hands this
            // holder to the matching provider.
            Load();

            
        }


        #endregion Constructor

        #region Public methods

        private void Load()
        {
            using (var db = new UnitManDataSet())
            {
                // The name must match the embedded resource name exactly, namespace prefix
                // included.
                var tablesDatItem = Assembly.GetExecutingAssembly().GetManifestResourceStream("QUADATO.Harness.Core.UnitManData.xml");

       
                RedPillMod.Assert(tablesDatItem != null, "john.smith", "Failed to load UnitManData.xml from embedded resources in Core");
                
                db.ReadXml(tablesDatItem, XmlReadMode.InferSchema);

                UnitClass unitClass;
                Unit unit;

                foreach (UnitManDataSet.UnitClassesRow ucRow in db.UnitClasses)
                {
                    unitClass = new UnitClass((UNIT_CLASS)ucRow.iUnitClass);

                    unitClass.DataType = (VAR_TYPE)ucRow.nDataType;
                    unitClass.Name = ucRow.strUnitClass;

                    // The one DefaultView filter is rewritten for each class row, so the inner
                    // loop sees only units whose iUnitClass equals the current class.
                    db.Units.DefaultView.RowFilter = string.Concat("iUnitClass = ", ucRow.iUnitClass);

                    for (int k = 0; k <= db.Units.DefaultView.Count - 1; k++)
                    {
                        var unitRow = (UnitManDataSet.UnitsRow)db.Units.DefaultView[k].Row;

                       

                        unit = new Unit();
                        unit.ID = unitRow.iUnit;
                        unit.Owner = unitClass;
                        unit.Ratio = unitRow.dblRatio;
                        unit.Name = unitRow.strUnit;
                        // Each unit points back to its class through Owner; GetNumVal and
                        // ConvertToSI rely on that link.
                        unitClass.Units.Add(unit.ID, unit);
                    }
                    // A repeated iUnitClass in the data makes Dictionary.Add throw
                    // ArgumentException and aborts construction.
                    Classes.Add(unitClass.Type, unitClass);
                }
            }

            // Created only after every class is loaded, and given this holder.
            _unitDictionaryProvider = new UnitMatchingDictProvider(this, true);

            Log.WriteVerbose("UnitClassHolder.Load", "UnitClassHolder started correctly");
        }



        /// <summary>
        /// Prepares data for property parsing.
        /// Converts user's input to corresponding ValueHolder and attaches corresponding UnitClass object.
        /// </summary>
        /// <param name="inputText"></param>
        /// <param name="propertyName"></param>
        /// <param name="propType"></param>
        /// <returns></returns>
        public Property ParseCustomProperty(string inputText, string propertyName, PROP_TYPE propType)
        {
            ValueHolder valueHolder;
            PropID propID;
            PropDef propDef;
            Unit unit;
            // Tries every known unit, not a single class.
            if (this.ResolveUnitAndValue(inputText, out valueHolder, out unit))
            {
                propID = new PropID(propType, propertyName, unit.Owner.Type);
                // A recognised unit gives a fresh PropDef tied to that unit's class, created
                // directly rather than through PropDefArray.
                propDef = new PropDef(propID);
            }
            else
            {
                propID = new PropID(propType, propertyName, UNIT_CLASS.STRING);
                // Unrecognised text is registered as a STRING property; the holder then carries
                // the raw text and the STRING class default unit.
                propDef = PropDefArray.Instance.Register(propID);
            }
            return new Property(propDef, valueHolder);
        }

        public bool ParseProperty(string inputText, Property property, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Null, empty or blank input clears the property and counts as success.
            if (inputText == null || inputText.Trim() == "")
            {
                property.ClearValue();
                return true;
            }
            try
            {
                ValueHolder valueHolder;
                Unit unit;
                bool checkSI = false;
                // First tries units of the property's own class; only if that fails does the right
                // side run, parsing the text against the NUMBER default unit and setting checkSI
                // to mark a bare number.
                if (this.ResolveUnitAndValue(inputText, property.PropDef.UnitClass, out valueHolder, out unit)
                    || (checkSI = this.SplitUnitAndValue(inputText, this.Classes[UNIT_CLASS.NUMBER].DefaultUnit, out valueHolder)))
                {
                    // An interval property rejects a single value, and a property without interval
                    // support rejects an interval; both exceptions are caught below and give
                    // false.
                    if (property.ValueHolder.IntervalSupp == INTERVAL_SUPPORT.INTERVAL && valueHolder.IntervalSupp == INTERVAL_SUPPORT.NO_INTERVAL)
                    {
                        throw new IntervalExpectedException(inputText);
                    }
                    if (property.ValueHolder.IntervalSupp == INTERVAL_SUPPORT.NO_INTERVAL && valueHolder.IntervalSupp != INTERVAL_SUPPORT.NO_INTERVAL)
                    {
                        throw new IntervalNotPossibleException(inputText);
                    }
                    // Only these fields are copied; the property keeps its own IntervalSupp.
                    property.ValueHolder.NumVal = valueHolder.NumVal;
                    property.ValueHolder.NumVal_Lower = valueHolder.NumVal_Lower;
                    property.ValueHolder.StrVal = valueHolder.StrVal;
                    property.ValueHolder.ValFormat = valueHolder.ValFormat;
                    // An explicitly typed unit is kept on the property; a bare number is handled
                    // below instead.
                    if (valueHolder.UNIT != (int)UNIT.NONE && !checkSI)
                    {
                        property.ValueHolder.UNIT = valueHolder.UNIT;
                    }
                    if (checkSI)
                    {
                        // A bare number is read as being in the user's default unit for the
                        // property's class, taken from Settings, then converted to SI.
                        unit = Settings.Settings.GetUnits().GetDefaultUnit(property.PropDef.UnitClass);
                        if (unit != null && unit.UnitID == UNIT.AWG && unit.Owner.Type == UNIT_CLASS.AREA)
                        {
                            // With AWG as default area unit the text is a gauge, so NumVal is
                            // overwritten with the area AWGToCSA derives from it before the SI
                            // step.
                            this.ParseAwg(inputText, property.ValueHolder);
                        }
                        this.ConvertToSI(property.ValueHolder, unit);
                        property.ValueHolder.UNIT = unit.ID;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (MultiLangException e)
            {
                // MultiLangException messages are returned as they are, while any other error is
                // prefixed with the localized CannotParse text.
                Log.Warn("Parsing property error: {0}", e.Message);
                errorMessage = e.Message;
                return false;
            }
            catch (Exception e)
            {
                errorMessage = string.Format("{0}: '{1}'", Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "CannotParse"], e.Message);
                Log.Warn(errorMessage);
                return false;
            }
        }


        /// <summary>
        /// Splits text like "2-5" into lower and upper bounds; returns false, leaving the holder
        /// unchanged, when there is no delimiter, a side is empty or a side does not parse.
        /// </summary>
        private bool ResolveInterval(char delimiter, string inputText, ValueHolder valueHolder, Unit unit)
        {
            if (inputText != null)
            {
                inputText = inputText.Trim();
            }
            if (string.IsNullOrEmpty(inputText))
            {
                return false;
            }

            //we might have negative numbers (AWG resoulution)
            int deliminerIndex = inputText.IndexOf(delimiter.ToString(), inputText[0] == delimiter ? 1 : 0, StringComparison.InvariantCulture); //Negative numbers
            if (deliminerIndex == -1)
            {
                return false;
            }

            string lowerStr = inputText.Remove(deliminerIndex);
            string upperStr = inputText.Substring(deliminerIndex + 1);

            if (string.IsNullOrEmpty(lowerStr))
            {
                return false;
            }

            if (string.IsNullOrEmpty(upperStr))
            {
                return false;
            }

            double lower, upper;

            // AWG areas take each bound as a gauge and convert it to a cross-section; other units
            // accept a plain number or a fraction such as 3/8 on each side.
            if (unit != null && unit.UnitID == UNIT.AWG && unit.Owner.Type == UNIT_CLASS.AREA)
            {
                if (!Core.Utils.Utils.AWGToCSA(lowerStr, out lower))
                {
                    return false;
                }

                if (!Core.Utils.Utils.AWGToCSA(upperStr, out upper))
                {
                    return false;
                }
            }
            else
            {
                if (!Core.Utils.Utils.TryParseDouble(lowerStr, out lower) && !this.TryGetValueFromFraction(lowerStr, out lower))
                {
                    return false;
                }
                if (!Core.Utils.Utils.TryParseDouble(upperStr, out upper) && !this.TryGetValueFromFraction(upperStr, out upper))
                {
                    return false;
                }
            }

            //fix values ValHolder with decimal point values
            valueHolder.ValFormat = VAL_FORMAT.DOUBLE;
            valueHolder.StrVal = inputText;
            // Reversed bounds are swapped: "10-2" becomes NumVal 10, NumVal_Lower 2 and StrVal
            // "2-10".
            if (lower > upper)
            {
                Core.Utils.Utils.SwapValues(ref lower, ref upper);
                if (unit != null && unit.UnitID == UNIT.AWG && unit.Owner.Type == UNIT_CLASS.AREA)
                {
                    // For AWG the original texts are kept in reversed order, since the swap was
                    // decided on the derived areas, not the gauge numbers.
                    valueHolder.StrVal = string.Concat(upperStr, delimiter.ToString(), lowerStr);
                }
                else
                {
                    valueHolder.StrVal = string.Format("{0}{1}{2}", lower, delimiter, upper);
                }

            }
            valueHolder.NumVal = upper;
            valueHolder.NumVal_Lower = lower;
            return true;
        }

        /// <summary>
        /// The first candidate that SplitUnitAndValue accepts wins, so the helper's ordering
        /// decides between units whose names could both fit.
        /// </summary>
        private bool ResolveUnitAndValue(string inputText, UnitMatchingDict unitParseHelper, out ValueHolder valueHolder, out Unit unit)
        {
            valueHolder = new ValueHolder();
            unit = null;
            if (inputText == null)
            {
                return false;
            }

            foreach (Unit testUnit in unitParseHelper.GetMatchingUnits(inputText))
            {
                if (SplitUnitAndValue(inputText, testUnit, out valueHolder))
                {
                    unit = testUnit;
                    return true;
                }
            }

            // On failure the holder returned is the one from the last attempt, with UNIT and
            // StrVal overwritten; its other fields may hold what that attempt set.
            unit = Classes[UNIT_CLASS.STRING].DefaultUnit;
            valueHolder.UNIT = unit.ID;
            valueHolder.StrVal = inputText;
            return false;
        }

        /// <summary>
        /// Returns true only when the whole trimmed text is a unit name; unit is still set to the
        /// best candidate when false.
        /// </summary>
        private bool ResolveUnit(string inputText, UnitMatchingDict unitParseHelper, out Unit unit)
        {
            unit = null;

            if (inputText.IsNullOrEmpty() || inputText.Trim().IsEmpty())
            {
                return false;
            }

            inputText = inputText.Trim();
            Unit[] units = unitParseHelper
                .GetMatchingUnits(inputText)
                .ToArray();
            if (!units.Any())
            {
                return false;
            }

            // The candidate with the longest name is taken; "5 kg" may set unit yet return false,
            // because the name is not the entire text.
            unit = units
                 .OrderByDescending(u => u.Name.Length)
                 .FirstOrDefault();

            return unit != null && unit.Name == inputText;
        }


        /// <summary>
        /// Tries to resolve unit and value and defines unit class of specified property's value.
        /// Also converts a unit-specific value to ValueHolder.
        /// </summary>
        /// <param name="inputText">Text of unit name and value, e.g. '15.3 kg'</param>
        /// <param name="valueHolder">ValueHolder</param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool ResolveUnitAndValue(string inputText, out ValueHolder valueHolder, out Unit unit)
        {
            return this.ResolveUnitAndValue(inputText, _unitDictionaryProvider.AllUnitHelper, out valueHolder, out unit);
        }

        public bool ResolveUnitAndValue(string inputText, UnitClass unitClass, out ValueHolder valueHolder, out Unit unit)
        {
            // Uses the matching dictionary for the given class only.
            return this.ResolveUnitAndValue(inputText, _unitDictionaryProvider[unitClass.Type], out valueHolder, out unit);
        }

        public bool ResolveUnit(string inputText, UnitClass unitClass, out Unit unit)
        {
            return this.ResolveUnit(inputText, _unitDictionaryProvider[unitClass.Type], out unit);
        }

        /// <summary>
        /// Collects units whose names end the text, then appends the nameless units as fallbacks.
        /// </summary>
        private IEnumerable<Unit> BestMatchUnit(string inputText, IEnumerable<Unit> units)
        {
            int unitMatchLength = -1;
            List<Unit> goodUnits = new List<Unit>();  // units with unit name
            List<Unit> defaultUnits = new List<Unit>();  // units without unit name

            foreach (Unit unit in units)
            {
                int nameLength = unit.Name.Length;
                if (nameLength == 0)
                {
                    defaultUnits.Add(unit);
                    continue;
                }

                // A named unit is added only if longer than every earlier match, so the order seen
                // matters: with "g" before "kg" and input "5kg" both are added, with "kg" first
                // only "kg" is.
                if (nameLength > 0 && inputText.EndsWith(unit.Name) && nameLength > unitMatchLength)
                {
                    goodUnits.Add(unit);
                    unitMatchLength = nameLength;
                }
            }

            return goodUnits.Concat(defaultUnits);
        }

        /// <summary>
        /// Parses text assumed to end with unit's name; on success the holder carries the value,
        /// usually in SI, and a unit ID.
        /// </summary>
        public bool SplitUnitAndValue(string inputText, Unit unit, out ValueHolder valueHolder)
        {
            valueHolder = new ValueHolder();
            if (inputText != null)
            {
                inputText = inputText.Trim();
            }

            if (string.IsNullOrEmpty(inputText))
            {
                return false;
            }

            valueHolder.ValFormat = VAL_FORMAT.DOUBLE;
            UnitClass unitClass = unit.Owner;
            double numVal;
            // Removes as many trailing characters as the unit name has, without comparing them;
            // text shorter than the name makes Remove throw ArgumentOutOfRangeException.
            string numValString = (unit.Name.Length > 0) ? inputText.Remove(inputText.Length - unit.Name.Length).Trim() : inputText;
            bool isFraction = false;
            if (unit is ConvertUnit)
            {
                // For a ConvertUnit the number or fraction is divided by its ratio into SI, and
                // the value is then restated in the user's default unit for the class: "2500" with
                // ratio 1000 gives NumVal 2.5, shown with a default ratio of 1 as "2.5".
                if (Core.Utils.Utils.TryParseDouble(numValString, out numVal) || (isFraction = this.TryGetValueFromFraction(numValString, out numVal)))
                {
                    if (isFraction) valueHolder.ValFormat = VAL_FORMAT.FRACTION;
                    numVal /= unit.Ratio;

                    unit = Settings.Settings.GetUnits().GetDefaultUnit(unitClass);
                    valueHolder.UNIT = unit.ID;
                    valueHolder.SetUp(numVal, (numVal * unit.Ratio).ToString(System.Globalization.CultureInfo.CurrentCulture));
                    return true;
                }
            }
            // Reached also when a ConvertUnit number did not parse, so GetNumVal then gets the
            // original unit.
            if (this.GetNumVal(numValString, valueHolder, unit))
            {
                valueHolder.UNIT = unit.ID;
                return true;
            }
            return false;
        }

        private bool ParseBool(string inputValue, ValueHolder valueHolder)
        {
            // Case-insensitive: "true", "t" and "1" map to TRUE; anything unrecognised gives false
            // and leaves the holder untouched.
            string upperValue = inputValue.ToUpper();
            if (upperValue == TRUE_STRING || upperValue == "T" || upperValue == "1")
            {
                valueHolder.StrVal = TRUE_STRING;
                valueHolder.NumVal = TRUE_VAL;
            }
            else if (upperValue == FALSE_STRING || upperValue == "F" || upperValue == "0")
            {
                valueHolder.StrVal = FALSE_STRING;
                valueHolder.NumVal = FALSE_VAL;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries in order: a FlexColors name, FlexColor.ParseFloatStr, a System.Drawing known color
        /// name, then an integer ARGB value; only the last failing returns false.
        /// </summary>
        private bool ParseColor(string inputValue, ValueHolder valueHolder)
        {
            valueHolder.NumVal = 0;
            valueHolder.StrVal = inputValue;

            try
            {
                if (Core.Utils.FlexColors.GetNames().ContainsKey(inputValue))
                {
                    valueHolder.NumVal = Core.Utils.FlexColors.GetNames()[inputValue].ToArgb();
                }
                else
                {
                    try
                    {
                        QUADATO.Harness.MathLib.Styling.FlexColor clr = Harness.MathLib.Styling.FlexColor.ParseFloatStr(inputValue);
                        valueHolder.NumVal = ((System.Drawing.Color)clr).ToArgb();
                        // After a float-string parse the stored text becomes the FlexColors name
                        // for that color.
                        valueHolder.StrVal = Core.Utils.FlexColors.GetName(clr);
                        return true;
                    }
                    catch (FormatException)
                    {; }

                    try
                    {
                        System.Drawing.Color c_col = System.Drawing.Color.FromName(inputValue);
                        // Color.FromName returns an all-zero color for unknown names, so a zero
                        // result falls through to the integer attempt.
                        if (c_col.R != 0 || c_col.B != 0 || c_col.G != 0 || c_col.A != 0)
                        {
                            valueHolder.NumVal = c_col.ToArgb();
                            return true;
                        }
                    }
                    catch (Exception)
                    { };


                    // Convert.ToInt32 throws on non-numeric text, which the outer catch turns into
                    // false.
                    System.Drawing.Color c = System.Drawing.Color.FromArgb(System.Convert.ToInt32(inputValue));
                    valueHolder.NumVal = c.ToArgb();
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// NumVal is written even when the gauge does not parse, using whatever AWGToCSA returned.
        /// </summary>
        private bool ParseAwg(string inputValue, ValueHolder valueHolder)
        {
            double numVal;
            bool result = Core.Utils.Utils.AWGToCSA(inputValue, out numVal);
            valueHolder.NumVal = (float)numVal;
            return result;
        }

        /// <summary>
        /// A fraction is marked by setting ValFormat to FRACTION; a plain number leaves the format
        /// as it was.
        /// </summary>
        private bool ParseDouble(string inputValue, ValueHolder valueHolder)
        {
            double numVal;
            if (!Core.Utils.Utils.TryParseDouble(inputValue, out numVal))
            {
                if (this.TryGetValueFromFraction(inputValue, out numVal))
                {
                    valueHolder.ValFormat = VAL_FORMAT.FRACTION;
                }
                else
                {
                    return false;
                }
            }
            valueHolder.NumVal = numVal;
            return true;
        }

        /// <summary>
        /// Intervals are tried first with each delimiter; a single value is parsed only when no
        /// delimiter split succeeds.
        /// </summary>
        private bool ParseGeneralDouble(string inputValue, ValueHolder valueHolder, Unit unit)
        {
            foreach (var deliminer in INTERVAL_DELIMINER)
            {
                if (ResolveInterval(deliminer, inputValue, valueHolder, unit))
                {
                    valueHolder.IntervalSupp = INTERVAL_SUPPORT.INTERVAL;

                    // AWG bounds skip ConvertToSI and are stored as AWGToCSA returns them.
                    if (unit != null && unit.UnitID == UNIT.AWG && unit.Owner.Type == UNIT_CLASS.AREA)
                    {
                        return true;
                    }

                    //for interval support return true
                    ConvertToSI(valueHolder, unit);
                    return true;
                }
            }

            if (unit != null && unit.UnitID == UNIT.AWG && unit.Owner.Type == UNIT_CLASS.AREA)
            {
                return ParseAwg(inputValue, valueHolder);
            }

            if (!ParseDouble(inputValue, valueHolder))
            {
                return false;
            }
            ConvertToSI(valueHolder, unit);
            return true;
        }

        /// <summary>
        /// Divides both bounds by the unit's ratio via the owning UnitClass; a null unit leaves the
        /// holder unchanged, and a unit missing from its class throws UnknownUnitException.
        /// </summary>
        private void ConvertToSI(ValueHolder valueHolder, Unit unit)
        {
            if (unit != null)
            {
                //this is where we tune in to unit class calcs
                valueHolder.NumVal = Classes[unit.Owner.Type].ValueFromUnit(valueHolder.NumVal, unit.UnitID);
                valueHolder.NumVal_Lower = Classes[unit.Owner.Type].ValueFromUnit(valueHolder.NumVal_Lower, unit.UnitID);
            }
        }
        /// <summary>
        /// Chooses the parser from the unit's class; classes not listed here are treated as numeric
        /// with interval support and SI conversion.
        /// </summary>
        private bool GetNumVal(string inputValue, ValueHolder valueHolder, Unit unit)
        {
            UNIT_CLASS unitClass = unit.Owner.Type;
            switch (unitClass)
            {
                case UNIT_CLASS.NONE:
                case UNIT_CLASS.STRING:
                case UNIT_CLASS.ENUM:
                    valueHolder.StrVal = inputValue;

                    // Text-like classes keep the raw text and parse a number only when their data
                    // type is PV_REAL.
                    if (unit.Owner.DataType == VAR_TYPE.PV_REAL)
                    {
                        return ParseGeneralDouble(inputValue, valueHolder, unit);
                    }
                    return true;
                case UNIT_CLASS.DATETIME:
                    valueHolder.StrVal = inputValue;
                    return ValueHolder.ParseDate(inputValue, valueHolder);
                case UNIT_CLASS.BOOL:
                    return ParseBool(inputValue, valueHolder);
                case UNIT_CLASS.COLOR:
                    return ParseColor(inputValue, valueHolder);
                default:
                    valueHolder.StrVal = inputValue;
                    return ParseGeneralDouble(inputValue, valueHolder, unit);
            }
        }

        #region Parsing helpers
        public bool TryGetValueFromFraction(string strVal, out double numVal)
        {
            numVal = 0;
            if (strVal == null)
            {
                return false;
            }
            // Splits at the first '/' only and drops empty parts, so "/4" and "3/" fail while
            // "3/4" gives 0.75.
            string[] strFraction = strVal.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (strFraction.Length != 2)
            {
                return false;
            }

            double numerator, denominator;

            if (Core.Utils.Utils.TryParseDouble(strFraction[0], out numerator)
                && Core.Utils.Utils.TryParseDouble(strFraction[1], out denominator))
            {
                // A zero denominator is rejected rather than giving infinity.
                if (denominator.Equals(0d))
                {
                    return false;
                }
                numVal += (numerator / denominator);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reduces p/q by their greatest common divisor, found by repeated subtraction: 72/192
        /// gives 3/8. Both must be positive for the loop to end; p of 0 is returned as it is.
        /// </summary>
        public void ShortenFraction(ref int p, ref int q)
        {
            if (p == 0)
            {
                return;
            }
            int x = p;
            int y = q;
            while (x != y)
            {
                if (x > y)
                {
                    x = x - y;
                }
                else
                {
                    y = y - x;
                }
            }

            p = p / x;
            q = q / x;
        }

        /// <summary>
        /// Turns a value into text such as "2 3/8", first by matching 192nds, then by repeating
        /// decimals, finally falling back to the plain number.
        /// </summary>
        public string ValueToFraction(double numValue)
        {
            string x = "";
            double y = numValue;

            // Only values above 1 get a whole part, so 1 itself goes through the fraction search.
            if (numValue > 1)
            {
                x = Math.Floor(numValue).ToString() + " ";
                numValue = numValue - Math.Floor(numValue);
            }
            // The fractional part is compared in units of 1e-5, truncated: 0.375 gives 37500.
            int r = (int)(numValue * 100000);
            if (r == 0)
            {
                // A whole number returns its whole part with the trailing space, such as "3 ", or
                // "0".
                if (Len(x) > 0)
                {
                    return x;
                }
                else
                {
                    return "0";
                }
            }
            int i = 0;
            int denominator = 192;
            // Each i/192 is scaled and rounded the same way and compared: for 2.375, i = 72
            // matches 37500 and shortens to 3/8, giving "2 3/8".
            for (i = 0; i <= denominator; i++)
            {
                double t = Convert.ToInt32(((double)i / denominator) * 100000);
                if (t == r)
                {
                    ShortenFraction(ref i, ref denominator);
                    return x + Convert.ToString(i) + "/" + Convert.ToString(denominator);
                }
            }

            numValue = Core.Utils.Utils.SmartRound(numValue);
            // p is numValue times (10^j − 1); when it lands within 1e-5 of an integer the decimals
            // repeat with period j, and that integer over 10^j − 1 is the fraction before
            // shortening.
            for (var j = 1; j <= 6; j++)
            {
                double numPow = Math.Pow(10, Convert.ToDouble(j));
                double p = (numValue * numPow) - numValue;
                double pr = Math.Floor(Core.Utils.Utils.SmartRound(p, 5));
                if (Math.Abs(p - pr) < 1 / Math.Pow(10, 5))
                {
                    i = Convert.ToInt32(pr);
                    denominator = Convert.ToInt32(numPow - 1);
                    ShortenFraction(ref i, ref denominator);
                    return x + Convert.ToString(i) + "/" + Convert.ToString(denominator);
                }
            }
            // Returns the original value, whole part included, when no fraction was found.
            return Convert.ToString(y);
        }

        private Int32 Len(string s)
        {
            return s.Length;
        }

        private string Trim(string s)
        {
            return s.Trim();
        }

        private string Left(string s, Int32 poz)
        {
            return s.Substring(0, poz);
        }

        private string Right(string s, Int32 poz)
        {
            return s.Substring(s.Length - poz, poz);
        }

        /// <summary>
        /// Returns a 1-based position, 0 when absent, and -1 when IndexOf throws.
        /// </summary>
        private Int32 InStr(string all, string sub)
        {
            Int32 tmp;
            try
            {
                tmp = all.IndexOf(sub) + 1;
            }
            catch (Exception)
            { return -1; }
            return tmp;
        }

        private Int32 InStr(string all, char sub)
        {
            Int32 tmp;
            try
            {
                tmp = all.IndexOf(sub) + 1;
            }
            catch (Exception)
            { return -1; }
            return tmp;
        }
        #endregion Parsing helpers
        #endregion Public Methods

    }

}
