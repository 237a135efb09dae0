/*
 * Shows a preview picture above a property grid for the current material, pattern, or set of
 * objects. Each SetCurrent disposes the old image and then relayouts.
 */
using QUADATO.Harness.AppCore.PropGrid;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Appearance
{
	public partial class AppearancePreviewPanel : UserControl
	{
		private PropGrid.PropGrid propGrid;

		private PictureBox pbPreview;

		public AppearancePreviewPanel()
		{
			InitializeComponent();
			propGrid.Init(null, null);
		}

		public void SetCurrent(MaterialViewModel vmMat)
		{
			if (pbPreview.Image != null)
			{
				pbPreview.Image.Dispose();
			}
			// Shows a clone, so the panel owns and later disposes its own bitmap, not the view
			// model's preview.
			pbPreview.Image = (Bitmap)vmMat.Preview.Clone();
			UpdateLayout();
			propGrid.SelectedObjects = new object[1]
			{
				vmMat
			};
		}

		public void SetCurrent(PatternViewModel vmPat)
		{
			if (pbPreview.Image != null)
			{
				pbPreview.Image.Dispose();
			}
			pbPreview.Image = (Bitmap)vmPat.Preview.Clone();
			UpdateLayout();
			propGrid.SelectedObjects = new object[1]
			{
				vmPat
			};
		}

		/// <summary>
		/// Used for multi-selection, which has no single preview, so the picture box is cleared.
		/// </summary>
		public void SetCurrent(object[] objects)
		{
			if (pbPreview.Image != null)
			{
				pbPreview.Image.Dispose();
			}
			pbPreview.Image = null;
			UpdateLayout();
			propGrid.SelectedObjects = objects;
		}

		private void UpdateLayout()
		{
			_ = base.Width;
			// Keeps the grid directly under the picture; with the designer layout (y 0, height
			// 192) the grid top becomes 192.
			propGrid.Top = pbPreview.Location.Y + pbPreview.Height;
		}

		private void AppearancePreviewPanel_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}
	}
}
