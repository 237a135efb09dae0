/*
 * Holds three ValueHolderLight components, each with its own unit, and converts to Vector3, Point3
 * and ValueHolderList and back from the list. Conversions to the math types keep only the values.
 * SetFrom and SetUnit change the components in place, so they only affect the struct instance they
 * are called on.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Props
{
	[SerializedClass("vhl3")]
	public struct ValueHolderLightVector
	{
		public ValueHolderLight X;
		public ValueHolderLight Y;
		public ValueHolderLight Z;

		/// <summary>
		/// Gives all three components the same unit.
		/// </summary>
		public ValueHolderLightVector(float x, float y, float z, int unit)
		{
			X = new ValueHolderLight(x, unit);
			Y = new ValueHolderLight(y, unit);
			Z = new ValueHolderLight(z, unit);
		}

		/// <summary>A vector without a unit (025 sets the unit later with SetFrom).</summary>
		public ValueHolderLightVector(float x, float y, float z)
			: this(x, y, z, 0)
		{
		}

		public ValueHolderLightVector(float x, float y, float z, int unitx, int unity, int unitz)
		{
			X = new ValueHolderLight(x, unitx);
			Y = new ValueHolderLight(y, unity);
			Z = new ValueHolderLight(z, unitz);
		}

		public ValueHolderLightVector(ValueHolderLight x, ValueHolderLight y, ValueHolderLight z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>
		/// Units are dropped; each component contributes only its value.
		/// </summary>
		public static implicit operator Vector3(ValueHolderLightVector vh)
		{
			return new Vector3((float)vh.X, (float)vh.Y, (float)vh.Z);
		}

		public static implicit operator Point3(ValueHolderLightVector vh)
		{
			return (Point3)new Vector3((float)vh.X, (float)vh.Y, (float)vh.Z);
		}

		public static explicit operator ValueHolderList(ValueHolderLightVector vh)
		{
			return new ValueHolderList(3) { [0] = vh.X, [1] = vh.Y, [2] = vh.Z };
		}

		/// <summary>
		/// The list needs at least two entries; with fewer than three, Z is the default value 0
		/// with unit 0.
		/// </summary>
		public static explicit operator ValueHolderLightVector(ValueHolderList vh)
		{
			return new ValueHolderLightVector
			{
				X = (ValueHolderLight)vh[0],
				Y = (ValueHolderLight)vh[1],
				Z = vh.Count > 2 ? (ValueHolderLight)vh[2] : default(ValueHolderLight),
			};
		}

		/// <summary>
		/// A null unit leaves each component's existing unit as it is; calling this on a copy, such
		/// as one returned by a property, changes only that copy.
		/// </summary>
		public void SetFrom(float x, float y, float z, int? unit)
		{
			X.SIValue = x;
			Y.SIValue = y;
			Z.SIValue = z;
			if (unit.HasValue)
				X.Unit = Y.Unit = Z.Unit = unit.Value;
		}

		public void SetFrom(Point3 p, int? unit)
		{
			X.SIValue = p.x;
			Y.SIValue = p.y;
			Z.SIValue = p.z;
			if (unit.HasValue)
				X.Unit = Y.Unit = Z.Unit = unit.Value;
		}

		public void SetFrom(Vector3 p, int? unit)
		{
			X.SIValue = p.x;
			Y.SIValue = p.y;
			Z.SIValue = p.z;
			if (unit.HasValue)
				X.Unit = Y.Unit = Z.Unit = unit.Value;
		}

		/// <summary>
		/// For example, values 1, 2, 3 with unit 4 give "1 [4]; 2 [4]; 3 [4]".
		/// </summary>
		public override string ToString()
		{
			return $"{X}; {Y}; {Z}";
		}

		/// <summary>
		/// Changes this instance and returns a copy of it, so it can be chained, as in new
		/// ValueHolderLightVector(1, 2, 3).SetUnit(4).
		/// </summary>
		public ValueHolderLightVector SetUnit(int unit)
		{
			X.Unit = Y.Unit = Z.Unit = unit;
			return this;
		}
	}
}
