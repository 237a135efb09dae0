/*
 * Converts typed text into length, angle and plain numbers, and formats numbers with a unit for
 * display. Length and angle work goes through two lazily created Property converters shared by
 * every caller, so each parse or format replaces the converter's ValueHolder before its result is
 * read. The Parse methods wrap the Try methods and add a warning dialog on failure. The
 * ValueToString family looks up the target unit, scales the value by its Ratio, then optionally
 * appends the unit name and trims the number to a maximum length.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Props
{
	public static class ConvertProp
	{
		/// <summary>
		/// Backing fields for the converters below; each is created on first use and never reset
		/// here.
		/// </summary>
		private static Property _length;
		private static Property _angle;

		private static Property LengthConverter
		{
			get
			{
				if (_length == null)
					_length = new Property(UNIT_CLASS.LENGTH, "PropConvLength", PROP_TYPE.DOUBLE, false);
				return _length;
			}
		}

		private static Property AngleCoverter
		{
			get
			{
				if (_angle == null)
					_angle = new Property(UNIT_CLASS.ANGLE, "PropConvAngle", PROP_TYPE.DOUBLE, false);
				return _angle;
			}
		}

		/// <summary>
		/// Same result as TryParseLength, but a failed parse also shows an OK warning with the
		/// "CannotParse" key.
		/// </summary>
		public static bool ParseLength(string text, out float distance, out int unit)
		{
			var ret = TryParseLength(text, out distance, out unit);
			if (!ret)
			{
				FlexMessageBox.Warning(FlexMessageBox.Buttons.OK, "CannotParse");
			}
			return ret;
		}

		public static bool ParseLength(string text, out float distance)
		{
			return ParseLength(text, out distance, out var _);
		}

		/// <summary>
		/// An empty string succeeds with distance 0 and the settings' default length unit; a failed
		/// parse returns false with those same defaults. On success the number and the unit the
		/// text was written in are read back from the shared converter right after Parse, before
		/// anything else can reuse it.
		/// </summary>
		public static bool TryParseLength(string text, out float distance, out int unit)
		{
			distance = 0;
			unit = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
			if (text != "")
			{
				if (LengthConverter.Parse(text))
				{
					distance = (float)LengthConverter.ValueHolder.NumVal;
					unit = LengthConverter.ValueHolder.UNIT;
					return true;
				}
			}
			else
				return true;

			return false;
		}

		public static bool ParseAngle(string text, out float angle, out int unit)
		{
			var ret = TryParseAngle(text, out angle, out unit);
			if (!ret)
			{
				FlexMessageBox.Warning(FlexMessageBox.Buttons.OK, "CannotParse");
			}
			return ret;
		}

		public static bool ParseAngle(string text, out float angle)
		{
			return ParseAngle(text, out angle, out var _);
		}

		/// <summary>
		/// Mirrors TryParseLength for angles, using the angle converter and the default angle unit.
		/// </summary>
		public static bool TryParseAngle(string text, out float angle, out int unit)
		{
			angle = 0;
			unit = Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.ANGLE);
			if (text != "")
			{
				if (AngleCoverter.Parse(text))
				{
					angle = (float)AngleCoverter.ValueHolder.NumVal;
					unit = AngleCoverter.ValueHolder.UNIT;
					return true;
				}
			}
			else
				return true;

			return false;
		}

		/// <summary>
		/// Truncates toward zero after parsing as a float: "2.9" gives 2 and "-2.9" gives -2; an
		/// empty string gives 0 and true.
		/// </summary>
		public static bool ParseInt(string text, out int number)
		{
			float f = 0;
			number = 0;
			if (!ParseSingle(text, ref f))
				return false;
			number = (int)f;
			return true;
		}

		/// <summary>
		/// Parses with the current culture first; if that throws, every '.' becomes ',' and the
		/// parse is retried, and a second failure returns false. An empty string sets 0 and
		/// succeeds, while a null text fails in both tries and returns false.
		/// </summary>
		public static bool ParseSingle(string text, ref float number)
		{
			if (text != string.Empty)
			{
				// First Try in System Setting
				try
				{
					number = (float)double.Parse(text);
					return true;
				}
				catch
				{
					try
					{
						number = (float)double.Parse(text.Replace('.', ','));
						return true;
					}
					catch
					{
						return false;
					}
				}
			}
			else
			{
				number = 0;
				return true;
			}
		}

		/// <summary>
		/// Replaces the shared length converter's ValueHolder, so the converter keeps this holder
		/// until the next parse or format.
		/// </summary>
		public static string GetStringFromLength(ValueHolder vh)
		{
			LengthConverter.ValueHolder = vh.Clone();
			return LengthConverter.GetDisplayValue();
		}

		public static string GetStringFromAngle(ValueHolder vh)
		{
			AngleCoverter.ValueHolder = vh.Clone();
			return AngleCoverter.GetDisplayValue();
		}

		/// <summary>
		/// String-class values return the stored text; every other class is formatted from NumVal,
		/// narrowed to float, in the holder's own unit.
		/// </summary>
		public static string ValueToString(this ValueHolder vh, UNIT_CLASS uc)
		{
			if (uc == UNIT_CLASS.STRING)
				return vh.StrVal;
			else
				return ValueToString((float)vh.NumVal, uc, vh.UNIT);
		}

		/// <summary>
		/// The named addUnit argument selects the overload that takes the bool before unit and
		/// strLen.
		/// </summary>
		public static string ValueToString(float val, UNIT_CLASS uc, int? unit = null, int? strLen = int.MaxValue,
			bool includeUnit = true)
		{
			return ValueToString(val, uc, addUnit: includeUnit, unit, strLen);
		}

		/// <summary>
		/// UNIT_CLASS.NONE yields an empty string; other classes are scaled, rounded and then
		/// trimmed by the private overload.
		/// </summary>
		public static string ValueToString(float val, UNIT_CLASS uc, bool addUnit, int? unit = null,
			int? strLen = int.MaxValue)
		{
			if (uc == UNIT_CLASS.NONE)
				return string.Empty;
			else
				return ValueToString(ValueToStringAndUnit(val, uc, unit), addUnit, strLen);
		}
		public static string ValueToStringWithoutRounding(float val, UNIT_CLASS uc, int? unit = null, int? strLen = int.MaxValue,
			bool includeUnit = true)
		{
			return ValueToStringWithoutRounding(val, uc, includeUnit, unit, strLen);
		}

		public static string ValueToStringWithoutRounding(float val, UNIT_CLASS uc, bool addUnit, int? unit = null,
			int? strLen = int.MaxValue)
		{
			if (uc == UNIT_CLASS.NONE)
				return string.Empty;
			else
				return ValueToString(ValueToStringAndUnitWithoutRounding(val, uc, unit), addUnit, strLen);
		}
		
		/// <summary>
		/// Trims only the number so the unit text is never cut: with "12.345", " mm" and strLen 8
		/// the total 9 exceeds 8, so the number becomes "12.34" and the result is "12.34 mm". The
		/// unit length is reserved even when addUnit is false, a null strLen compares as false and
		/// disables trimming, and Substring needs strLen to be at least the unit length.
		/// </summary>
		private static string ValueToString(Pair<string, string> valueAndUnit, bool addUnit,
			int? strLen = int.MaxValue)
		{
			var valueLength = valueAndUnit.First.Length;
			var unitLength = valueAndUnit.Second.Length;
			var length = valueLength + unitLength;
			if (length > strLen)
			{
				valueAndUnit.First = valueAndUnit.First.Substring(0, strLen.Value - unitLength);
			}
			if (addUnit)
			{
				return valueAndUnit.First + valueAndUnit.Second;
			}
			else
			{
				return valueAndUnit.First;
			}
		}

		/// <summary>
		/// Like ValueToStringAndUnit, but multiplies in decimal and drops trailing zeros instead of
		/// rounding; Ratio 1000 and val 0.0125 give the product 12.5.
		/// </summary>
		private static Pair<string, string> ValueToStringAndUnitWithoutRounding(float val, UNIT_CLASS uc, int? unit = null)
		{
			var units = uc.ToUnitClass().Units;
			var targetUnit = units[unit ?? Settings.Settings.GetUnits().GetDefaultUnit(uc)];
			string roundedValue;
			if (uc == UNIT_CLASS.AREA && targetUnit.UnitID == UNIT.AWG)
			{
				roundedValue = val.CSAToAWGString();
			}
			else
			{
				roundedValue = ((decimal)targetUnit.Ratio * (decimal)val).ToStringWithoutTrailingZeroes();
			}
			return new Pair<string, string>(roundedValue, " " + targetUnit.Name);
		}


		/// <summary>
		/// A null unit means the class's default unit from settings, and the unit name gets a
		/// leading space for concatenation. Area values in AWG bypass the Ratio and go through
		/// CSAToAWGString; all others are multiplied by the unit's Ratio and rounded.
		/// </summary>
		private static Pair<string, string> ValueToStringAndUnit(float val, UNIT_CLASS uc, int? unit = null)
		{
			var units = uc.ToUnitClass().Units;
			var targetUnit = units[unit ?? Settings.Settings.GetUnits().GetDefaultUnit(uc)];
			string roundedValue;
			if (uc == UNIT_CLASS.AREA && targetUnit.UnitID == UNIT.AWG)
			{
				roundedValue = val.CSAToAWGString();
			}
			else
			{
				roundedValue = Utils.Utils.RoundedValue(targetUnit.Ratio * val);
			}
			return new Pair<string, string>(roundedValue, " " + targetUnit.Name);
		}

		/// <summary>
		/// Double-precision variant that always appends the unit and never trims the number.
		/// </summary>
		public static string ValueToStringD(double val, UNIT_CLASS uc, int? unit = null)
		{
			if (uc == UNIT_CLASS.NONE)
				return string.Empty;
			else
			{
				var units = uc.ToUnitClass().Units;
				var targetUnit = units[unit ?? Settings.Settings.GetUnits().GetDefaultUnit(uc)];

				return Utils.Utils.RoundedValue(targetUnit.Ratio * val) + " " + targetUnit.Name;
			}
		}
	}
}
