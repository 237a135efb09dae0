/*
 * Reference-type 2D point that sits beside the PointD struct and is marked obsolete and hidden
 * from editors. It converts single points, and whole arrays element by element, between the two
 * forms by copying X and Y.
 */
using System;

namespace Quadato.DorvaLix.Base
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
	public class PointDbl
	{
		private double m_x;

		private double m_y;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public PointDbl(double x, double y)
		{
			this.m_x = x;
			this.m_y = y;
		}

		/// <summary>
		/// Takes the struct by ref but only reads X and Y from it, so the caller's point is never
		/// changed.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public PointDbl(ref PointD point)
		{
			this.m_x = point.X;
			this.m_y = point.Y;
		}

		/// <summary>
		/// Starts at the origin, (0, 0).
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public PointDbl()
		{
			this.m_x = 0;
			this.m_y = 0;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public double X
		{
			get
			{
				return this.m_x;
			}
			set
			{
				this.m_x = value;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public double Y
		{
			get
			{
				return this.m_y;
			}
			set
			{
				this.m_y = value;
			}
		}

		/// <summary>
		/// Builds a new PointD on each read. Changing the returned struct never affects this
		/// object, and later changes here don't reach earlier copies.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public PointD AsPointD
		{
			get
			{
				PointD h = new PointD(this.m_x, this.m_y);
				return h;
			}
		}

		/// <summary>
		/// The result has the same length and order as points, and an empty array gives an empty
		/// result. A null array, or a null element, throws NullReferenceException when Length or
		/// AsPointD is reached.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public static PointD[] ConvertArray(PointDbl[] points)
		{
			int count = points.Length;
			PointD[] result = new PointD[count];
			for (int index = 0; index < count; index++)
			{
				result[index] = points[index].AsPointD;
			}
			return result;
		}

		/// <summary>
		/// Every element becomes a new PointDbl, so the result shares nothing with the input array.
		/// A null array throws when Length is read, and an empty one yields an empty result.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("PointDbl will be removed in next version.")]
		public static PointDbl[] ConvertArray(PointD[] points)
		{
			int count = points.Length;
			PointDbl[] result = new PointDbl[count];
			for (int index = 0; index < count; index++)
			{
				result[index] = new PointDbl(ref points[index]);
			}
			return result;
		}
	}
}
