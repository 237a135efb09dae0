using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.API.ApiProperties.UnitProperties
{
    /// <summary>
    /// An abstract base for all unit-based <see cref="Property"/> types.
    /// </summary>
    public abstract class UnitClassProperty : Property
    {
        /// <summary>
        /// Width of each unit class's block in the Unit enum; a class owns the numbers from
        /// StartUnitEnumInterval up to that start plus 100, excluding the end.
        /// </summary>
        private const int _lengthUnitEnumInterval = 100;

        private ApiIntervalSupport IntervalSupport;

        protected abstract UnitClass UnitClass { get; }
        protected abstract Dictionary<Unit, double> Ratios { get; }
        /// <summary>
        /// Keeps the text the user typed so the value can be shown as entered; ToString then leaves
        /// the symbol off.
        /// </summary>
        private readonly string _stringValueSetByUser;

        internal abstract UnitClassProperty Clone();

        /// <summary>
        /// Each subclass must override this, because LoadRatios uses it to select its enum block.
        /// </summary>
        protected virtual int StartUnitEnumInterval { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitClassProperty"/> class, setting the value and unit explicitly.
        /// </summary>
        /// <param name="value">The numeric value of the property.</param>
        /// <param name="unit">The unit of the property.</param>
        /// <exception cref="WrongUnitException">Thrown when the unit supplied does not belong to the valid unit class.</exception>
        protected UnitClassProperty(double value, Unit unit)
        {
            // Ratios must be filled before IsCorrectUnit, since a unit counts as valid only if it
            // is a key in Ratios.
            LoadRatios();
            if (!IsCorrectUnit(unit))
                throw new WrongUnitException("Wrong unit for this type of property.");

            SetValue(new PropertyValue(value));
            Unit = unit;
            IsInterval = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitClassProperty"/> class, setting the value and unit explicitly.
        /// </summary>
        /// <param name="lowerValue">The bottom bound of the interval value.</param>
        /// <param name="higherValue">The top bound of the interval value.</param>
        /// <param name="unit">The unit of the property.</param>
        /// <exception cref="WrongUnitException">Thrown when the unit supplied does not belong to the valid unit class.</exception>
        protected UnitClassProperty(double lowerValue, double higherValue, Unit unit)
        {
            LoadRatios();
            if (!IsCorrectUnit(unit))
                throw new WrongUnitException("Wrong unit for this type of property.");

            // The bounds are put in order, so an input of 5 and 2 is stored as the interval 2 to
            // 5.
            if (lowerValue > higherValue)
                Utils.SwapValues(ref lowerValue, ref higherValue);

            IntervalSupport = ApiIntervalSupport.Allow;//this is true for all classes currently
            SetValue(new PropertyValue(lowerValue, higherValue));
            Unit = unit;
            IsInterval = true;
        }
        /// <exception cref="DerivationException">Thrown when a parsing error occurs.</exception>
        protected UnitClassProperty(Core.Props.Property property, bool isMultiLanguageString = false)
        {
            // Ratios are loaded first because every later path converts units or looks them up
            // through Ratios.
            LoadRatios();

            var valueHolder = property.ValueHolder;
            var unitClassHolder = Singleton<UnitClassHolder>.Instance;

            var setNull = !string.IsNullOrEmpty(valueHolder.StrVal);

            // First tries to read a unit of this class from the text; if that fails, the text is
            // split as a number plus a length-default unit.
            var isUnitAvailable = unitClassHolder.ResolveUnitAndValue(valueHolder.StrVal, property.PropDef.UnitClass, out var outputValueHolder, out var _);
            if (!isUnitAvailable)
            {
                isUnitAvailable = unitClassHolder.SplitUnitAndValue(valueHolder.StrVal,
                    unitClassHolder.Classes[UNIT_CLASS.LENGTH].DefaultUnit, out outputValueHolder);
            }
            // Only non-custom input is reparsed after SetUpStrVal; custom input goes through
            // ParseUnitClassProperty below.
            if (outputValueHolder.ValFormat == VAL_FORMAT.INVALID && !isMultiLanguageString)
            {
                //if the property is a string from user input it is necessary to convert the string because a child property inherit from this constructor has got the propdef type string and this lead to the wrong constructor call in the hilevel api (set the hplvalueholder to string instead of unit
                // The text is read back below in the user's default unit: build it in that unit (not rounded in the holder's).
                valueHolder.UNIT = Core.Settings.Settings.GetUnits().GetDefaultUnit(property.PropDef.Unit_Class);
                property.SetUpStrVal();
                isUnitAvailable = unitClassHolder.SplitUnitAndValue(valueHolder.StrVal,
                    unitClassHolder.Classes[UNIT_CLASS.LENGTH].DefaultUnit, out outputValueHolder);
            }

            // Text that cannot be read leaves an empty property with Unit.None instead of
            // throwing.
            if (outputValueHolder.ValFormat == VAL_FORMAT.INVALID)
            {
                // Error: unable to create the value from the input string
                SetValue(null);
                Unit = Unit.None;
                return;
            }

            valueHolder.IntervalSupp = outputValueHolder.IntervalSupp;

            // Throws WrongUnitException when the typed unit is not in this unit class.
            if (isMultiLanguageString)
                ParseUnitClassProperty(property);

            if (setNull)
                _stringValueSetByUser = property.ValuesStringProperty;

            valueHolder.IntervalSupp = outputValueHolder.IntervalSupp;
            // The interval flag must be set before SetupUnitClassValue, which reads IsInterval to
            // pick one bound or two.
            HandleInterval(property.ValueHolder);

            if (isUnitAvailable)
                SetupUnitClassValue(valueHolder);
            else
            {
                // for situation when unit is not provided - set double value by default
                if(double.TryParse(valueHolder.StrVal,out double doubleValue))
                {
                    SetValue(new PropertyValue(System.Convert.ToDouble(valueHolder.StrVal)));
                }
                else
                {
                    SetValue(new PropertyValue(double.NaN, _stringValueSetByUser));
                }
                Unit = HarnessToApiUnitConverter(UnitClass.Units[Core.Settings.Settings.GetUnits().GetDefaultUnit(UnitClass.Type)]);
            }
        }

        /// <summary>
        /// Builds an empty property; ToString returns an empty string and Equals matches only
        /// another empty property.
        /// </summary>
        protected UnitClassProperty()
        {
            LoadRatios();
            SetValue(null);
            Unit = Unit.None;
            IsInterval = false;
        }

        /// <summary>
        /// Set the value of the property.
        /// </summary>
        /// <param name="value">The assigned value.</param>
        /// <exception cref="InvalidPropertyCastException">Thrown when the input value type is different form double.</exception>
        /// <exception cref="IntervalExpectedException">Thrown when an interval value is required, but not supplied.</exception>
        /// <exception cref="IntervalNotAllowedException">Thrown when an interval value is provided, but not permitted.</exception>
        protected override void SetValue(PropertyValue
 value)
        {
            // Null is accepted and clears the value; checks apply only to a non-null value.
            if (value != null)
            {
                if (value.Type != PropertyValueType.Double)
                    throw new InvalidPropertyCastException(typeof(double));

                // The interval rules depend on IntervalSupport, so it must be set before a value
                // of the wrong shape is assigned.
                if (!value._isInterval && IntervalSupport == ApiIntervalSupport.Demand)
                    throw new IntervalExpectedException("An interval value is required for this property.");
                if (value._isInterval && IntervalSupport == ApiIntervalSupport.None)
                    throw new IntervalNotAllowedException("An interval value is not allowed for this property.");
            }
            _value = value;
        }

        /// <summary>
        /// Convert the value of this property to a corresponding value in another unit.
        /// </summary>
        /// <param name="unit">The target unit.</param>
        /// <exception cref="WrongUnitException">Thrown when the target unit supplied belongs to another unit class.</exception>
        public virtual void Convert(Unit unit)
        {
            // Converting to a unit outside this class throws before the value changes.
            if (!IsCorrectUnit(unit))
                throw new WrongUnitException("Wrong unit for this type of property.");

            if (IsInterval)
            {
                // The value is divided by the current unit's ratio and multiplied by the target's;
                // with ratios 1 and 1000, a value of 2 becomes 2000.
                var lowerConverted = ((System.Tuple<double, double>)Value).Item1 / Ratios[Unit];
                var higherConverted = ((System.Tuple<double, double>)Value).Item2 / Ratios[Unit];
                SetValue(new PropertyValue(lowerConverted * Ratios[unit], higherConverted * Ratios[unit]));
            }
            else
            {
                var converted = (double)Value / Ratios[Unit];
                SetValue(new PropertyValue(converted * Ratios[unit]));
            }
            // The unit is changed only after the value, because the lines above read the old Unit
            // as the source ratio.
            Unit = unit;
        }

        /// <summary>
        /// Format the unit class property as a string with the default unit symbol.
        /// </summary>
        public override string ToString()
        {
            if (Value == null)
                return string.Empty;

            // A value that holds the user's own text is printed without a unit symbol.
            return ToString(!Value.HasValueSetByUser);
        }

        public string ToString(bool withUnit)
        {
            // Trim removes the trailing space left when no symbol is added.
            return $"{Value} {(withUnit ? Unit.GetDefaultSymbol() : string.Empty)}".Trim();
        }

        internal ValueHolder GetValueHolder()
        {
            // The property is rebuilt by parsing its own text, so the holder carries the unit
            // class's number and unit fields.
            var property = new Core.Props.Property(
                new PropDef(UnitClass, QUADATO.Harness.Common.PROP_TYPE.SYMBOLIC),
                new ValueHolder(ToString()));
            property.ValueHolder.IntervalSupp = (INTERVAL_SUPPORT)IntervalSupport;
            Singleton<UnitClassHolder>.Instance.ParseProperty(property.ValueHolder.StrVal, property, out string _);

            return property.ValueHolder;
        }

        /// <summary>
        /// Define an equality operator between two <see cref="UnitClassProperty"/> instances.
        /// </summary>
        /// <param name="property1">The first operand.</param>
        /// <param name="property2">The second operand.</param>
        public static bool operator ==(UnitClassProperty property1, UnitClassProperty property2)
        {
            // Also covers both operands being null.
            if (object.ReferenceEquals(property1, property2))
                return true;

            // The cast to object keeps this check from calling the overloaded operator again.
            if (property1 as object == null) // avoids the == overload
                return false;

            return property1.Equals(property2);
        }

        /// <summary>
        /// Define an inequality operator between two <see cref="UnitClassProperty"/> instances.
        /// </summary>
        /// <param name="property1">The first operand.</param>
        /// <param name="property2">The second operand.</param>
        public static bool operator !=(UnitClassProperty property1, UnitClassProperty property2)
        {
            return !(property1 == property2);
        }
        /// <inheritdoc />
        /// <summary>
        /// Definition of the structural equality of the <see cref="UnitClassProperty" />
        /// </summary>
        /// <returns>True if they are equal otherwise false</returns>
        /// <param name="obj">An object to compare with this object.</param>
        public override bool Equals(object obj)
        {
            var otherUnitClasscProperties = obj as UnitClassProperty;
            if (otherUnitClasscProperties as object == null)
                return false;

            // An empty value equals only another empty value.
            if (otherUnitClasscProperties.Value == null || Value == null)
                return object.ReferenceEquals(Value, otherUnitClasscProperties.Value);

            var digits = Core.Settings.Settings.GetUnits().ValidDigits;
            UnitClassProperty other;
            if (Unit == otherUnitClasscProperties.Unit)
                other = otherUnitClasscProperties;
            else
            {
                // The other operand is converted on a clone, so comparing never changes its unit.
                other = otherUnitClasscProperties.Clone();
                other.Convert(Unit);
            }

            // Both sides are rounded to the configured number of valid digits, so tiny conversion
            // errors do not break equality.
            if (IsInterval != other.IsInterval)
                return false;
            if (IsInterval)
            {
                var own = (System.Tuple<double, double>)Value;
                var oth = (System.Tuple<double, double>)other.Value;
                return own.Item1.SmartRound(digits).EqualsRelative(oth.Item1.SmartRound(digits))
                    && own.Item2.SmartRound(digits).EqualsRelative(oth.Item2.SmartRound(digits));
            }
            return ((double)Value).SmartRound(digits).EqualsRelative(((double)other.Value).SmartRound(digits));
        }

        /// <summary>
        ///     Definition of the hashcode based of the <see cref="Value" /> and <see cref="Unit" /> in the default unit of the unit class.
        /// </summary>
        /// <returns>This instance <see cref="Value" /> hashcode.</returns>
        public override int GetHashCode()
        {
            // A clone in the class default unit gives equal values in different units the same
            // hash.
            var temp = Clone();

            if (temp.Value != null)
                temp.Convert(HarnessToApiUnitConverter(UnitClass.DefaultUnit));

            unchecked // Overflow is fine, just wrap
            {
                var hash = 17;
                hash = hash * 23 + (temp.Value == null ? 0 : temp.Value.GetHashCode());
                hash = hash * 23 + temp.Unit.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Both operands must be non-null and hold a value; otherwise an exception is thrown.
        /// </summary>
        internal static UnitClassProperty SumProperties(UnitClassProperty property1, UnitClassProperty property2)
        {
            Validations.ValidateNonNullArguments(() => new[] { property1, property2 });
            if (property1.Value == null)
                throw new EmptyPropertyException(nameof(property1));
            if (property2.Value == null)
                throw new EmptyPropertyException(nameof(property2));

            double sum;
            if (property1.Unit != property2.Unit)
            {
                // The second operand is converted on a clone, so neither operand is changed.
                var converted = property2.Clone();
                converted.Convert(property1.Unit);
                sum = (double)converted.Value;
            }
            else
                sum = (double)property2.Value;

            var toRet = property1.Clone();
            toRet.SetValue(new PropertyValue((double)property1.Value + sum));
            return toRet;
        }

        internal static UnitClassProperty SubtractProperties(UnitClassProperty property1, UnitClassProperty property2)
        {
            Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            // The negation is done on a clone, so the caller's second operand keeps its sign.
            var negative = property2.Clone();

            negative.SetValue(-1 * (double)negative.Value);
            return SumProperties(property1, negative);
        }

        private void LoadRatios()
        {
            // Clearing first keeps a repeated call from failing with a duplicate key.
            Ratios.Clear();
            var units = System.Enum.GetValues(typeof(Unit)).Cast<Unit>()
                .Where(u => (int)u >= StartUnitEnumInterval && (int)u < StartUnitEnumInterval + _lengthUnitEnumInterval).ToList();
            foreach (var unit in UnitClass.Units.Values)
            {
                // An enum member is paired with a unit of the class when its default symbol equals
                // the unit name; unmatched units get no entry and are rejected by IsCorrectUnit.
                var matches = units.Where(u => u.GetDefaultSymbol() == unit.Name).ToList();
                if (matches.Count != 0)
                    Ratios.Add(matches.First(), unit.Ratio);
            }
        }
        protected virtual void ParseUnitClassProperty(Core.Props.Property property)
        {
            var isUnitAvailable = Singleton<UnitClassHolder>.Instance.ParseProperty(property.ValueHolder.StrVal, property, out string _);

            if (!isUnitAvailable)
                throw new WrongUnitException("Wrong unit for this type of property.");
        }

        /// <summary>
        /// Returns the default Unit value when no key has a symbol matching the unit name.
        /// </summary>
        protected Unit HarnessToApiUnitConverter(Core.Props.Unit unit)
        {
            return Ratios.Keys.FirstOrDefault(u => u.GetAllSymbols().Contains(unit.Name));
        }

        protected bool IsCorrectUnit(Unit unit)
        {
            return Ratios.Keys.Contains(unit);
        }

        private void SetupUnitClassValue(ValueHolder valueHolder)
        {
            if (IsInterval)
                SetValue(new PropertyValue(valueHolder.NumVal_Lower, valueHolder.NumVal, _stringValueSetByUser));
            else
                SetValue(new PropertyValue(valueHolder.NumVal, _stringValueSetByUser));

            // The unit is set to the class default before conversion, so the value read from the
            // holder is treated as being in the default unit.
            SetupDefaultUnit(valueHolder);
            ConvertToBaseUnit(HarnessToApiUnitConverter(UnitClass.Units[valueHolder.UNIT]));
        }

        protected virtual void SetupDefaultUnit(ValueHolder valueHolder)
        {
            Unit = HarnessToApiUnitConverter(UnitClass.DefaultUnit);
        }

        private void HandleInterval(ValueHolder valueHolder)
        {
            // Besides returning the flag, this sets the holder's IntervalSupp to YES when it finds
            // an interval, so the next line reads that.
            IsInterval = IsInputInterval(valueHolder.StrVal, valueHolder);
            IntervalSupport = (ApiIntervalSupport)valueHolder.IntervalSupp;
        }

        private void ConvertToBaseUnit(Unit unit)
        {
            if (IsInterval)
            {
                var lowerConverted = ((System.Tuple<double, double>)Value).Item1 / Ratios[Unit];
                var higherConverted = ((System.Tuple<double, double>)Value).Item2 / Ratios[Unit];
                SetValue(new PropertyValue(lowerConverted * Ratios[unit], higherConverted * Ratios[unit], _stringValueSetByUser));
            }
            else
            {
                var converted = (double)Value / Ratios[Unit];
                SetValue(new PropertyValue(converted * Ratios[unit], _stringValueSetByUser));
            }
            Unit = unit;
        }
        private bool IsInputInterval(string inputValue, ValueHolder valueHolder)
        {
            // Both '-' and '~' are accepted as range separators, for example "2-5" or "2~5".
            foreach (var item in new[] { '-', '~' })
            {
                if (IsStringInterval(item, inputValue, valueHolder))
                {
                    valueHolder.IntervalSupp = INTERVAL_SUPPORT.BOTH;
                    return true;
                }
            }

            return false;
        }
        private bool IsStringInterval(char delimiter, string inputText, ValueHolder valueHolder)
        {
            inputText = inputText?.Trim();
            if (string.IsNullOrEmpty(inputText))
                return false;

            // A leading delimiter is skipped as a minus sign, so "-3-5" splits into "-3" and "5".
            var pos = inputText.IndexOf(new string(delimiter, 1), inputText[0] == delimiter ? 1 : 0,
                System.StringComparison.InvariantCulture);
            if (pos == -1)
                return false;

            var lower = inputText.Remove(pos);
            var higher = inputText.Substring(pos + 1);

            // Text with nothing on one side of the delimiter, such as "5-", is not an interval.
            if (string.IsNullOrEmpty(lower) || string.IsNullOrEmpty(higher))
                return false;

            double val;
            var classHolder = Singleton<UnitClassHolder>.Instance;
            // Each bound must read as a number or a fraction; the parsed value itself is
            // discarded.
            if (!lower.TryParseDouble(out val))
            {
                if (!classHolder.TryGetValueFromFraction(lower, out val))
                {
                    return false;
                }
            }

            if (!higher.TryParseDouble(out val))
            {
                if (!classHolder.TryGetValueFromFraction(higher, out val))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
