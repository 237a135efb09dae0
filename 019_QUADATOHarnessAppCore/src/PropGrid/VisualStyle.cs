using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.AppCore.PropGrid
{
	/// <summary>
	/// Holds visual styling properties for display object within a <see cref="OwnerDrawGrid"/>
	/// Some properties are applicable within headers only and some within cells only 
	/// (ie. text alignment (= cell content alignment) only supported by cells style, gradient support only within headers)
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class VisualStyle : IDisposable
	{
		#region Constants & Predefines
		private static Color defaultBG = System.Drawing.Color.FromKnownColor(KnownColor.Window);
		private static Color defaultBorder = System.Drawing.Color.FromKnownColor(KnownColor.ControlDark);
		private static Color defaultTxt = System.Drawing.Color.FromKnownColor(KnownColor.ControlText);
		#endregion
		#region Members
		/// <summary>
		/// Gets/sets the text cell's background color.
		/// </summary>
		protected Color			_bg;
		/// <summary>
		/// Gets/sets the text cell's background brush.
		/// </summary>
		internal Brush		_bgBrush;
		/// <summary>
		/// Gets/sets the text cell's border color.
		/// </summary>
		protected Color			_rc;
		/// <summary>
		/// Gets/sets the text cell's gradient background color.
		/// </summary>
		protected Color			_bg1;
		/// <summary>
		/// Gets/sets the text cell's border pen.
		/// </summary>
		internal Pen			_rcPen;
		/// <summary>
		/// Gets/sets the text cell's text color.
		/// </summary>
		protected Color			_tc;
		/// <summary>
		/// Gets/sets the text cell's text brush.
		/// </summary>
		internal Brush		_tcBrush;
		/// <summary>
		/// Gets/sets the text cell's text font.
		/// </summary>
		protected Font			_font;
		/// <summary>
		/// Gets/sets the text cell's horizontal text alignment.
		/// </summary>
		internal StringAlignment	_HTextAlign;
		/// <summary>
		/// Gets/sets the text cell's vertical text alignment.
		/// </summary>
		internal StringAlignment	_VTextAlign;
		/// <summary>
		/// Gets/sets the text cell's text&amp;border alignment.
		/// </summary>
		protected ContentAlignment _textLayout = ContentAlignment.MiddleLeft;
		/// <summary>
		/// Gets/sets the text cell's border.
		/// </summary>
		protected eCellBorderType	_border = eCellBorderType.Both;
		/// <summary>
		/// Gets/sets the text cell's gradient angle.
		/// </summary>
		protected float			_Angle = 90;
		/// <summary>
		/// Gets/sets the text cell's gradient fill us supported.
		/// </summary>
		protected bool			_gradient = false;
        #endregion
        #region Public Events

        /// <summary>
        /// Event to identify when the style visually changed.
        /// </summary>
        public event EventHandler StyleChanged;

        #endregion
        #region Ctor / Dtor
        /// <summary>
        /// Each overload creates its own Tahoma 8.25 font, which the style then owns and disposes
        /// when the font is replaced or the style is disposed.
        /// </summary>
        public VisualStyle() : this	("",defaultBG,defaultBorder,defaultTxt,new Font("Tahoma",(float)8.25),StringAlignment.Near,StringAlignment.Center) {}
		public VisualStyle(string name) : this (name, defaultBG, defaultBorder, defaultTxt, new Font("Tahoma", (float)8.25), StringAlignment.Near, StringAlignment.Center) {}
		public VisualStyle(string name, Color bgCol) : this (name, bgCol, defaultBorder, defaultTxt, new Font("Tahoma", (float)8.25), StringAlignment.Near, StringAlignment.Center) {}
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="name">Style name, for identification</param>
        /// <param name="bgCol">Background color</param>
        /// <param name="border">Border color</param>
        /// <param name="text">Text color</param>
        /// <param name="font">Text font</param>
        /// <param name="htextalign">horizontal text alignment</param>
        /// <param name="vtextalign">vertical text alignment</param>
        public VisualStyle(string name, Color bgCol, Color border, Color text,
            Font font, StringAlignment htextalign, StringAlignment vtextalign)
		{
			// Colors and font go through their property setters so that the brushes and pen exist
			// after construction. The StyleChanged events raised here have no subscribers yet.
			Name				= name;
			BackgroundColor		= bgCol;
			BorderColor			= border;
			TextColor			= text;
			TextFont			= font;
			// These set only the StringAlignment pair. TextAlign keeps its MiddleLeft default, so
			// a style built with Center/Far alignments still reports MiddleLeft.
			_HTextAlign			= htextalign;
			_VTextAlign			= vtextalign;
        }

		public void Dispose()
		{
			_bgBrush.Dispose();
			_font.Dispose();
			_rcPen.Dispose();
			_tcBrush.Dispose();
        }
        #endregion
        #region Public Events Provocations
        /// <summary>
        /// Call this method to update consumers on a change happend to the style.
        /// </summary>
        protected virtual void OnStyleChanged()
        {
            // Raised by the color, font and alignment setters so that consumers can repaint.
            StyleChanged?.Invoke(this, new EventArgs());
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets/sets the text cell's background color.
        /// </summary>
        [Category("Colors")]
		public Color BackgroundColor
		{
			get { return _bg; }
			set
			{
				_bg				= value;
                // The brush is rebuilt on every assignment, even to the same color, and the
                // previous one is disposed first so that no GDI handle is left behind.
                _bgBrush?.Dispose();
                _bgBrush		= new SolidBrush(_bg);
                OnStyleChanged();
			}
		}
		/// <summary>
		/// Gets/sets the text cell's gradient background color.
		/// </summary>
		[DefaultValue(null)]
		[Category("Colors")]
		public Color BackgroundColor1
		{
			get { return _bg1; }
			set
            {
                _bg1			= value;
                OnStyleChanged();
            }
		}
		/// <summary>
		/// Gets/sets the text cell's border color.
		/// </summary>
		[Category("Colors")]
		public Color BorderColor
		{
			get { return _rc; }
			set
			{
				_rc				= value;
                // The pen is rebuilt the same way as the background brush, one pen per style.
                _rcPen?.Dispose();
                _rcPen			= new Pen(_rc);
                OnStyleChanged();
			}
		}
		/// <summary>
		/// Gets/sets the text cell's text color.
		/// </summary>
		[Category("Colors")]
		public Color TextColor
		{
			get { return _tc; }
			set
			{
				_tc				= value;
                // The previous text brush is disposed before a new one is built from the new
                // color.
                _tcBrush?.Dispose();
                _tcBrush		= new SolidBrush(_tc);
                OnStyleChanged();
			}
		}
		/// <summary>
		/// Gets/sets the text cell's text font.
		/// </summary>
		[Category("Text")]
		public System.Drawing.Font TextFont
		{
			get { return _font; }
			set 
            { 
                // The style owns the assigned font. The font it held before is disposed, so a
                // caller must not keep using an old font after replacing it.
                _font?.Dispose();
                _font			= value;
                OnStyleChanged();
            }
		}
		/// <summary>
		/// Gets/sets the text cell's text&amp;border alignment.
		/// </summary>
		[DefaultValue(ContentAlignment.MiddleLeft)]
		[Category("Text")]
		public ContentAlignment TextAlign
		{
			get { return _textLayout; }
			set
			{
				// The enum value is stored as given, and the horizontal and vertical alignments
				// are derived from it. The row maps Top/Middle/Bottom to Near/Center/Far
				// vertically, and the column maps Left/Center/Right the same way horizontally. For
				// example, BottomCenter gives horizontal Center and vertical Far. A value outside
				// the nine named cases leaves both alignments unchanged.
				_textLayout			= value;
				switch(value)
				{
					case ContentAlignment.TopLeft:
						_HTextAlign		= StringAlignment.Near;
						_VTextAlign		= StringAlignment.Near;
						break;
					case ContentAlignment.TopCenter:
						_HTextAlign		= StringAlignment.Center;
						_VTextAlign		= StringAlignment.Near;
						break;
					case ContentAlignment.TopRight:
						_HTextAlign		= StringAlignment.Far;
						_VTextAlign		= StringAlignment.Near;
						break;
					case ContentAlignment.MiddleLeft:
						_HTextAlign		= StringAlignment.Near;
						_VTextAlign		= StringAlignment.Center;
						break;
					case ContentAlignment.MiddleCenter:
						_HTextAlign		= StringAlignment.Center;
						_VTextAlign		= StringAlignment.Center;
						break;
					case ContentAlignment.MiddleRight:
						_HTextAlign		= StringAlignment.Far;
						_VTextAlign		= StringAlignment.Center;
						break;
					case ContentAlignment.BottomLeft:
						_HTextAlign		= StringAlignment.Near;
						_VTextAlign		= StringAlignment.Far;
						break;
					case ContentAlignment.BottomCenter:
						_HTextAlign		= StringAlignment.Center;
						_VTextAlign		= StringAlignment.Far;
						break;
					case ContentAlignment.BottomRight:
						_HTextAlign		= StringAlignment.Far;
						_VTextAlign		= StringAlignment.Far;
						break;
				}
                OnStyleChanged();
			}
		}
		/// <summary>
		/// Gets/sets the text cell's border.
		/// </summary>
		[DefaultValue(eCellBorderType.Both)]
		public eCellBorderType BorderType
		{
			get { return _border; }
			// Changing this does not raise StyleChanged.
			set { _border = value; }
		}
		/// <summary>
		/// Gets/sets the text cell's gradient angle.
		/// </summary>
		[DefaultValue(90f)]
		public float GradientAngle
		{
			get { return _Angle; }
			// Changing this does not raise StyleChanged.
			set { _Angle = value; }
		}
		/// <summary>
		/// Gets/sets the text cell's gradient fill us supported.
		/// </summary>
		[DefaultValue(false)]
		public bool GradientFill
		{
			get { return _gradient; }
			// Changing this does not raise StyleChanged.
			set { _gradient = value; }
		}

		string _Name;     // for identification

		/// <summary>
		/// Gets the name of the current style.
		/// </summary>
		public string Name
		{
			get { return _Name; }
			/// <summary>
			/// Sets the name of the current style.
			/// </summary>
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// Gets the style's string representation reduced to its name.
		/// </summary>
		/// <returns>Returns the style's string representation reduced to its name.</returns>
		public override string ToString()
		{
			return _Name;
		}

		#endregion
    }
}
