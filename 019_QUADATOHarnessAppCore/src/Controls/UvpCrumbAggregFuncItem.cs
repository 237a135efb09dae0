using System;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Uvp;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// A crumb bar item representing a UVP property aggregation function.
    /// </summary>
    internal class UvpCrumbAggregFuncItem : UvpCrumbItem
    {
        #region Fields

        /// <summary>
        /// The parent upper crumb bar item.
        /// </summary>
        protected UvpCrumbItem _Parent;

        /// <summary>
        /// The width of the text.
        /// </summary>
        protected int _TextWidth;

        /// <summary>
        /// The aggregation function this context item represents.
        /// </summary>
        protected DcAggregationFunctions _AggregFunc;
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbAggregFuncItem"/>.
        /// </summary>
        /// <param name="Parent">The parent crumb bar item.</param>
        /// <param name="AggregationFunction">The aggregation function the crumb bar item is to represent.</param>
        public UvpCrumbAggregFuncItem(UvpCrumbItem Parent, DcAggregationFunctions AggregationFunction)
            : base(Parent.OwningGroup)
        {
            // The aggregation function's string form is the visible label, and it is measured
            // below to size the text rectangle.
            this.Text = GeneralUtilities.toString(AggregationFunction);

            _Parent = Parent;
            _AggregFunc = AggregationFunction;

            // The width is measured once, with the menu font, through the group's measuring
            // graphics. It is not refreshed if Text changes later.
            _TextWidth = Parent.OwningGroup.MeasureStringWidth(Text, SystemFonts.MenuFont);

            // The handler is empty. Subscribing it still leaves a MouseDown subscriber on every
            // aggregation item.
            MouseDown += MyCrumbContextItem_MouseDown;
        }

        #endregion

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.CrumbBarItem.WidthInternal"/>
        /// </summary>
        public override int WidthInternal
        {
            get
            {
                // The width follows the group's widest name plus one square icon slot and 10
                // pixels of padding. For example, a max name width of 120 and a height of 22 give
                // 152. Aggregation items therefore line up with the two-column items of the same
                // group.
                return (int)_group.MaxNameWidth + DisplayRectangle.Height + 10;
            }
            set
            {
                base.WidthInternal = value;
            }
        }

        #region Methods

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.BaseItem.Paint"/>.
        /// </summary>
        /// <param name="p"></param>
        public override void Paint(ItemPaintArgs p)
        {
            Rectangle rect1 = new Rectangle(DisplayRectangle.Left, DisplayRectangle.Top, DisplayRectangle.Width - 1,
                DisplayRectangle.Height - 1);
            Rectangle rect2 = new Rectangle(rect1.Left + 1, rect1.Top + 1, rect1.Width - 2, rect1.Height - 2);
            // The image slot is a square at the right end, as wide as the inner rectangle is tall.
            Rectangle rectImg = new Rectangle(rect2.Right - rect2.Height, rect2.Top, rect2.Height, rect2.Height);

            // The text box is placed so its right edge meets the image slot. For example, with an
            // inner width of 150, a height of 20 and a text width of 40, it starts 90 pixels in
            // and is 50 wide.
            Rectangle rect3 = new Rectangle(rect2.Left + (rect2.Width - rectImg.Width - _TextWidth), rect2.Top,
                _TextWidth + 10, rect2.Height);
            Brush b = Brushes.Black;

            // The frame and gradient background are drawn only while hovered. Otherwise only the
            // text is painted.
            if (_mouseOver)
            {
                using (Pen pen = new Pen(Color.FromArgb(150, 219, 250)))
                {
                    using (Brush br = new LinearGradientBrush(rect2, p.Colors.BarBackground,
                               p.Colors.BarBackground2, LinearGradientMode.Vertical))
                    {
                        p.Graphics.DrawRectangle(pen, rect1);
                        p.Graphics.FillRectangle(br, rect2);
                        br.Dispose();
                    }
                }
            }

            p.Graphics.DrawString(Text, SystemFonts.MenuFont, b, rect3);
        }

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.BaseItem.Dispose"/>.
        /// </summary>
        /// <param name="Disposing"></param>
        protected override void Dispose(bool Disposing)
        {
            // The guard keeps a second Dispose from reaching the base again.
            if (_disposed)
                return;

            base.Dispose(Disposing);

            _disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the <see cref="CrumbBarItem.MouseDown"/> event of this <see cref="UvpCrumbAggregFuncItem"/>.
        /// Has no effect.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void MyCrumbContextItem_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the parent for this <see cref="UvpCrumbAggregFuncItem"/>.
        /// </summary>
        public virtual UvpCrumbItem ParentCrumbItem
        {
            get
            {
                return _Parent;
            }
        }

        /// <summary>
        /// Gets the <see cref="DcAggregationFunctions"/> this <see cref="UvpCrumbAggregFuncItem"/> represents.
        /// </summary>
        public DcAggregationFunctions AggregationFunction
        {
            get
            {
                return _AggregFunc;
            }
        }

        /// <summary>
        /// String to pass out debug information.
        /// </summary>
        internal override string DebugInfo
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(Text);
                sb.Append(DisplayRectangle.ToString());

                if (ContainerControl is Control)
                {
                    // The screen rectangle is added only when the container is a Control, so this
                    // debug text is built even when the item is not hosted.
                    Rectangle glob = new Rectangle((ContainerControl as Control).PointToScreen(DisplayRectangle.Location),
                            DisplayRectangle.Size);
                    sb.Append(glob.ToString());
                }

                return sb.ToString();
            }
        }
        #endregion
    }
}
