using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Force class
	/// </summary>
	public class ForceProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Force
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Force property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// FORCE must be in the shared holder, or construction fails at this lookup.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.FORCE];
		/// <summary>
		/// Starts empty; ratios come from elsewhere.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the force range in the Unit enum; keep it apart from neighbouring ranges.
		/// </summary>
		private const int _startUnitEnumInterval = 1100;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ForceProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public ForceProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ForceProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public ForceProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.FORCE, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ForceProperty"/> class.
		/// </summary>
		public ForceProperty()
		{
		}

		/// <summary>
		/// Cloning keeps the caller's holder independent of this property.
		/// </summary>
		internal ForceProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.FORCE, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the source Property is not shared.
		/// </summary>
		internal ForceProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Value first, unit second.
		/// </summary>
		internal ForceProperty(PropertyValue value, Unit unit)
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
			// Independent copy with the same value and unit.
			return new ForceProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to ForceProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator ForceProperty(string value)
		{
			// Lets a string be assigned as a ForceProperty.
			return new ForceProperty(value);
		}

		/// <summary>
		/// Sum of two Force properties
		/// </summary>
		/// <param name="property1">First Force property for sum operation</param>
		/// <param name="property2">Second Force property for sum operation</param>
		/// <returns></returns>
		public static ForceProperty operator +(ForceProperty property1, ForceProperty property2)
		{
			// Null, not an exception, when the base returns another type.
			return SumProperties(property1, property2) as ForceProperty;
		}

		/// <summary>
		/// Subtract of two Force properties
		/// </summary>
		/// <param name="property1">First Force property for subtract operation</param>
		/// <param name="property2">Second Force property for subtract operation</param>
		/// <returns></returns>
		public static ForceProperty operator -(ForceProperty property1, ForceProperty property2)
		{
			// Null if the base result is not a ForceProperty.
			return SubtractProperties(property1, property2) as ForceProperty;
		}

		#endregion Operators
	}
}
