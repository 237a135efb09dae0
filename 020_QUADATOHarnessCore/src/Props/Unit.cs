/*
 * Describes one unit by its name, numeric ID and the Ratio that ConvertProp multiplies a value by
 * to show it in this unit. Owner is excluded from serialization, so it is null after
 * deserialization.
 */
using QUADATO.Harness.Common;
using System;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Props
{
	[Serializable]
	public class Unit
	{
		int _id;
		string _name;
		double _ratio;

		[NonSerialized]
		public UnitClass Owner;

		public string Name
		{
			get => _name;
			set => _name = value;
		}

		public int ID
		{
			get => _id;
			set => _id = value;
		}

		public UNIT UnitID => (UNIT)_id;

		public double Ratio
		{
			get => _ratio;
			set => _ratio = value;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
