using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents the property in the Volume class
	/// </summary>
	public class VolumeProperty : UnitClassProperty
	{
		#region Protected properties

		/// <summary>
		/// Gets unit class of the Volume
		/// </summary>
		protected override UnitClass UnitClass => _unitClass;

		/// <summary>
		/// Gets dictionary with ratios to other units (of the specific UnitClass)
		/// ex. Ratios(Unit.Kilogram) has 1000 and Ratios(Unit.Gram) has 1
		/// </summary>
		protected override Dictionary<Unit, double> Ratios => _ratios;

		/// <summary>
		/// Gets interval representing enum range of Volume property
		/// </summary>
		protected override int StartUnitEnumInterval => _startUnitEnumInterval;

		#endregion Protected properties

		#region Private properties

		/// <summary>
		/// VOLUME must be present in the shared holder, or construction fails here.
		/// </summary>
		private readonly UnitClass _unitClass = QUADATO.Harness.Common.Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.VOLUME];
		/// <summary>
		/// Empty; ratios must come from the base class or be added later.
		/// </summary>
		private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

		/// <summary>
		/// Volume starts far above the other ranges shown; it must still match the enum layout.
		/// </summary>
		private const int _startUnitEnumInterval = 2700;

		#endregion Private properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeProperty"/> class with the <see cref="Unit"/>
		/// and chosen property value.
		/// </summary>
		/// <param name="value">Value of the property in specified <see cref="Unit"/></param>
		/// <param name="unit">Custom specific <see cref="Unit"/></param>
		public VolumeProperty(double value, Unit unit)
			: base(value, unit)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeProperty"/> class.
		/// This constructor should be used to initialize property from MultiLanguage string.
		/// </summary>
		/// /// <param name="value">MultiLanguage string initialization value.</param>
		public VolumeProperty(string value)
			: base(new Core.Props.Property(UNIT_CLASS.VOLUME, new ValueHolder(value)), isMultiLanguageString: true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeProperty"/> class.
		/// </summary>
		public VolumeProperty()
		{
		}

		/// <summary>
		/// Cloning keeps the caller's holder out of this property.
		/// </summary>
		internal VolumeProperty(ValueHolder valueHolder)
			: base(new Core.Props.Property(UNIT_CLASS.VOLUME, valueHolder.Clone()))
		{
		}

		/// <summary>
		/// Cloned so the source Property is not shared.
		/// </summary>
		internal VolumeProperty(Core.Props.Property hpdProperty)
			: base(hpdProperty.Clone())
		{
		}

		/// <summary>
		/// The unit is set after the value it labels.
		/// </summary>
		internal VolumeProperty(PropertyValue value, Unit unit)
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
			return new VolumeProperty(this.Value, this.Unit);
		}

		#endregion Internal methods

		#region Operators

		/// <summary>
		/// Implicit cast from string type to VolumeProperty type
		/// </summary>
		/// /// <param name="value">MultiLanguage string for which object would be created.</param>
		public static implicit operator VolumeProperty(string value)
		{
			// Allows a string to be used as a VolumeProperty.
			return new VolumeProperty(value);
		}

		/// <summary>
		/// Sum of two Volume properties
		/// </summary>
		/// <param name="property1">First Volume property for sum operation</param>
		/// <param name="property2">Second Volume property for sum operation</param>
		/// <returns></returns>
		public static VolumeProperty operator +(VolumeProperty property1, VolumeProperty property2)
		{
			// "as" yields null when the base result is another type.
			return SumProperties(property1, property2) as VolumeProperty;
		}

		/// <summary>
		/// Subtract of two Volume properties
		/// </summary>
		/// <param name="property1">First Volume property for subtract operation</param>
		/// <param name="property2">Second Volume property for subtract operation</param>
		/// <returns></returns>
		public static VolumeProperty operator -(VolumeProperty property1, VolumeProperty property2)
		{
			// Null when the base result is not a VolumeProperty.
			return SubtractProperties(property1, property2) as VolumeProperty;
		}

		#endregion Operators
	}
}
