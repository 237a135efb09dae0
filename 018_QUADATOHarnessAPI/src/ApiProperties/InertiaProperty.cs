using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Inertia class
	/// </summary>
	public class InertiaProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Inertia
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Inertia property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// INERTIA must already be registered in the shared holder.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.INERTIA];
		/// <summary>
		/// Empty here; ratios are supplied by the base class or later.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// First Unit enum value for inertia; must agree with the enum layout.
		/// </summary>
		private const int _startUnitEnumInterval = 1200;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InertiaProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public InertiaProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InertiaProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public InertiaProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.INERTIA, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InertiaProperty"/> class.
		/// </summary>
		public InertiaProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so later caller changes do not leak in.
		/// </summary>
		internal InertiaProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.INERTIA, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned to avoid sharing the given Property.
		/// </summary>
		internal InertiaProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// The unit is set after the stored value.
		/// </summary>
		internal InertiaProperty(PropertyValue value, Unit unit)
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
			// New copy with the same value and unit.
			return new InertiaProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to InertiaProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator InertiaProperty(string value)
		{
			// Allows a string to be used as an InertiaProperty.
			return new InertiaProperty(value);
		}

		/// <summary>
		/// Sum of two Inertia properties
		/// </summary>
		/// <param name="property1">First Inertia property for sum operation</param>
		/// <param name="property2">Second Inertia property for sum operation</param>
		/// <returns></returns>
		public static InertiaProperty operator +(InertiaProperty property1, InertiaProperty property2)
		{
			// "as" gives null if the base result has another type.
			return SumProperties(property1, property2) as InertiaProperty;
		}

		/// <summary>
		/// Subtract of two Inertia properties
		/// </summary>
		/// <param name="property1">First Inertia property for subtract operation</param>
		/// <param name="property2">Second Inertia property for subtract operation</param>
		/// <returns></returns>
		public static InertiaProperty operator -(InertiaProperty property1, InertiaProperty property2)
		{
			// Null when the base result is not an InertiaProperty.
			return SubtractProperties(property1, property2) as InertiaProperty;
		}

		#endregion Operators
	}
}
