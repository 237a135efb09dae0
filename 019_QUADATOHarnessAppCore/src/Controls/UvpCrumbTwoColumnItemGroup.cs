using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Controls
{
    using Graphics = System.Drawing.Graphics; // the namespace QUADATO.Harness.Graphics hides the type
    /// <summary>
    /// This groups two-column items to share one measuring surface and the widest name and
    /// description widths, so their columns line up. It owns a bitmap and a graphics that must be
    /// disposed.
    /// </summary>
    internal class UvpCrumbTwoColumnItemGroup : IDisposable
    {
        #region Fields

        /// <summary>
        /// Disposed flag.
        /// </summary>
        bool _Disposed;

        /// <summary>
        /// The maximal width of all items' name strings, measured with the graphics of this
        /// <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        int _MaxNameWidth;

        /// <summary>
        /// The maximal width of all items' description strings, measured with the graphics of this
        /// <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        int _MaxDescriptionWidth;

        /// <summary>
        /// The list of <see cref="UvpCrumbTwoColumnItem"/>.
        /// </summary>
        protected List<UvpCrumbTwoColumnItem> _Items;

        /// <summary>
        /// The <see cref="UvpCrumbSeparatorItem"/> belonging to this <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        protected UvpCrumbSeparatorItem _separator;

        /// <summary>
        /// The bitmap for all the two column items in this group.
        /// </summary>
        protected Bitmap _MeasuringBitmap;

        /// <summary>
        /// The graphics used for drawing all the items.
        /// </summary>
        protected Graphics _MeasuringGraphics;
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        /// <param name="Container">The control creating a graphics in order to measure width of strings. May be null.</param>
        public UvpCrumbTwoColumnItemGroup(Control Container)
        {
            _Items = new List<UvpCrumbTwoColumnItem>();
            _Disposed = false;

            // A 1×1 bitmap gives a Graphics for measuring only. Taking the container's DPI makes
            // the measured widths match what is drawn on screen.
            _MeasuringBitmap = new Bitmap(1, 1);

            if (Container != null)
            {
                using (Graphics g = Container.CreateGraphics())
                    _MeasuringBitmap.SetResolution(g.DpiX, g.DpiY);
            }

            _MeasuringGraphics = Graphics.FromImage(_MeasuringBitmap);
            // MinValue marks the maximum widths as not yet computed. They are filled lazily by the
            // properties.
            _MaxNameWidth = Int32.MinValue;
            _MaxDescriptionWidth = Int32.MinValue;
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~UvpCrumbTwoColumnItemGroup()
        {
            Dispose(false);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a two column item to this group. Does nothing if <paramref name="NewItem"/> already is 
        /// part of this group.
        /// </summary>
        /// <param name="NewItem"></param>
        public void AddItem(UvpCrumbTwoColumnItem NewItem)
        {
            if (NewItem != null && !_Items.Contains(NewItem))
                _Items.Add(NewItem);
        }

        /// <summary>
        /// Method measures the width of the string passed, using the font given to measure it.
        /// </summary>
        /// <param name="String">The string to measure.</param>
        /// <param name="Font">The font to use for measuring.</param>
        /// <returns>The width of the string.</returns>
        public int MeasureStringWidth(string String, Font Font)
        {
            // The measured width is truncated to whole pixels.
            return (int)_MeasuringGraphics.MeasureString(String, Font).Width;
        }

        /// <summary>
        /// Method updates DPI for this <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        /// <param name="Control">The control to retrieve the DPI information from.</param>
        public void UpdateDpi(Control Control)
        {
            // remove current measuring data
            if (_MeasuringGraphics != null)
            {
                _MeasuringGraphics.Dispose();
                _MeasuringGraphics = null;
            }

            if (_MeasuringBitmap != null)
            {
                _MeasuringBitmap.Dispose();
                _MeasuringBitmap = null;
            }

            // Unlike the constructor, this requires a non-null control. Cached maximum widths and
            // item widths are not recomputed.
            CreateMeasuringGraphics(Control);
        }

        /// <summary>
        /// Method disposes resources used be this <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Dispose-pattern implementation method.
        /// </summary>
        /// <param name="Disposing">Flags if managed resources are to be released too.</param>
        private void Dispose(bool Disposing)
        {
            if (_Disposed)
                return;

            // The measuring objects are released only on explicit dispose. The finalizer path
            // leaves them to their own finalizers.
            if (Disposing)
            {
                _MeasuringGraphics.Dispose();
                _MeasuringBitmap.Dispose();
            }

            _Disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates the graphics and bitmap for measuring the names of two column items.
        /// </summary>
        /// <param name="Control">The control owning the group.</param>
        private void CreateMeasuringGraphics(Control Control)
        {
            _MeasuringBitmap = new Bitmap(1, 1);

            using (Graphics g = Control.CreateGraphics())
                _MeasuringBitmap.SetResolution(g.DpiX, g.DpiY);

            _MeasuringGraphics = Graphics.FromImage(_MeasuringBitmap);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a read only list of the two column items of this group.
        /// </summary>
        public IList<UvpCrumbTwoColumnItem> Items
        {
            get
            {
                return _Items.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the width of the widest item names.
        /// </summary>
        public float MaxNameWidth
        {
            get
            {
                if (_MaxNameWidth <= 0)
                {
                    // This is computed once, on first access, and then cached. Items added later
                    // do not widen it, and an empty group gives 0. Each name gets 5 pixels
                    // of padding, so a widest name of 117.8 gives 122.
                    _MaxNameWidth = _Items.Select(Item => (int)Item.NameWidth + 5).DefaultIfEmpty(0).Max();

                    // The separator's name also counts towards the column width, so the separator
                    // fits too.
                    if (_separator != null && _separator.NameWidth + 5 > _MaxNameWidth)
                        _MaxNameWidth = (int)_separator.NameWidth + 5;
                }
                
                return _MaxNameWidth;
            }
        }

        /// <summary>
        /// Gets the width of the widest item descriptions.
        /// </summary>
        public float MaxDescriptionWidth
        {
            get
            {
                if (_MaxDescriptionWidth <= 0)
                    return _Items.Select(Item => (int)Item.DescriptionWidth + 5).DefaultIfEmpty(0).Max();

                return _MaxDescriptionWidth;
            }
        }

        /// <summary>
        /// Gets or sets the separator used for separating UVP processor crumb bar items from
        /// UVP property crumb bar items.
        /// </summary>
        public UvpCrumbSeparatorItem Separator
        {
            get
            {
                return _separator;
            }
            set
            {
                _separator = value;
            }
        }
        #endregion
    }
}
