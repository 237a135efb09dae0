using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Capacitance class
	/// </summary>
	public class CapacitanceProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Capacitance
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Capacitance property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// CAPACITY must be registered in the shared holder before any instance is built, or the
		/// lookup fails.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.CAPACITY];
		/// <summary>
		/// Empty here; conversion ratios must come from the base class or be filled later.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// First Unit enum value for capacitance; it must agree with the enum and stay apart from
		/// other classes' ranges.
		/// </summary>
		private const int _startUnitEnumInterval = 400;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CapacitanceProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public CapacitanceProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CapacitanceProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public CapacitanceProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.CAPACITY, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CapacitanceProperty"/> class.
		/// </summary>
		public CapacitanceProperty()
		{
		}

		/// <summary>
		/// Cloning the holder keeps the caller's later edits out of this property.
		/// </summary>
		internal CapacitanceProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.CAPACITY, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the source Property is not shared.
		/// </summary>
		internal CapacitanceProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value first, then unit, so the unit is attached to the stored value.
		/// </summary>
		internal CapacitanceProperty(PropertyValue value, Unit unit)
		{
			// No default-unit override exists in this class, so the base class decides the unit
			// for string input.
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
			// Makes a separate copy from the current value and unit.
			return new CapacitanceProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to CapacitanceProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator CapacitanceProperty(string value)
		{
			// Lets plain strings be assigned wherever a CapacitanceProperty is expected.
			return new CapacitanceProperty(value);
		}

		/// <summary>
		/// Sum of two Capacitance properties
		/// </summary>
		/// <param name="property1">First Capacitance property for sum operation</param>
		/// <param name="property2">Second Capacitance property for sum operation</param>
		/// <returns></returns>
		public static CapacitanceProperty operator +(CapacitanceProperty property1, CapacitanceProperty property2)
		{
			// "as" turns a mismatched base result into null rather than an exception.
			return SumProperties(property1, property2) as CapacitanceProperty;
		}

		/// <summary>
		/// Subtract of two Capacitance properties
		/// </summary>
		/// <param name="property1">First Capacitance property for subtract operation</param>
		/// <param name="property2">Second Capacitance property for subtract operation</param>
		/// <returns></returns>
		public static CapacitanceProperty operator -(CapacitanceProperty property1, CapacitanceProperty property2)
		{
			// Returns null if the base result is not a CapacitanceProperty.
			return SubtractProperties(property1, property2) as CapacitanceProperty;
		}

		#endregion Operators
	}
}
