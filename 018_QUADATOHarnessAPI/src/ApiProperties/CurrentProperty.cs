using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Current class
	/// </summary>
	public class CurrentProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Current
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Current property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// CURRENT must be present in the shared holder, or construction fails here.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.CURRENT];
		/// <summary>
		/// Empty here; ratios come from the base class or later filling.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the Unit enum range for current; must match the enum and not overlap others.
		/// </summary>
		private const int _startUnitEnumInterval = 700;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public CurrentProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public CurrentProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.CURRENT, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentProperty"/> class.
		/// </summary>
		public CurrentProperty()
		{
		}

		/// <summary>
		/// Cloning the holder stops the caller's later changes from reaching this property.
		/// </summary>
		internal CurrentProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.CURRENT, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the given Property is not shared.
		/// </summary>
		internal CurrentProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value first, then unit, so the unit labels the stored value.
		/// </summary>
		internal CurrentProperty(PropertyValue value, Unit unit)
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
			// Separate copy with the same value and unit.
			return new CurrentProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to CurrentProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator CurrentProperty(string value)
		{
			// Allows plain strings to be assigned as CurrentProperty.
			return new CurrentProperty(value);
		}

		/// <summary>
		/// Sum of two Current properties
		/// </summary>
		/// <param name="property1">First Current property for sum operation</param>
		/// <param name="property2">Second Current property for sum operation</param>
		/// <returns></returns>
		public static CurrentProperty operator +(CurrentProperty property1, CurrentProperty property2)
		{
			// Null, not an exception, if the base returns another type.
			return SumProperties(property1, property2) as CurrentProperty;
		}

		/// <summary>
		/// Subtract of two Current properties
		/// </summary>
		/// <param name="property1">First Current property for subtract operation</param>
		/// <param name="property2">Second Current property for subtract operation</param>
		/// <returns></returns>
		public static CurrentProperty operator -(CurrentProperty property1, CurrentProperty property2)
		{
			// Returns null when the base result is not a CurrentProperty.
			return SubtractProperties(property1, property2) as CurrentProperty;
		}

		#endregion Operators
	}
}
