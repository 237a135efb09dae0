/*
 * Identifies a property by its type, name and unit class, and can be built from a PropDef or a
 * Property. Sorting goes by type, then name, then class; equality requires the same type and class
 * and names that pass the Match check. The binary form is the name followed by the type and class
 * as 32-bit integers, which BinSer writes and BinDeser reads back in the same order.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using System;
using System.Globalization;
using System.IO;

namespace QUADATO.Harness.Core.Props
{
	[Serializable]
	[SerializedClass("propid")]
	public struct PropID : IComparable<PropID>, IOwnSerialize, IEquatable<PropID>
	{
		public PROP_TYPE Type;
		public string Name;
		public UNIT_CLASS Class;

		/// <summary>
		/// Sentinel meaning no property; IsValid is false only for IDs equal to it.
		/// </summary>
		public static readonly PropID Empty = new PropID(PROP_TYPE.STRING, nameof(Empty), UNIT_CLASS.BOOL);

		public PropID(PROP_TYPE t, string name, UNIT_CLASS uc)
		{
			Type = t;
			Name = name;
			Class = uc;
		}

		public PropID(Property p) : this(p.PropDef)
		{ }

		public PropID(PropDef pd) : this(pd.Type, pd.Name, pd.Unit_Class)
		{ }

		public string GetLocalizedName()
		{
			return PropDefArray.Instance.GetLocalizedName(new PropDef(this));
		}

		public override string ToString()
		{
			return $"{Name} ({Type}, {Class})";
		}

		public bool IsValid()
		{
			return !Equals(Empty);
		}

		public int CompareTo(PropID other)
		{
			var compareResult = Type.CompareTo(other.Type);
			if (compareResult != 0)
			{
				return compareResult;
			}

			compareResult = Name.CompareTo(other.Name);
			if (compareResult != 0)
			{
				return compareResult;
			}

			return Class.CompareTo(other.Class);
		}

		public bool Equals(PropID other)
		{
			return Type == other.Type && Class == other.Class && Name.Match(other.Name, true, false, CultureInfo.CurrentCulture);
		}

		#region Implementation of IOwnSerialize

		/// <summary>
		/// Overwrites all three fields of this instance; called on a copy of the struct, it leaves
		/// the original unchanged.
		/// </summary>
		public void BinDeser(byte[] data)
		{
			using (var ms = new MemoryStream(data))
			{
				var reader = new BinaryReader(ms);

				Name = reader.ReadString();
				Type = (PROP_TYPE)reader.ReadInt32();
				Class = (UNIT_CLASS)reader.ReadInt32();
			}
		}

		/// <summary>
		/// A null Name is first stored as an empty string because BinaryWriter rejects null
		/// strings; the stream capacity is only an initial size and grows as needed.
		/// </summary>
		public byte[] BinSer()
		{
			if (Name == null)
				Name = "";

			using (var ms = new MemoryStream(Name.Length * 2 + 10))
			{
				var writer = new BinaryWriter(ms);

				writer.Write(Name);
				writer.Write((int)Type);
				writer.Write((int)Class);

				return ms.ToArray();
			}
		}

		#endregion Implementation of IOwnSerialize
	}
}
