/*
 * Builds crumb bar items and a CrumbBar control that let a user assemble a DataCollector path by
 * picking a class, then properties, aggregation functions and UV processors.
 * UvpDataCollectorControl builds a hidden root item with one class item per base class, and each
 * class item holds property items. When the selection changes, OnSelectedItemChanging updates the
 * collector, refills the chosen property's child items and appends processor items after a
 * separator. When the control is built from an existing collector, Initialize replays that
 * collector's steps by calling OnSelectedItemChanging recursively with a
 * DataCollectorSelectionEventArgs whose ItemIndex advances. The _initializing flag makes the
 * handler ignore selection changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Controls
{
    using Graphics = System.Drawing.Graphics; // the namespace QUADATO.Harness.Graphics hides the type
	#region class UvpCrumbSeparatorItem : UvpCrumbItem
	/// <summary>
	/// Crumb item that draws a label centred in its rectangle, with a horizontal line on each side
	/// when there is room. It registers itself as its group's Separator.
	/// </summary>
	internal class UvpCrumbSeparatorItem : UvpCrumbItem
	{
		#region Static Fields and Constants
		/// <summary>
		/// Gap in pixels between each line and the item edge, and between each line and the label;
		/// the static constructor sets it to 10.
		/// </summary>
		protected static int _horizontalPadding;
		#endregion

		#region Instance Fields
		protected string _name;
		/// <summary>
		/// Width of the label as measured by the group in the menu font, or float.MinValue when
		/// there is no group.
		/// </summary>
		protected float _NameWidth;
		#endregion

		#region Construction and Destruction

		static UvpCrumbSeparatorItem()
		{
			_horizontalPadding = 10;
		}

		public UvpCrumbSeparatorItem(UvpCrumbTwoColumnItemGroup Group)
			: base(Group)
		{
			_name = LRS.Instance["Controls", "UvpCrumbSeparatorItem.AvailableProcessor", "Available processor"];
			// float.MinValue marks the width as unmeasured. Without a group it stays that value,
			// so NameWidth returns float.MinValue + 20.
			_NameWidth = float.MinValue;
			if (_group != null)
			{
				_group.Separator = this;
				_NameWidth = _group.MeasureStringWidth(_name, SystemFonts.MenuFont);
			}
		}
		#endregion

		#region Paint

		/// <summary>
		/// Paint this item with the paint arguments provided.
		/// </summary>
		/// <param name="p">paint arguments to paint item</param>
		public override void Paint(ItemPaintArgs p)
		{
			// Measured here with the paint font p.Font, not the menu font used for _NameWidth, so
			// the painted label fits what is actually drawn.
			SizeF sizeName = p.Graphics.MeasureString(_name, p.Font);

			int iNameWidth = (int)Math.Ceiling(sizeName.Width);
			int iNameHeight = (int)Math.Ceiling(sizeName.Height);

			Rectangle rDisplay = new Rectangle(DisplayRectangle.Left, DisplayRectangle.Top,
				DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
			// Centres the label. For example, a 200-pixel-wide item with an 80-pixel label gives a
			// left edge of Left + 60.
			Rectangle rName = new Rectangle(DisplayRectangle.Left + (DisplayRectangle.Width - iNameWidth) / 2,
				DisplayRectangle.Top + (DisplayRectangle.Height - iNameHeight) / 2, iNameWidth, iNameHeight);

			// Lines are drawn only if the width minus half the label width exceeds two paddings
			// (20). With width 199 and label 80 this gives 159 > 20, so each line runs from 10
			// pixels inside the edge to 10 pixels short of the label.
			if (rDisplay.Width - iNameWidth / 2 > 2 * _horizontalPadding)
			{
				int iY = rDisplay.Top + rDisplay.Height / 2;

				p.Graphics.DrawLine(Pens.Black, rDisplay.Left + _horizontalPadding, iY,
					rName.Left - _horizontalPadding, iY);
				p.Graphics.DrawLine(Pens.Black, rName.Right + _horizontalPadding, iY,
					rDisplay.Right - _horizontalPadding, iY);
			}

			p.Graphics.DrawString(_name, p.Font, Brushes.Black, rName);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Width of this item.
		/// See <see cref="DevComponents.DotNetBar.BaseItem.WidthInternal">BaseItem.WidthInternal</see> for
		/// for more information.
		/// </summary>
		public override int WidthInternal
		{
			get
			{
				// The getter always reports 1, whatever was set; the setter only stores the value
				// in the base item.
				return 1;
			}
			set
			{
				base.WidthInternal = value;
			}
		}

		public virtual float NameWidth
		{
			get
			{
				// Reports the measured label width plus a fixed 20 pixels.
				return _NameWidth + 20;
			}
		}

		/// <summary>
		/// Height of this item.
		/// <see cref="DevComponents.DotNetBar.BaseItem.HeightInternal">BaseItem.HeightInternal</see> for
		/// for more information.
		/// </summary>
		public override int HeightInternal
		{
			get
			{
				return base.HeightInternal;
			}
			set
			{
				base.HeightInternal = value;
			}
		}
		#endregion
	}
	#endregion

	#region class UvpCrumbTwoColumnItem : UvpCrumbItem, IDisposable
	/// <summary>
	/// Crumb item laid out as a name column sized by the group's MaxNameWidth, a description column
	/// and a square area on the right. Only the name is painted; the description becomes the
	/// tooltip.
	/// </summary>
	internal class UvpCrumbTwoColumnItem : UvpCrumbItem
	{
		#region Static Fields and Constants
		/// <summary>
		/// Matches a word in square brackets, optionally wrapped in '#' signs and spaces, such as
		/// "[Count]" or "[ #Sum# ]".
		/// </summary>
		protected static Regex AggregFuncRegex;
		#endregion

		#region class PaintRectangles
		/// <summary>
		/// Layout rectangles for one paint pass, filled by CreatePaintRectangles and consumed by
		/// the Paint overloads.
		/// </summary>
		protected struct PaintRectangles
		{
			#region Instance Fields
			private Rectangle _displayRect;
			private Rectangle _rectDescription;
			private Rectangle _innerRect;
			private Rectangle _rectMenu;
			private Rectangle _rectName;
			#endregion

			#region Properties

			public Rectangle DisplayRect
			{
				get { return this._displayRect; }
				set { this._displayRect = value; }
			}

			public Rectangle InnerRect
			{
				get { return this._innerRect; }
				set { this._innerRect = value; }
			}

			public Rectangle RectMenu
			{
				get { return this._rectMenu; }
				set { this._rectMenu = value; }
			}

			public Rectangle RectName
			{
				get { return this._rectName; }
				set { this._rectName = value; }
			}

			public Rectangle RectDescription
			{
				get { return this._rectDescription; }
				set { this._rectDescription = value; }
			}
			#endregion
		}
		#endregion

		#region Instance Fields
		/// <summary>
		/// Set by the first Dispose(bool) call so that later calls return at once.
		/// </summary>
		private bool _Disposed;
		protected string _name;
		protected string _description;
		/// <summary>
		/// Both widths hold float.MinValue until the group measures them.
		/// </summary>
		protected float _NameWidth;
		protected float _DescriptionWidth;
		#endregion

		#region Construction and Destruction

		static UvpCrumbTwoColumnItem()
		{
			// Shared pen in the same light blue that the hover frame uses.
			FramePen = new Pen(Color.FromArgb(150, 219, 250));
			AggregFuncRegex = new Regex(@"\[\s*#*\s*\w+\s*#*\s*\]", RegexOptions.Compiled);
		}

		/// <summary>
		/// Chains with a null group, so the three-argument constructor throws
		/// ArgumentNullException.
		/// </summary>
		public UvpCrumbTwoColumnItem()
			: this(null, null, null)
		{
		}

		public UvpCrumbTwoColumnItem(UvpCrumbTwoColumnItemGroup Group, String Name, String Description)
			: base(Group)
		{
			if (Group == null)
				throw new ArgumentNullException("Group", "The group of property items can not be null.");

			// Null name or description becomes an empty string so that measuring and painting
			// always get text; Text still receives the raw Name.
			this._name = Name ?? String.Empty;
			this._description = Description ?? String.Empty;
			this._mouseMoveCounter = 0;
			this._mouseOver = false;
			this._NameWidth = float.MinValue;
			this._DescriptionWidth = float.MinValue;
			this._Disposed = false;

			this.Text = Name;
			this.Tooltip = this._description;

			if (this._group != null)
			{
				// Adds itself to the group only when it is not already listed, so the group never
				// holds the same item twice.
				if (this._group.Items.Contains(this) == false)
					this._group.AddItem(this);

				// Measured in SystemFonts.MenuFont, the same font Paint uses for the name.
				this._NameWidth = this._group.MeasureStringWidth(this._name, SystemFonts.MenuFont);
				this._DescriptionWidth = this._group.MeasureStringWidth(this._description, SystemFonts.MenuFont);
			}
		}

		public UvpCrumbTwoColumnItem(UvpCrumbTwoColumnItemGroup Group, String Name, String Description, Graphics G)
			:this(Group, Name, Description)
		{
			this._group = Group;

			// Measures again only if the chained constructor left the width at zero or below.
			if (this._NameWidth <= 0)
			{
				this._NameWidth = this._group.MeasureStringWidth(this._name, SystemFonts.MenuFont);
				this._DescriptionWidth = this._group.MeasureStringWidth(this._description, SystemFonts.MenuFont);
			}
		}

		/// <summary>
		/// Finalizer path; Dispose(false) marks the item disposed.
		/// </summary>
		~UvpCrumbTwoColumnItem()
		{
			this.Dispose(false);
		}

		public override void Dispose()
		{
			this.Dispose(true);
		}
		#endregion

		#region Operations

		#region public override void Paint(ItemPaintArgs p)

		/// <summary>
		/// Paints the item.
		/// </summary>
		/// <param name="p">Paint arguments.</param>
		public override void Paint(ItemPaintArgs p)
		{
			Rectangle rDisplay = new Rectangle(this.DisplayRectangle.Left, this.DisplayRectangle.Top,
				this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
			Rectangle rInner = new Rectangle(rDisplay.Left + 1, rDisplay.Top + 1, rDisplay.Width - 2, rDisplay.Height - 2);
			Rectangle rMenu = new Rectangle(rInner.Right - rInner.Height, rInner.Top, rInner.Height, rInner.Height);
			Rectangle rName = new Rectangle(rInner.Left, rInner.Top, (int)this._group.MaxNameWidth + 2, rInner.Height);
			Rectangle rDescription = new Rectangle(rName.Right + 5, rInner.Top, rMenu.Left - rName.Right - 15, rInner.Height);

            // The drawing below uses these rectangles, which are built from the item's
            // DisplayRectangle.
            PaintRectangles rects = this.CreatePaintRectangles(this.DisplayRectangle);

			Brush textBrush = Brushes.Black;

			// On hover, a light-blue frame is drawn around the display rectangle and the inner
			// rectangle is filled with a vertical gradient between the bar background colours; the
			// pen and brush are disposed after use.
			if (this._mouseOver)
			{
				using (Pen pen = new Pen(Color.FromArgb(150, 219, 250)))
				using (Brush b = new LinearGradientBrush(rects.InnerRect, p.Colors.BarBackground, p.Colors.BarBackground2, LinearGradientMode.Vertical))
				{
					p.Graphics.DrawRectangle(pen, rects.DisplayRect);
					p.Graphics.FillRectangle(b, rects.InnerRect);
				}
			}

			// Only the name is drawn, clipped to the name column so long names do not spill into
			// the description area.
			p.Graphics.DrawString(_name, SystemFonts.MenuFont, textBrush, rects.RectName);
		}
		#endregion

		#region protected virtual void Paint(ItemPaintArgs, UvpCrumbTwoColumnItem.PaintRectangles)

		/// <summary>
		/// Same drawing as Paint(ItemPaintArgs), but with rectangles the caller has already
		/// computed.
		/// </summary>
		protected virtual void Paint(DevComponents.DotNetBar.ItemPaintArgs p,
			UvpCrumbTwoColumnItem.PaintRectangles PaintRects)
		{
			Brush textBrush = Brushes.Black;

			if (this._mouseOver)
			{
				using (Pen pen = new Pen(Color.FromArgb(150, 219, 250)))
				using (Brush b = new LinearGradientBrush(PaintRects.InnerRect, p.Colors.BarBackground,
					p.Colors.BarBackground2, LinearGradientMode.Vertical))
				{
					p.Graphics.DrawRectangle(pen, PaintRects.DisplayRect);
					p.Graphics.FillRectangle(b, PaintRects.InnerRect);
				}
			}

			p.Graphics.DrawString(_name, SystemFonts.MenuFont, textBrush, PaintRects.RectName);
		}
		#endregion

		#region protected override void Dispose(Boolean Disposing)

		/// <summary>
		/// Runs once: it marks the item disposed and suppresses finalization, and any later call
		/// returns early.
		/// </summary>
		protected override void Dispose(Boolean Disposing)
		{
			if (this._Disposed)
				return;
			else
				this._Disposed = true;

			GC.SuppressFinalize(this);
		}
		#endregion

		#region protected virtual UvpCrumbTwoColumnItem.PaintRectangles CreatePaintRectangles(Rectangle DisplayRectangle)

		/// <summary>
		/// Worked example: DisplayRectangle (0,0,300,24) and MaxNameWidth 100 give display
		/// (0,0,299,23), inner (1,1,297,21), menu (277,1,21,21), name (1,1,102,21) and description
		/// (108,1,159,21). The values are read from this.DisplayRectangle.
		/// </summary>
		protected virtual UvpCrumbTwoColumnItem.PaintRectangles CreatePaintRectangles(Rectangle DisplayRectangle)
		{
			Rectangle rDisplay = new Rectangle(this.DisplayRectangle.Left, this.DisplayRectangle.Top,
				this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
			Rectangle rInner = new Rectangle(rDisplay.Left + 1, rDisplay.Top + 1, rDisplay.Width - 2, rDisplay.Height - 2);
			Rectangle rMenu = new Rectangle(rInner.Right - rInner.Height, rInner.Top, rInner.Height, rInner.Height);
			Rectangle rName = new Rectangle(rInner.Left, rInner.Top, (int)this._group.MaxNameWidth + 2, rInner.Height);
			Rectangle rDescription = new Rectangle(rName.Right + 5, rInner.Top, rMenu.Left - rName.Right - 15, rInner.Height);

			return new UvpCrumbTwoColumnItem.PaintRectangles()
			{
				DisplayRect = rDisplay,
				InnerRect = rInner,
				RectMenu = rMenu,
				RectName = rName,
				RectDescription = rDescription
			};
		}
		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// Width of this item.
		/// See <see cref="DevComponents.DotNetBar.BaseItem.WidthInternal">BaseItem.WidthInternal</see> for
		/// for more information.
		/// </summary>
		public override int WidthInternal
		{
			get
			{
				// The width is the widest name in the group plus the item height (room for the
				// square menu area) plus 15; for example, 100 + 24 + 15 = 139.
				return (int)this._group.MaxNameWidth + this.DisplayRectangle.Height + 15;
			}
			set
			{
				base.WidthInternal = value;
			}
		}

		public virtual String NameText
		{
			get
			{
				return this._name;
			}
		}

		public virtual String DescriptionText
		{
			get
			{
				return this._description;
			}
		}

		public virtual float NameWidth
		{
			get
			{
				return this._NameWidth;
			}
		}

		public virtual float DescriptionWidth
		{
			get
			{
				return this._DescriptionWidth;
			}
		}

		/// <summary>
		/// Name, description and the local rectangle, followed by the screen rectangle when the
		/// container is a Control.
		/// </summary>
		internal override String DebugInfo
		{
			get
			{
				StringBuilder b = new StringBuilder();

				b.Append(this.NameText).Append(", ").
					Append(this.DescriptionText).Append(Environment.NewLine).
					Append(this.DisplayRectangle.ToString());

				if (this.ContainerControl is Control)
				{
					Control c = this.ContainerControl as Control;
					Rectangle r = new Rectangle(c.PointToScreen(this.DisplayRectangle.Location), this.DisplayRectangle.Size);

					b.Append(r.ToString());
				}

				return b.ToString();
			}
		}
		#endregion
	}
	#endregion

	#region UvpCrumbUvProcessorItem
	/// <summary>
	/// Crumb item for one UV processor, showing the processor's UiName with its UiDescription as
	/// the tooltip.
	/// </summary>
	internal class UvpCrumbUvProcessorItem : UvpCrumbTwoColumnItem
	{
		#region Instance Fields
		protected UvProcessorInfo _uvProcessorInfo;
		#endregion

		#region Construction and Destruction

		/// <summary>
		/// UvProcessor is dereferenced in the base call, so it must not be null.
		/// </summary>
		public UvpCrumbUvProcessorItem(UvpCrumbTwoColumnItemGroup Group, UvProcessorInfo UvProcessor)
			: base(Group, UvProcessor.UiName, UvProcessor.UiDescription)
		{
			this._uvProcessorInfo = UvProcessor;
		}
		#endregion

		#region Properties

		public UvProcessorInfo UvProcessor { get { return this._uvProcessorInfo; } }

		public virtual Int32 UvProcessorPosition
		{
			get
			{
				// Returns -1 outside a UvpEditorControl. Otherwise it subtracts the collector
				// length and 1 from Position; for example, Position 5 with Length 3 gives 1.
				UvpEditorControl c = this.ParentControl as UvpEditorControl;
				if (c == null)
					return -1;
				else
					return this.Position - c.EditedUvp.DataCollector.Length - 1;
			}
		}
		#endregion
	}
	#endregion

	#region class UvpDataCollectorControl : CrumbBar
	/// <summary>
	/// CrumbBar that edits a DataCollector. The first entry of _baseClasses is the class whose
	/// properties are searched when an existing collector is restored.
	/// </summary>
	public class UvpDataCollectorControl : CrumbBar
	{
		#region Instance Fields
		protected UvpClassInfo[] _baseClasses;
		protected DataCollector _dataCollector;
		/// <summary>
		/// While true, OnSelectedItemChanging returns immediately, so item changes made by the code
		/// do not alter the collector.
		/// </summary>
		protected bool _initializing;
		protected QUADATO.Harness.Common.Uvp.UVPEnvironment _environment;
		#endregion

		#region Construction and Destruction
		public UvpDataCollectorControl(UvpClassInfo[] BaseClasses, QUADATO.Harness.Common.Uvp.UVPEnvironment environment)
		{
			// An empty array is rejected just like a null one, because a source class for the new
			// collector is taken from index 0.
			if (BaseClasses == null || BaseClasses.Length == 0)
				throw new ArgumentNullException("BaseClass", "Base class for the control has not been supplied.");

            this._environment = environment;
            this._baseClasses = BaseClasses;
			this._dataCollector = DataCollector.CreateNew(BaseClasses[0]);
			this.Initialize();
		}

		public UvpDataCollectorControl(DataCollector DataCollector, UvpClassInfo[] BaseClasses, QUADATO.Harness.Common.Uvp.UVPEnvironment environment)
		{
			if (DataCollector == null)
				throw new ArgumentNullException("DataCollector", "Data collector that the control edits cannot be null.");

			if (BaseClasses == null)
				throw new ArgumentNullException("BaseClasses", "Base classes for a data collector must be specified.");

            this._environment = environment;
            this._dataCollector = DataCollector;

			// Ensures the collector's source class comes first. It is prepended when missing
			// (Union also drops duplicates under default equality); otherwise it is swapped into
			// slot 0.
			if (BaseClasses.Contains(DataCollector.SourceClassInfo, UvpClassInfoEqualityComparer.Instance) == false)
				this._baseClasses = (new UvpClassInfo[] { DataCollector.SourceClassInfo }).Union(BaseClasses).ToArray();
			else
				this._baseClasses = MakeItemFirst(DataCollector.SourceClassInfo, BaseClasses);

			this.Initialize(this._dataCollector);
		}
		#endregion

		#region Operations

		#region protected static UvpClassInfo[] MakeItemFirst(UvpClassInfo FirstItem, UvpClassInfo[] Array)

		/// <summary>
		/// Swaps the first element equal to FirstItem under UvpClassInfoEqualityComparer into index
		/// 0, editing the passed array in place. A null array returns null, and a null or absent
		/// item leaves the array as it is; for example, [A,B,C] with C becomes [C,B,A].
		/// </summary>
		protected static UvpClassInfo[] MakeItemFirst(UvpClassInfo FirstItem, UvpClassInfo[] Array)
		{
			if (Array == null)
				return null;

			if (FirstItem == null)
				return Array;

			int i = -1;
			for (int k = 0, e = Array.Length; k < e; k++)
			{
				if (UvpClassInfoEqualityComparer.Instance.Equals(Array[k], FirstItem))
				{
					i = k;
					break;
				}
			}

			if (i > 0)
			{
				UvpClassInfo temp = Array[0];
				Array[0] = Array[i];
				Array[i] = temp;
			}
			return Array;
		}
		#endregion

		#region protected virtual void Initialize()

		protected virtual void Initialize()
		{
			try
			{
				// Set before items are added so that the SelectedItem assignment below does not
				// reach the collector logic; finally clears it even on exceptions.
				this._initializing = true;

				// Invisible root whose sub-items are the class items shown as the first crumb
				// level.
				CrumbBarItem iRoot = new CrumbBarItem();
				iRoot.Text = String.Empty;
				iRoot.Visible = false;
				this.Items.Add(iRoot);
				UvpCrumbClassItem classItem = null;

				// One group spans all class items, while each class gets its own group for its
				// properties, so column widths are measured per class.
				UvpCrumbTwoColumnItemGroup propertGroup = new UvpCrumbTwoColumnItemGroup(this);

				for (int i = 0, e = this._baseClasses.Length; i < e; i++)
				{
					classItem = new UvpCrumbClassItem(propertGroup, this._baseClasses[i]);
					iRoot.SubItems.Add(classItem);

					UvpCrumbTwoColumnItemGroup classGroup = new UvpCrumbTwoColumnItemGroup(this);
					foreach (UvpPropertyInfo property in this._baseClasses[i].Properties)
					{
						UvpCrumbPropertyItem ucpiItem = new UvpCrumbPropertyItem(classGroup, property);

						ucpiItem.ParentControl = this;
						ucpiItem.AddContextItems(false);

						classItem.SubItems.Add(ucpiItem);
					}
				}

				// Selects the first class item; because _initializing is set, the collector source
				// is not reset.
				this.SelectedItem = iRoot.SubItems[0] as CrumbBarItem;
			}
			finally
			{
				this._initializing = false;
			}
		}
		#endregion

		#region protected virtual bool Initialize(DataCollector DataColletor)

		/// <summary>
		/// Initializes the editor with the specified <see cref="DataCollector"/>.
		/// </summary>
		protected virtual bool Initialize(DataCollector DataColletor)
		{
			// Returns false for a null collector, a failed replay or any exception; it uses the
			// field rather than the parameter.
			try
			{
				if (this._dataCollector == null)
					return false;

				CrumbBarItem iRoot = new CrumbBarItem();
				iRoot.Text = String.Empty;
				iRoot.Visible = false;
				this.Items.Add(iRoot);

				// Get the actual property that is selected in the editor
				UvpPropertyInfo uiPropertyToSelect = this._dataCollector.GetPropertyInfo(0);

				UvpCrumbClassItem classItem = null;
				CrumbBarItem specificUvpItem = null;
				// The bars helpers that creates sub-bars.
				UvpCrumbTwoColumnItemGroup nameGroup = new UvpCrumbTwoColumnItemGroup(this);
				for (int i = 0, e = this._baseClasses.Length; i < e; i++)
				{
					classItem = new UvpCrumbClassItem(nameGroup, this._baseClasses[i]);
					iRoot.SubItems.Add(classItem);

					// Create a new property container for properties of the current bar item.
					// We separate properties in classes by this bar helper.    
					UvpCrumbTwoColumnItemGroup currentClassGroup = new UvpCrumbTwoColumnItemGroup(this);
					// First - Add all properties of this class to the item as new sub-items.
					// These sub-items are set after initialization.
					foreach (UvpPropertyInfo property in this._baseClasses[i].Properties)
					{
						UvpCrumbPropertyItem ucpiItem = new UvpCrumbPropertyItem(currentClassGroup, property);

						ucpiItem.ParentControl = this;
						ucpiItem.AddContextItems(false);
						classItem.SubItems.Add(ucpiItem);

						// Only the first class is searched for the collector's first property,
						// since the constructor placed the source class there.
						if (i == 0 && UvpPropertyInfoEqualityComparer.Instance.Equals(property, uiPropertyToSelect))
						{
							DcAggregationFunctions gafAggFunctions = this._dataCollector.GetAggregationFunction(0);

							// With an aggregation function at step 0, the matching context item is
							// selected instead of the property item itself.
							if (gafAggFunctions == DcAggregationFunctions.None)
								specificUvpItem = ucpiItem;
							else
								specificUvpItem = ucpiItem.GetContextItem(gafAggFunctions);
						}
					}
				}

				classItem = iRoot.SubItems[0] as UvpCrumbClassItem;

				// An empty collector only selects the first class item, with the handler
				// suppressed.
				if (this._dataCollector.Length == 0)
				{
					this._initializing = true;
					this.SelectedItem = classItem;
					this._initializing = false;

					return true;
				}

				// Replay starts at index 1 because step 0 was resolved above. The handler recurses
				// step by step and leaves the deepest property item in LastItem.
				DataCollectorSelectionEventArgs e0 = new DataCollectorSelectionEventArgs(specificUvpItem);
				e0.DataCollector = this._dataCollector;
				e0.ItemIndex = 1;

				// Loop through the parent property items setting the aggregation functions
				this.OnSelectedItemChanging(e0);

				// Failure means a subproperty or aggregation item for some step could not be
				// found.
				if (e0.Failure)
					return false;

				// The handler is suppressed while the final item is selected; finally resets the
				// flag afterwards.
				this._initializing = true;
				this.SelectedItem = e0.LastItem;

				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				this._initializing = false;
			}
		}
		#endregion

		#region protected override void OnSelectedItemChanging(CrumbBarSelectionEventArgs e)

		protected override void OnSelectedItemChanging(CrumbBarSelectionEventArgs e)
		{
			#region Check if called during initialization

			// Ignores selection changes that the code makes itself while building or refilling
			// items.
			if (this._initializing)
				return;
			#endregion

			#region Check for supported BaseItem types
			// Choosing a class restarts the collector from that class; nothing else is rebuilt
			// here.
			if (e.NewSelectedItem is UvpCrumbClassItem)
			{
				UvpCrumbClassItem uiItem = e.NewSelectedItem as UvpCrumbClassItem;
				this._dataCollector.ResetSource(uiItem.UvpClass);
				return;
			}

			// Any item other than a property or aggregation item is let through without touching
			// the collector.
			if (!(e.NewSelectedItem is UvpCrumbPropertyItem) && !(e.NewSelectedItem is UvpCrumbAggregFuncItem))
				return;
			#endregion

			#region Set up variables

			// True during a replay from Initialize(DataCollector); in that mode the collector is
			// read but never changed.
			bool pbInitialized = e is DataCollectorSelectionEventArgs;
			Type tReturnType = null;
			DataCollectorSelectionEventArgs uiEvent = null;
			UvpCrumbPropertyItem uiPropertyItem = null;
			UvpCrumbAggregFuncItem uiAggregItem = null;
			CrumbItemType piSelectedType = (e.NewSelectedItem is UvpCrumbPropertyItem) ? CrumbItemType.PropertyItem :
				CrumbItemType.AggregFuncItem;

			if (pbInitialized)
				uiEvent = e as DataCollectorSelectionEventArgs;

			if (piSelectedType == CrumbItemType.PropertyItem)
				uiPropertyItem = e.NewSelectedItem as UvpCrumbPropertyItem;
			else
			{
				uiAggregItem = e.NewSelectedItem as UvpCrumbAggregFuncItem;
				// An aggregation item is handled through its parent property item; if the parent
				// is not a property item, the handler returns.
				uiPropertyItem = uiAggregItem.ParentCrumbItem as UvpCrumbPropertyItem;
			}

			if (uiPropertyItem == null)
				return;

			#endregion

			#region Remove remaining items from the data collector.
			// Picking an item at an earlier crumb level trims the collector first. For example,
			// Position 3 with Length 4 gives 1 < 4, so RemoveFrom(2) runs.
			if (!pbInitialized && uiPropertyItem.Position - 2 < this._dataCollector.Length)
				this._dataCollector.RemoveFrom(uiPropertyItem.Position - 1);
			#endregion

			#region Create or update the data collector.
			bool pbSuccess = false;
			if (!pbInitialized)
			{
				// With no collector yet, a new one is started from the property, with one
				// aggregation function or none.
				if (this._dataCollector == null)
				{
					if (piSelectedType == CrumbItemType.AggregFuncItem)
						this._dataCollector = DataCollector.CreateNew(uiPropertyItem.UvpProperty, new
							DcAggregationFunctions[1] { uiAggregItem.AggregationFunction });
					else
						this._dataCollector = DataCollector.CreateNew(uiPropertyItem.UvpProperty,
							new DcAggregationFunctions[0]);

					pbSuccess = this._dataCollector != null;
				}
				else if (piSelectedType == CrumbItemType.AggregFuncItem)
					pbSuccess = this._dataCollector.Add(uiPropertyItem.UvpProperty.Property,
						uiAggregItem.AggregationFunction);
				else
					pbSuccess = this._dataCollector.Add(uiPropertyItem.UvpProperty.Property);
			}
			else
				pbSuccess = true;
			#endregion

			#region If successful, remove subsequent bars and add new bars for UVP processors.

			if (pbSuccess)
			{
				#region Add the UVP if this item is an aggregation function
				// An aggregation choice is shown as text on its property item, and the selection
				// is redirected to that property item.
				if (piSelectedType == CrumbItemType.AggregFuncItem)
				{
					uiPropertyItem.AddAggregationFunctionText(uiAggregItem.AggregationFunction);
					e.NewSelectedItem = uiPropertyItem;
				}
				#endregion

				#region Get the return type of this property.
				// In normal mode the type comes from the collector's last step. In a replay it
				// comes from step ItemIndex - 1, unwrapped to its element type when enumerable.
				if (!pbInitialized)
					tReturnType = this._dataCollector.ReturnTypeSingle;
				else
				{
					tReturnType = uiEvent.DataCollector.GetReturnType(uiEvent.ItemIndex - 1);

					if (ReflectionUtilities.IsEnumerable(tReturnType))
						tReturnType = ReflectionUtilities.GetEnumeratedType(uiEvent.DataCollector.
							GetReturnType(uiEvent.ItemIndex - 1));
				}
				#endregion

				#region Set the sub-items of this property.
				// Types that yield a UvpClassInfo get child property items; other types get their
				// sub-items cleared. _initializing guards both changes.
				if (UvpClassInfo.CreateInstance(tReturnType) != null)
				{
					bool? bEnumeration = null;
					if (!pbInitialized)
						bEnumeration = this._dataCollector.ReturnsEnumeration;
					else
						bEnumeration = ReflectionUtilities.IsEnumerable(uiEvent.DataCollector.
							GetReturnType(uiEvent.ItemIndex - 1));

					// An unknown enumeration flag is treated as false.
					if (bEnumeration.HasValue)
					{
						this._initializing = true;
						uiPropertyItem.FillChildProperties(bEnumeration.Value, this._environment);
						this._initializing = false;
					}
					else
					{
						this._initializing = true;
						uiPropertyItem.FillChildProperties(false, this._environment);
						this._initializing = false;
					}
				}
				else
				{
					this._initializing = true;
					uiPropertyItem.SubItems.Clear();
					this._initializing = false;
				}
				#endregion

				#region Set up UVP items
				// Processors are looked up for the array type when the collector returns an
				// enumeration, otherwise for the plain return type.
				Type t = tReturnType;
				if (this._dataCollector.ReturnsEnumeration == true)
					t = ReflectionUtilities.CreateArrayType(tReturnType);

				var uiProcessors = new List<UvProcessorInfo>(UvProcessor.GetUvProcessors(t));
				if (uiProcessors.Count > 0)
                {
					// Processor items reuse the group of the existing sub-items so their columns
					// line up; otherwise they get a new group.
					var uiGroup = uiPropertyItem.SubItems.Count > 0 ?
						(uiPropertyItem.SubItems[0] as UvpCrumbItem).OwningGroup :
						new UvpCrumbTwoColumnItemGroup(this);

					// The separator is added only when property sub-items exist, to split them
					// from the processor items.
					if (uiPropertyItem.SubItems.Count > 0)
                    {
						UvpCrumbSeparatorItem separator = new UvpCrumbSeparatorItem(uiGroup);

						uiPropertyItem.SubItems.Add(separator);
                    }
					
                    foreach (UvProcessorInfo uiPrcInfo in uiProcessors)
                    {
						UvpCrumbUvProcessorItem uiPrcItem = new UvpCrumbUvProcessorItem(uiGroup, uiPrcInfo);

						uiPropertyItem.SubItems.Add(uiPrcItem);
                    }
                }
				#endregion
			}
			else
			{
				// A failed update cancels the selection change.
				e.Cancel = true;
				return;
			}

			#endregion

			#region Loop through and set up the aggregation function items if this collector initialization.
			if (pbInitialized)
			{
				// While steps remain, the item for the next step is found, the selection target is
				// set, the index advances and the handler recurses. At the end, the last property
				// item is recorded.
				if (uiEvent.ItemIndex < uiEvent.DataCollector.Length)
				{
					DcAggregationFunctions dcAggFunc = uiEvent.DataCollector.GetAggregationFunction(uiEvent.ItemIndex);
					uiPropertyItem = uiPropertyItem.GetSubpropertyItem(uiEvent.DataCollector.GetPropertyInfo(uiEvent.ItemIndex));
					if (uiPropertyItem == null)
					{
						// Flags the replay as failed so Initialize(DataCollector) returns false.
						uiEvent.Failure = true;
						return;
					}

					if (dcAggFunc != DcAggregationFunctions.None)
					{
						uiAggregItem = uiPropertyItem.GetContextItem(dcAggFunc);
						if (uiAggregItem == null)
						{
							uiEvent.Failure = true;
							return;
						}
						uiEvent.NewSelectedItem = uiAggregItem;
					}
					else
						uiEvent.NewSelectedItem = uiPropertyItem;

					uiEvent.ItemIndex++;
					uiEvent.LastItem = uiPropertyItem;

					this.OnSelectedItemChanging(uiEvent);
					return;
				}
				else
					uiEvent.LastItem = uiPropertyItem;
			}

			#endregion

		}
		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// The collector's source class, which follows ResetSource when a class item is chosen.
		/// </summary>
		public UvpClassInfo BaseClass
		{
			get
			{
				return this._dataCollector.SourceClassInfo;
			}
		}

		public DataCollector DataCollector
		{
			get
			{
				return this._dataCollector;
			}
		}
		#endregion

		#region enum CrumbItemType

		/// <summary>
		/// Tells the handler whether a property or an aggregation function item was selected.
		/// </summary>
		private enum CrumbItemType
		{
			PropertyItem = 1,
			AggregFuncItem = 2
		}
		#endregion
	}
	#endregion

	#region DataCollectorSelectionEventArgs
	/// <summary>
	/// Selection arguments carrying replay state. ItemIndex is the next collector step to resolve,
	/// LastItem is the deepest property item reached, and Failure marks a step that could not be
	/// matched.
	/// </summary>
	internal class DataCollectorSelectionEventArgs : CrumbBarSelectionEventArgs
	{
		#region Instance Fields
		protected int _ItemIndex;
		protected DataCollector _DataCollector;
		protected CrumbBarItem _LastItem;
		protected bool _Failure;
		#endregion

		#region Construction and Destruction

		public DataCollectorSelectionEventArgs(CrumbBarItem NewSelectedItem)
			: base(NewSelectedItem)
		{
			this._Failure = false;
		}
		#endregion

		#region Properties

		public int ItemIndex
		{
			get { return this._ItemIndex; }
			set { this._ItemIndex = value; }
		}

		public DataCollector DataCollector
		{
			get { return this._DataCollector; }
			set { this._DataCollector = value; }
		}

		public CrumbBarItem LastItem
		{
			get { return this._LastItem; }
			set { this._LastItem = value; }
		}

		public bool Failure
		{
			get { return this._Failure; }
			set { this._Failure = value; }
		}
		#endregion
	}
	#endregion
}
