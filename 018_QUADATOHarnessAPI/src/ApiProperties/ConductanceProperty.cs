using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Conductance class
	/// </summary>
	public class ConductanceProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Conductance
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Conductance property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// CONDUCTANCE must already be in the shared holder, or building any instance fails at this
		/// lookup.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.CONDUCTANCE];
		/// <summary>
		/// Starts empty; ratios used for conversion come from elsewhere.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Start of the Unit enum range for conductance; must match the enum and not overlap
		/// neighbours.
		/// </summary>
		private const int _startUnitEnumInterval = 500;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConductanceProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public ConductanceProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConductanceProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public ConductanceProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.CONDUCTANCE, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConductanceProperty"/> class.
		/// </summary>
		public ConductanceProperty()
		{
		}

		/// <summary>
		/// The holder is cloned so the caller keeps sole ownership of the original.
		/// </summary>
		internal ConductanceProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.CONDUCTANCE, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned to avoid sharing the given Property.
		/// </summary>
		internal ConductanceProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// The unit is set after the value so it applies to what was just stored.
		/// </summary>
		internal ConductanceProperty(PropertyValue value, Unit unit)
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
			// New independent instance with the same value and unit.
			return new ConductanceProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to ConductanceProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator ConductanceProperty(string value)
		{
			// Lets a string be used directly as a ConductanceProperty.
			return new ConductanceProperty(value);
		}

		/// <summary>
		/// Sum of two Conductance properties
		/// </summary>
		/// <param name="property1">First Conductance property for sum operation</param>
		/// <param name="property2">Second Conductance property for sum operation</param>
		/// <returns></returns>
		public static ConductanceProperty operator +(ConductanceProperty property1, ConductanceProperty property2)
		{
			// Null comes back, not an exception, if the base returns another type.
			return SumProperties(property1, property2) as ConductanceProperty;
		}

		/// <summary>
		/// Subtract of two Conductance properties
		/// </summary>
		/// <param name="property1">First Conductance property for subtract operation</param>
		/// <param name="property2">Second Conductance property for subtract operation</param>
		/// <returns></returns>
		public static ConductanceProperty operator -(ConductanceProperty property1, ConductanceProperty property2)
		{
			// Null if the base result is not a ConductanceProperty.
			return SubtractProperties(property1, property2) as ConductanceProperty;
		}

		#endregion Operators
	}
}
