/*
 * Identifies a pin by five optional strings, which are persisted through the serialization
 * attributes. Pins compare either strictly on all five or, by pin type, on the connection point
 * designation plus at most one more field. Level comparison trims both sides, and the pin-type
 * path treats empty, whitespace and integer-zero levels as equal. ComposePinNameAsUniqueString
 * joins four of the fields into one key, and PinIdList adds nothing to List beyond being marked
 * for serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("pinidcl")]
	public class PinID : IEquatable<PinID>, ICloneable
	{
		/// <summary>
		/// Passed to every Match call, so all field comparisons are case-sensitive; only Level is
		/// trimmed first.
		/// </summary>
		private const bool CaseSensitive = true;

		[Serialized("pinlvl")]
		private string _level;

		[Serialized("pinplgdt")]
		private string _plugDt;

		[Serialized("pinconcoilindex")]
		private string _contactCoilIndex;

		[Serialized("pintpd")]
		private string _terminalPinDesignation;

		[Serialized("pincpdstr")]
		private string _connectionPointDesignationString;

		public string Level
		{
			get { return _level; }
			set { _level = value; }
		}

		public string PlugDt
		{
			get { return _plugDt; }
			set { _plugDt = value; }
		}

		public string ContactCoilIndex
		{
			get { return _contactCoilIndex; }
			set { _contactCoilIndex = value; }
		}

		public string TerminalPinDesignation
		{
			get { return _terminalPinDesignation; }
			set { _terminalPinDesignation = value; }
		}

		public string ConnectionPointDesignationString
		{
			get { return _connectionPointDesignationString; }
			set { _connectionPointDesignationString = value; }
		}

		public PinID()
		{ }

		public PinID(string terminalPinDesignation, string plugDt, string contactCoilIndex, string level, string connectionPointDesignations = null)
		{
			Level = level;
			PlugDt = plugDt;
			ContactCoilIndex = contactCoilIndex;
			TerminalPinDesignation = terminalPinDesignation;
			ConnectionPointDesignationString = connectionPointDesignations;
		}

		/// <summary>
		/// Joins terminal pin, connection point, plug and level in that order, with the configured
		/// separator between items but not after the last, and leaves ContactCoilIndex out. Null
		/// items add nothing but keep their separators. Example: "A1", null, "X2", "0" with
		/// separator "." gives "A1..X2.0".
		/// </summary>
		public string ComposePinNameAsUniqueString()
		{
			var fullPinNameSeparator = Settings.Settings.Common.FullPinNameSeparator;

			var pinNameItems = new List<string>
			{
				TerminalPinDesignation,
				ConnectionPointDesignationString,
				PlugDt,
				Level
			};

			var pinNameBuilder = new StringBuilder();
			for (var i = 0; i < pinNameItems.Count; i++)
			{
				pinNameBuilder.Append(pinNameItems[i]);

				if (pinNameItems.Count > i + 1)
				{
					pinNameBuilder.Append(fullPinNameSeparator);
				}
			}

			return pinNameBuilder.ToString();
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Requires the exact PinID type, so an instance of a subclass never equals a PinID
			// through this overload.
			if (obj.GetType() != typeof(PinID))
			{
				return false;
			}

			return Equals((PinID)obj);
		}

		/// <summary>
		/// Hashes all five fields, with null treated as empty. The level is trimmed before
		/// hashing, as Equals trims it before comparing.
		/// </summary>
		public override int GetHashCode()
		{
			var levelHash = (Level ?? string.Empty).Trim().GetHashCode();
			var plugDtHash = (PlugDt ?? string.Empty).GetHashCode();
			var contactCoilIndexHash = (ContactCoilIndex ?? string.Empty).GetHashCode();
			var terminalPinDesignationHash = (TerminalPinDesignation ?? string.Empty).GetHashCode();
			var connectionPointDesignationHash = (ConnectionPointDesignationString ?? string.Empty).GetHashCode();

			// unchecked lets the multiply-and-xor chain wrap on overflow instead of throwing under
			// checked arithmetic.
			unchecked
			{
				var hashCode = levelHash;
				hashCode = (hashCode*397) ^ plugDtHash;
				hashCode = (hashCode*397) ^ contactCoilIndexHash;
				hashCode = (hashCode*397) ^ terminalPinDesignationHash;
				hashCode = (hashCode*397) ^ connectionPointDesignationHash;

				return hashCode;
			}
		}

		/// <summary>
		/// Copies the five string references into a new PinID; strings are immutable, so the clone
		/// cannot change through the original.
		/// </summary>
		public object Clone()
		{
			return new PinID(TerminalPinDesignation, PlugDt, ContactCoilIndex, Level, ConnectionPointDesignationString);
		}

		/// <summary>
		/// Strict comparison: levels must match after trimming, so "0" and an empty level differ
		/// here.
		/// </summary>
		public bool Equals(PinID other)
		{
			return Equals(other, false);
		}

		public bool Equals(PinID other, bool whiteSpaceAsZeroLevel)
		{
			if (other == null)
			{
				return false;
			}

			return EqualsTerminalPinDesignation(other)
				&& EqualsPlugDt(other)
				&& EqualsContactCoilIndex(other)
				&& EqualsLevel(other, whiteSpaceAsZeroLevel)
				&& EqualsConnectionPointDesignation(other);
		}

		/// <summary>
		/// Undefined falls back to the strict five-field comparison. Otherwise the connection point
		/// designation must always match, plus one field chosen by pin type. Example: two terminal
		/// pins with levels "" and "00" match, because both count as zero.
		/// </summary>
		public bool Equals(PinID other, PinType pinType)
		{
			if (pinType == PinType.Undefined)
			{
				return Equals(other);
			}

			var result = EqualsConnectionPointDesignation(other);

			switch (pinType)
			{
				case PinType.ConnectableObjectPin:
					result &= EqualsPlugDt(other);
					break;
				case PinType.TerminalPin:
					result &= EqualsLevel(other, true);
					break;
				case PinType.ConnectorPin:
					result &= EqualsTerminalPinDesignation(other);
					break;
				case PinType.SplicePin:
				case PinType.ContactCoilPin:
					// no additional prop to compare
					break;
				// Any other pin type is reported through RedPillMod.FailByPET and then returns the
				// connection point result alone.
				default:
					RedPillMod.FailByPET(
						string.Format("Matching Pin IDs with unknown PinType [{0}]", pinType));
					break;
			}

			return result;
		}

		private bool EqualsTerminalPinDesignation(PinID other)
		{
			return TerminalPinDesignation.Match(other.TerminalPinDesignation, caseSensitive: CaseSensitive);
		}

		private bool EqualsConnectionPointDesignation(PinID other)
		{
			return ConnectionPointDesignationString.Match(other.ConnectionPointDesignationString, caseSensitive: CaseSensitive);
		}

		private bool EqualsPlugDt(PinID other)
		{
			return PlugDt.Match(other.PlugDt, caseSensitive: CaseSensitive);
		}

		private bool EqualsContactCoilIndex(PinID other)
		{
			return ContactCoilIndex.Match(other.ContactCoilIndex, caseSensitive: CaseSensitive);
		}

		/// <summary>
		/// Null levels become empty and both sides are trimmed before the exact match; the zero
		/// test runs only when that match fails and whitespaceAsZero is set.
		/// </summary>
		private bool EqualsLevel(PinID other, bool whitespaceAsZero = false)
		{
			var a = (Level ?? string.Empty).Trim();
			var b = (other.Level ?? string.Empty).Trim();
			if (a.Match(b, caseSensitive: CaseSensitive))
			{
				return true;
			}

			return whitespaceAsZero && IsLevelZero(a) && IsLevelZero(b);
		}

		/// <summary>
		/// A level counts as zero when IsNullOrWhiteSpace accepts it or int.TryParse reads it as 0,
		/// so "0", "00" and "-0" qualify but "0.0" does not.
		/// </summary>
		private static bool IsLevelZero(string level)
		{
			int number;
			return level.IsNullOrWhiteSpace() || (int.TryParse(level, out number) && number == 0);
		}
	}

	/// <summary>
	/// Marked for serialization; all list behaviour comes from List&lt;PinID&gt;.
	/// </summary>
	[SerializedClass("pinidlist")]
	public class PinIdList : List<PinID>
	{ }
}
