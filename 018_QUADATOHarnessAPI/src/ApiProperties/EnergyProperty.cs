using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Energy class
	/// </summary>
	public class EnergyProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Energy
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Energy property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// ENERGY must already be in the shared holder, or this lookup fails at construction.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.ENERGY];
		/// <summary>
		/// Empty here; ratios come from the base class or are added later.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the energy range in the Unit enum; must not overlap other classes.
		/// </summary>
		private const int _startUnitEnumInterval = 900;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EnergyProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public EnergyProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnergyProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public EnergyProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.ENERGY, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnergyProperty"/> class.
		/// </summary>
		public EnergyProperty()
		{
		}

		/// <summary>
		/// Cloned so the caller's holder is not shared.
		/// </summary>
		internal EnergyProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.ENERGY, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so this property owns its own Property.
		/// </summary>
		internal EnergyProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value is stored before the unit is set.
		/// </summary>
		internal EnergyProperty(PropertyValue value, Unit unit)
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
			// New independent copy with the same value and unit.
			return new EnergyProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to EnergyProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator EnergyProperty(string value)
		{
			// Allows assigning a string to an EnergyProperty.
			return new EnergyProperty(value);
		}

		/// <summary>
		/// Sum of two Energy properties
		/// </summary>
		/// <param name="property1">First Energy property for sum operation</param>
		/// <param name="property2">Second Energy property for sum operation</param>
		/// <returns></returns>
		public static EnergyProperty operator +(EnergyProperty property1, EnergyProperty property2)
		{
			// Null instead of an exception if the base returns another type.
			return SumProperties(property1, property2) as EnergyProperty;
		}

		/// <summary>
		/// Subtract of two Energy properties
		/// </summary>
		/// <param name="property1">First Energy property for subtract operation</param>
		/// <param name="property2">Second Energy property for subtract operation</param>
		/// <returns></returns>
		public static EnergyProperty operator -(EnergyProperty property1, EnergyProperty property2)
		{
			// Null when the base result is not an EnergyProperty.
			return SubtractProperties(property1, property2) as EnergyProperty;
		}

		#endregion Operators
	}
}
