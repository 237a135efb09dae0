// The preview pane of the project structure and the property grid: a stored preview image, or a file's own look.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Primitives.Previews
{
    /// <summary>
    /// Shows a preview: an image given (<see cref="LoadImage"/>) or one taken from a file
    /// (<see cref="LoadFile"/>: the picture itself for image files, else the icon the system gives the file).
    /// </summary>
    public class PreviewManager : UserControl
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        private readonly PictureBox picPreview = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public PreviewManager()
        {
            Controls.Add(picPreview);
            Size = new Size(192, 192);
        }

        /// <summary>The image shown (null: none).</summary>
        public Image Preview => picPreview.Image;

        /// <summary>Shows the image; null clears the pane.</summary>
        public void LoadImage(Image image)
        {
            picPreview.Image = image;
        }

        /// <summary>
        /// Shows the file: an image file as its picture (read into memory, so the file stays free), any
        /// other file as its icon; a missing or unreadable file clears the pane.
        /// </summary>
        public void LoadFile(string path)
        {
            Image image = null;
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    if (ImageExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()))
                    {
                        using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                        using (var loaded = Image.FromStream(stream))
                        {
                            image = new Bitmap(loaded);
                        }
                    }
                    else
                    {
                        using (Icon icon = Icon.ExtractAssociatedIcon(path))
                        {
                            image = icon?.ToBitmap();
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is UnauthorizedAccessException || ex is NotImplementedException)
            {
                image = null;
            }
            LoadImage(image);
        }
    }
}
