/*
 * Pairs a float value with an integer unit ID and converts implicitly to float and to and from
 * ValueHolder. Text output goes through a Property so the value is shown in its unit, while the
 * parameterless ToString gives a culture-invariant form.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Extensions;
using System.Globalization;

namespace QUADATO.Harness.Core.Props
{
	[SerializedClass("vhl")]
	public struct ValueHolderLight
	{
		public float SIValue;
		public int Unit;

		public ValueHolderLight(float val, UNIT unit)
			: this(val, (int)unit)
		{ }

		public ValueHolderLight(float val, int unit)
		{
			SIValue = val;
			Unit = unit;
		}

		/// <summary>
		/// Drops the unit.
		/// </summary>
		public static implicit operator float(ValueHolderLight vh)
		{
			return vh.SIValue;
		}

		/// <summary>
		/// Narrows NumVal from double to float.
		/// </summary>
		public static implicit operator ValueHolderLight(ValueHolder v)
		{
			return new ValueHolderLight((float)v.NumVal, v.UNIT);
		}

		public static implicit operator ValueHolder(ValueHolderLight v)
		{
			return new ValueHolder(v.SIValue, v.Unit);
		}

		/// <summary>
		/// Converts value from unitSrc with the class's ValueFromUnit and stores unitFinal as the
		/// unit; the three-argument overload keeps unitSrc.
		/// </summary>
		public static ValueHolderLight FromUnit(float value, UNIT_CLASS unitclass, UNIT unitSrc, UNIT unitFinal)
		{
			return new ValueHolderLight((float)unitclass.ToUnitClass().ValueFromUnit(value, unitSrc), unitFinal);
		}

		public static ValueHolderLight FromUnit(float value, UNIT_CLASS unitclass, UNIT unitSrc)
		{
			return FromUnit(value, unitclass, unitSrc, unitSrc);
		}

		public string ToString(UNIT_CLASS unitclass)
		{
			var p = new Property(unitclass, new ValueHolder(SIValue, Unit));
			return p.GetDisplayValue();
		}

		/// <summary>
		/// Writes this unit and value into the passed Property, so the caller's Property keeps them
		/// after the call.
		/// </summary>
		public string ToString(Property p)
		{
			p.ValueHolder.UNIT = Unit;
			p.Set(SIValue);
			return p.GetDisplayValue();
		}

		/// <summary>
		/// For example, 1.5 with unit 3 gives "1.5 [3]".
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", SIValue, Unit);
		}

		public ValueHolderLight Clone() => new ValueHolderLight(SIValue, Unit);
	}
}
