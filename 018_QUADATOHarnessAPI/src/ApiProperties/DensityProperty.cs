using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Density class
	/// </summary>
	public class DensityProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Density
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Density property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// DENSITY must be registered in the shared holder before any instance is built.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.DENSITY];
		/// <summary>
		/// Starts empty; conversion ratios must be supplied elsewhere.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// First Unit enum value for density; keep in step with the enum layout.
		/// </summary>
		private const int _startUnitEnumInterval = 800;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DensityProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public DensityProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DensityProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public DensityProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.DENSITY, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DensityProperty"/> class.
		/// </summary>
		public DensityProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so the caller's copy stays independent.
		/// </summary>
		internal DensityProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.DENSITY, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned to keep the source Property unshared.
		/// </summary>
		internal DensityProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// The unit is assigned after the value it describes.
		/// </summary>
		internal DensityProperty(PropertyValue value, Unit unit)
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
			return new DensityProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to DensityProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator DensityProperty(string value)
		{
			// Lets a string be used as a DensityProperty.
			return new DensityProperty(value);
		}

		/// <summary>
		/// Sum of two Density properties
		/// </summary>
		/// <param name="property1">First Density property for sum operation</param>
		/// <param name="property2">Second Density property for sum operation</param>
		/// <returns></returns>
		public static DensityProperty operator +(DensityProperty property1, DensityProperty property2)
		{
			// "as" yields null if the base result has another type.
			return SumProperties(property1, property2) as DensityProperty;
		}

		/// <summary>
		/// Subtract of two Density properties
		/// </summary>
		/// <param name="property1">First Density property for subtract operation</param>
		/// <param name="property2">Second Density property for subtract operation</param>
		/// <returns></returns>
		public static DensityProperty operator -(DensityProperty property1, DensityProperty property2)
		{
			// Null when the base result is not a DensityProperty.
			return SubtractProperties(property1, property2) as DensityProperty;
		}

		#endregion Operators
	}
}
