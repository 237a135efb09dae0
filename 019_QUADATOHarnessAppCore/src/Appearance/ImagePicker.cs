/*
 * Drop-down button that shows a chosen image and offers Browse and Delete entries. Browse loads a
 * file into SelectedImage. Delete sets it to null. Every assignment raises SelectedImageChanged.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Appearance
{
	public class ImagePicker : ButtonX
	{
		private Bitmap _selectedImage;

		private ButtonItem _biBrowse;

		private ButtonItem _biDelete;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bitmap SelectedImage
		{
			get
			{
				return _selectedImage;
			}
			// Disposes the previous images and keeps two independent copies of the new one, one
			// for display and one for the getter. This is why the caller may dispose its bitmap
			// afterwards, as OnBrowseClicked does. Example: an 80x80 button draws the image at
			// 74x74.
			set
			{
				base.ImageFixedSize = new Size(base.Width - 6, base.Height - 6);
				base.Image?.Dispose();
				_selectedImage?.Dispose();
				if (value != null)
				{
					base.Image = new Bitmap(value);
					_selectedImage = new Bitmap(value);
					// Delete is enabled only while an image is set.
					_biDelete.Enabled = true;
				}
				else
				{
					_selectedImage = null;
					base.Image = null;
					_biDelete.Enabled = false;
				}
				OnImageChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectedImageChanged;

		public ImagePicker()
		{
			InitializeComponent();
			_biBrowse.Text = Singleton<LRS>.Instance["browse", "Browse..."];
			_biDelete.Text = Singleton<LRS>.Instance["Controls", "ImageViewBrowser.grbPreview.btnClear", "Delete"];
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			ShowSubItems = true;
			base.Size = new System.Drawing.Size(80, 80);
			ImagePosition = eImagePosition.Top;
			base.ImageFixedSize = new System.Drawing.Size(75, 75);
			FocusCuesEnabled = false;
			AutoExpandOnClick = true;
			ResumeLayout(performLayout: false);
			_biBrowse = new ButtonItem("biBrowse");
			_biDelete = new ButtonItem("biDelete");
			_biDelete.Enabled = false;
			_biBrowse.Click += OnBrowseClicked;
			_biDelete.Click += OnDeleteClicked;
			SubItems.AddRange(new BaseItem[2]
			{
				_biBrowse,
				_biDelete
			});
		}

		protected virtual void OnImageChanged(object sender, EventArgs args)
		{
			this.SelectedImageChanged?.Invoke(sender, args);
		}

		protected virtual void OnBrowseClicked(object sender, EventArgs args)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				CheckFileExists = true,
				CheckPathExists = true,
				Multiselect = false,
				Filter = Singleton<LRS>.Instance["ImageFile_Filter", "ImageFile_Filter"]
			};
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The file bitmap is disposed right after assignment; the setter has already
				// copied it.
				using (Bitmap selectedImage = new Bitmap(openFileDialog.FileName))
				{
					SelectedImage = selectedImage;
				}
			}
		}

		protected virtual void OnDeleteClicked(object sender, EventArgs args)
		{
			SelectedImage = null;
		}

		/// <summary>
		/// Releases the stored copy after the base control's own disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (_selectedImage != null)
			{
				_selectedImage.Dispose();
			}
		}
	}
}
