using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Flow class
	/// </summary>
	public class FlowProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Flow
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Flow property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// FLOW must be registered in the shared holder before any instance is created.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.FLOW];
		/// <summary>
		/// Empty; ratios must be provided by the base class or later.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// First Unit enum value for flow; must match the enum layout.
		/// </summary>
		private const int _startUnitEnumInterval = 1000;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FlowProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public FlowProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FlowProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public FlowProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.FLOW, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FlowProperty"/> class.
		/// </summary>
		public FlowProperty()
		{
		}

		/// <summary>
		/// The holder is cloned to keep it separate from the caller's.
		/// </summary>
		internal FlowProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.FLOW, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the given Property is not shared.
		/// </summary>
		internal FlowProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// Unit is set after the value it applies to.
		/// </summary>
		internal FlowProperty(PropertyValue value, Unit unit)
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
			// Separate copy carrying the same value and unit.
			return new FlowProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to FlowProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator FlowProperty(string value)
		{
			// Lets a string stand in for a FlowProperty.
			return new FlowProperty(value);
		}

		/// <summary>
		/// Sum of two Flow properties
		/// </summary>
		/// <param name="property1">First Flow property for sum operation</param>
		/// <param name="property2">Second Flow property for sum operation</param>
		/// <returns></returns>
		public static FlowProperty operator +(FlowProperty property1, FlowProperty property2)
		{
			// "as" returns null when the base result is another type.
			return SumProperties(property1, property2) as FlowProperty;
		}

		/// <summary>
		/// Subtract of two Flow properties
		/// </summary>
		/// <param name="property1">First Flow property for subtract operation</param>
		/// <param name="property2">Second Flow property for subtract operation</param>
		/// <returns></returns>
		public static FlowProperty operator -(FlowProperty property1, FlowProperty property2)
		{
			// Null if the base result is not a FlowProperty.
			return SubtractProperties(property1, property2) as FlowProperty;
		}

		#endregion Operators
	}
}
