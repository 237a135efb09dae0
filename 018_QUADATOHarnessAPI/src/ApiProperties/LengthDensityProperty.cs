using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the LengthDensity class
	/// </summary>
	public class LengthDensityProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the LengthDensity
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of LengthDensity property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// LENGTHDENSITY must be registered in the shared holder before any instance is built.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.MASS_PER_LENGTH];
		/// <summary>
		/// Starts empty; conversion ratios come from the base class or later filling.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the length density range in the Unit enum; must match the enum and not overlap.
		/// </summary>
		private const int _startUnitEnumInterval = 1300;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LengthDensityProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public LengthDensityProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LengthDensityProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public LengthDensityProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.MASS_PER_LENGTH, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LengthDensityProperty"/> class.
		/// </summary>
		public LengthDensityProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so the caller's copy stays separate.
		/// </summary>
		internal LengthDensityProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.MASS_PER_LENGTH, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so this property owns its Property.
		/// </summary>
		internal LengthDensityProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value is stored before the unit is assigned.
		/// </summary>
		internal LengthDensityProperty(PropertyValue value, Unit unit)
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
			// Independent copy with the current value and unit.
			return new LengthDensityProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to LengthDensityProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator LengthDensityProperty(string value)
		{
			// Lets a string be assigned where a LengthDensityProperty is expected.
			return new LengthDensityProperty(value);
		}

		/// <summary>
		/// Sum of two LengthDensity properties
		/// </summary>
		/// <param name="property1">First LengthDensity property for sum operation</param>
		/// <param name="property2">Second LengthDensity property for sum operation</param>
		/// <returns></returns>
		public static LengthDensityProperty operator +(LengthDensityProperty property1, LengthDensityProperty property2)
		{
			// Null instead of an exception when the base returns another type.
			return SumProperties(property1, property2) as LengthDensityProperty;
		}

		/// <summary>
		/// Subtract of two LengthDensity properties
		/// </summary>
		/// <param name="property1">First LengthDensity property for subtract operation</param>
		/// <param name="property2">Second LengthDensity property for subtract operation</param>
		/// <returns></returns>
		public static LengthDensityProperty operator -(LengthDensityProperty property1, LengthDensityProperty property2)
		{
			// Null if the base result is not a LengthDensityProperty.
			return SubtractProperties(property1, property2) as LengthDensityProperty;
		}

		#endregion Operators
	}
}
