/*
 * Mutable 2D point of doubles. It can be built from or implicitly converted from PointD3D,
 * dropping Z. It is copied to and from a native EPoint through NativeMethods.
 */
namespace Quadato.DorvaLix.Base
{
	public struct PointD
	{
		private double m_x;

		private double m_y;

		public PointD(PointD3D point3d)
		{
			this.m_x = point3d.X;
			this.m_y = point3d.Y;
		}

		public PointD(double x, double y)
		{
			this.m_x = x;
			this.m_y = y;
		}

		public static implicit operator PointD(PointD3D point3d)
		{
			PointD point;
			double y = point3d.Y;
			point.m_x = point3d.X;
			point.m_y = y;
			return point;
		}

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
		/// Requires a valid, non-null pnt. Each coordinate is copied by dereferencing the pointer
		/// that NativeMethods returns for it.
		/// </summary>
		public unsafe void SetEPoint(EPoint* pnt)
		{
			double* y;
			double* x = NativeMethods.GetX(pnt);
			this.m_x = *x;
			y = NativeMethods.GetY(pnt);
			this.m_y = *y;
		}

		public unsafe void GetEPoint(EPoint* pnt)
		{
			NativeMethods.SetPoint(pnt, this.m_x, this.m_y);
		}
	}
}
