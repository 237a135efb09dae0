using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Angle class
	/// </summary>
	public class AngleProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Angle
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Angle property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// The unit class is looked up once per instance from the shared holder, so ANGLE must
		/// already be registered there or construction fails.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.ANGLE];
		/// <summary>
		/// Left empty here, so any ratio this type uses must come from the base class or be added
		/// at run time.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the Unit enum values that belong to angles; it must match the enum layout and
		/// not overlap another class's start.
		/// </summary>
		private const int _startUnitEnumInterval = 200;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public AngleProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public AngleProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.ANGLE, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleProperty"/> class.
		/// </summary>
		public AngleProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so later changes to the caller's holder do not reach this property.
		/// </summary>
		internal AngleProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.ANGLE, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so this property never shares its Property with the caller.
		/// </summary>
		internal AngleProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// The value is set before the unit, so the unit assignment applies to the value already
		/// stored.
		/// </summary>
		internal AngleProperty(PropertyValue value, Unit unit)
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
			// Copies value and unit only, giving a new independent AngleProperty.
			return new AngleProperty(this.Value, this.Unit);
		}

		/// <summary>
		/// Sets default Unit of Angle
		/// </summary>
		/// <param name="valueHolder">Value and unit of property</param>
		protected override void SetupDefaultUnit(ValueHolder valueHolder)
		{
			// Angles always default to radians, whatever unit the holder carries.
			Unit = Unit.Radian;
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to AngleProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator AngleProperty(string value)
		{
			// A null string still reaches the string constructor; the result depends on how
			// ValueHolder reads it.
			return new AngleProperty(value);
		}

		/// <summary>
		/// Sum of two Angle properties
		/// </summary>
		/// <param name="property1">First Angle property for sum operation</param>
		/// <param name="property2">Second Angle property for sum operation</param>
		/// <returns></returns>
		public static AngleProperty operator +(AngleProperty property1, AngleProperty property2)
		{
			// The cast with "as" yields null if the base returns another type rather than
			// throwing.
			return SumProperties(property1, property2) as AngleProperty;
		}

		/// <summary>
		/// Subtract of two Angle properties
		/// </summary>
		/// <param name="property1">First Angle property for subtract operation</param>
		/// <param name="property2">Second Angle property for subtract operation</param>
		/// <returns></returns>
		public static AngleProperty operator -(AngleProperty property1, AngleProperty property2)
		{
			// Yields null instead of throwing if the base result is not an AngleProperty.
			return SubtractProperties(property1, property2) as AngleProperty;
		}

		#endregion Operators
	}
}
