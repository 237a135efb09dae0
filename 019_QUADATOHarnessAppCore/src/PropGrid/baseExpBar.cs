/*
 * Explorer bar base that enables user painting, all painting in WM_PAINT and optimized double
 * buffering, which reduces flicker.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.PropGrid
{
	/// <summary>
	/// Base class for comp properties
	/// </summary>
	public class baseExpBar : ExplorerBar 
	{
		public baseExpBar() : base()
		{
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
