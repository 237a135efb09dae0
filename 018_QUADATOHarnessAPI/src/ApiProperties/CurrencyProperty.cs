using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Currency class
	/// </summary>
	public class CurrencyProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Currency
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Currency property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// CURRENCY must be registered in the shared holder before any currency value is built.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.MONEY];
		/// <summary>
		/// Empty because currency has no conversion ratios; Convert refuses any unit change.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// First Unit enum value of the currency range; must agree with the enum layout.
		/// </summary>
		private const int _startUnitEnumInterval = 600;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrencyProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public CurrencyProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrencyProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public CurrencyProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.MONEY, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrencyProperty"/> class.
		/// </summary>
		public CurrencyProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so later edits by the caller do not leak in.
		/// </summary>
		internal CurrencyProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.MONEY, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the source Property stays separate.
		/// </summary>
		internal CurrencyProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value is stored first and the unit set after it.
		/// </summary>
		internal CurrencyProperty(PropertyValue value, Unit unit)
		{
			SetValue(value);
			Unit = unit;
		}

		#endregion Constructors

		#region Internal methods

		/// <summary>
		/// Creates a clone of the current instance
		/// </summary>
		/// <returns></returns>
		internal override UnitClassProperty Clone()
		{
			// A copy with the same value and unit, so no conversion is needed.
			return new CurrencyProperty(this.Value, this.Unit);
		}

		/// <summary>
		/// Currency cannot be converted as with other unit types therefore conversion to a different unit is not supported.
		/// </summary>
		/// <param name="unit"></param>
		public override void Convert(Unit unit)
		{
			// Converting to the current unit is allowed and does nothing; any other unit throws,
			// since currencies have no fixed ratio.
			if (Unit != unit)
			{
				throw new NotSupportedException("Conversion of currency property is not supported.");
			}
		}

		/// <summary>
		/// Sets the default unit for this UnitClassProperty
		/// </summary>
		/// <param name="valueHolder">Value and unit of property</param>
		protected override void SetupDefaultUnit(ValueHolder valueHolder)
		{
			// Unlike fixed-default classes, the default is the unit read from the holder, so the
			// currency written in the text is kept. The holder's unit must exist in this class's
			// Units, or the lookup fails.
			Unit = HarnessToApiUnitConverter(UnitClass.Units[valueHolder.UNIT]);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to CurrencyProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator CurrencyProperty(string value)
		{
			// Lets a string be assigned where a CurrencyProperty is expected.
			return new CurrencyProperty(value);
		}

		/// <summary>
		/// Sum of two Currency properties
		/// </summary>
		/// <param name="property1">First Currency property for sum operation</param>
		/// <param name="property2">Second Currency property for sum operation</param>
		/// <returns></returns>
		public static CurrencyProperty operator +(CurrencyProperty property1, CurrencyProperty property2)
		{
			// "as" gives null instead of throwing if the base returns another type.
			return SumProperties(property1, property2) as CurrencyProperty;
		}

		/// <summary>
		/// Subtract of two Currency properties
		/// </summary>
		/// <param name="property1">First Currency property for subtract operation</param>
		/// <param name="property2">Second Currency property for subtract operation</param>
		/// <returns></returns>
		public static CurrencyProperty operator -(CurrencyProperty property1, CurrencyProperty property2)
		{
			// Null if the base result is not a CurrencyProperty.
			return SubtractProperties(property1, property2) as CurrencyProperty;
		}

		#endregion Operators
	}
}
