/*
 * Rectangle value type stored as its upper-left and lower-right corners. The other two corners,
 * the width and the height are derived from these on each read.
 */
namespace Quadato.DorvaLix.Base
{
	public struct RectangleD
	{
		private PointD m_ptUpperLeft;

		private PointD m_ptLowerRight;

		public PointD UpperLeft
		{
			get
			{
				return this.m_ptUpperLeft;
			}
		}

		public PointD UpperRight
		{
			get
			{
				PointD h = new PointD(this.m_ptLowerRight.X, this.m_ptUpperLeft.Y);
				return h;
			}
		}

		public PointD LowerRight
		{
			get
			{
				return this.m_ptLowerRight;
			}
		}

		public PointD LowerLeft
		{
			get
			{
				PointD h = new PointD(this.m_ptUpperLeft.X, this.m_ptLowerRight.Y);
				return h;
			}
		}

		public double Width
		{
			get
			{
				return this.m_ptLowerRight.X - this.m_ptUpperLeft.X;
			}
		}

		/// <summary>
		/// Subtracts the lower Y from the upper Y. For example, corners (0, 10) and (4, 2) give a
		/// width of 4 and a height of 8.
		/// </summary>
		public double Height
		{
			get
			{
				return this.m_ptUpperLeft.Y - this.m_ptLowerRight.Y;
			}
		}
	}
}
