/*
 * Mutable 3D point of doubles that can load its coordinates from a native EPoint3D.
 */
namespace Quadato.DorvaLix.Base
{
	public struct PointD3D
	{
		private double m_dX;

		private double m_dY;

		private double m_dZ;

		public PointD3D(double dX, double dY, double dZ)
		{
			this.m_dX = dX;
			this.m_dY = dY;
			this.m_dZ = dZ;
		}

		public double X
		{
			get
			{
				return this.m_dX;
			}
			set
			{
				this.m_dX = value;
			}
		}

		public double Y
		{
			get
			{
				return this.m_dY;
			}
			set
			{
				this.m_dY = value;
			}
		}

		public double Z
		{
			get
			{
				return this.m_dZ;
			}
			set
			{
				this.m_dZ = value;
			}
		}

		/// <summary>
		/// A null pnt leaves all three coordinates unchanged. Otherwise X, Y and Z are each copied
		/// by dereferencing the pointer NativeMethods returns.
		/// </summary>
		public unsafe void SetEPoint3D(EPoint3D* pnt)
		{
			if (pnt != null)
			{
				double* x = NativeMethods.GetX(pnt);
				this.m_dX = *x;
				double* y = NativeMethods.GetY(pnt);
				this.m_dY = *y;
				double* z = NativeMethods.GetZ(pnt);
				this.m_dZ = *z;
			}
		}
	}
}
