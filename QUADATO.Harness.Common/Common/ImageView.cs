// The picture view that 017's Select2DSymbol shows a symbol's preview in and
// whose thumbnail helper 018's Project uses for a project preview set from outside; both reach it only through
// QUADATO.Harness.Common.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Shows an image at its own size, centred, scrolling when it is larger than the view (AutoScroll).
    /// </summary>
    public class ImageView : ScrollableControl
    {
        /// <summary>The size of a thumbnail's longer side: that of the documents' own previews (192).</summary>
        public const int ThumbnailSize = 192;

        private Image _image;

        public ImageView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                AutoScrollMinSize = value?.Size ?? Size.Empty;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null)
                return;
            int x = Math.Max(0, (ClientSize.Width - _image.Width) / 2) + AutoScrollPosition.X;
            int y = Math.Max(0, (ClientSize.Height - _image.Height) / 2) + AutoScrollPosition.Y;
            e.Graphics.DrawImage(_image, x, y, _image.Width, _image.Height);
        }

        /// <summary>
        /// A copy of the image scaled down (aspect kept) so its longer side is at most <see cref="ThumbnailSize"/>;
        /// a smaller image is copied at its size. Null for null.
        /// </summary>
        public static Image LoadResizedThumbnail(Image image)
        {
            if (image == null)
                return null;
            double scale = Math.Min(1.0, (double)ThumbnailSize / Math.Max(image.Width, image.Height));
            var thumb = new Bitmap(Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
            using (var g = Graphics.FromImage(thumb))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, thumb.Width, thumb.Height);
            }
            return thumb;
        }
    }
}
