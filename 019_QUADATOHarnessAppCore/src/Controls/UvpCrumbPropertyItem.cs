using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Uvp;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.AppCore.Controls
{
    using Graphics = System.Drawing.Graphics; // the namespace QUADATO.Harness.Graphics hides the type
    /// <summary>
    /// A crumb bar item representing a UVP data property.
    /// </summary>
    internal class UvpCrumbPropertyItem : UvpCrumbTwoColumnItem
    {
        #region Fields

        /// <summary>
        /// The UVP data property, represented in this crumb bar item.
        /// </summary>
        protected UvpPropertyInfo _uvpProperty;

        /// <summary>
        /// The "expanded" flag, indicating that the context menu items related to this property are showing.
        /// </summary>
        protected bool _expanded;

        /// <summary>
        /// The list of <see cref="UvpCrumbAggregFuncItem"/> of this <see cref="UvpCrumbPropertyItem"/>.
        /// </summary>
        protected List<UvpCrumbAggregFuncItem> _aggregFuncItems;

        /// <summary>
        /// The aggregation function selected for this item. Drawn as string "[FUNCTION]" at the end of
        /// this <see cref="UvpCrumbPropertyItem"/>'s display name.
        /// </summary>
        protected UvpCrumbAggregFuncItem _SelectedAggregFuncItem;

        /// <summary>
        /// The pen for painting the frame of the menu rectangle.
        /// </summary>
        protected static Pen _statFramePen;

        /// <summary>
        /// Regular expression for determining if an aggregation function has been added to the text.
        /// </summary>
        protected static Regex _statAggregFuncRegex;
        #endregion

        #region Static constructor

        /// <summary>
        /// Static constructor, creates all static and macro data.
        /// </summary>
        static UvpCrumbPropertyItem()
        {
            _statFramePen = new Pen(Color.FromArgb(150, 219, 250));
            // The pattern matches a bracketed word with optional spaces and '#' signs, for example
            // "[Sum]" or "[ # Count # ]". It is used to find an appended aggregation suffix.
            _statAggregFuncRegex = new Regex("\\[\\s*#*\\s*\\w+\\s*#*\\s*\\]", RegexOptions.Compiled);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbPropertyItem"/>.
        /// </summary>
        /// <param name="Group">The <see cref="UvpCrumbTwoColumnItemGroup"/>, this item belongs to.</param>
        /// <param name="Property">The property the crumb bar item is to represent.</param>
        /// <exception cref="System.ArgumentNullException">Parameters <paramref name="Group"/> and <paramref name="Property"/> must not be null.</exception>
        public UvpCrumbPropertyItem(UvpCrumbTwoColumnItemGroup Group, UvpPropertyInfo Property)
            :base(Group, Property.UiName, Property.Description)
        {
            // These checks run only after the base call, which already reads Property.UiName, so a
            // null Property fails there first.
            if (Group == null || Property == null)
            {
                if (Group == null)
                    throw new ArgumentNullException("Group", "The group of property items can not be null.");

                throw new ArgumentNullException("Property", "The property the crumb bar item is to represent can not be null.");
            }

            _aggregFuncItems = new List<UvpCrumbAggregFuncItem>();
            _uvpProperty = Property;
            _mouseMoveCounter = 0;
            _mouseOver = false;
            // float.MinValue marks the widths as not yet measured. The constructor that takes a
            // Graphics measures them again when they are still not positive.
            _NameWidth = float.MinValue;
            _DescriptionWidth = float.MinValue;
            _disposed = false;
            _expanded = false;

            Text = Property.UiName;

            if (_group != null)
            {
                // The item registers in its group so the group's maximum widths include it.
                if (!_group.Items.Contains(this))
                    _group.AddItem(this);

                _NameWidth = _group.MeasureStringWidth(_name, SystemFonts.MenuFont);
                _DescriptionWidth = _group.MeasureStringWidth(_description, SystemFonts.MenuFont);
            }

            MouseDown += MyCrumbPropertyItem_MouseDown;
        }

        public UvpCrumbPropertyItem(UvpCrumbTwoColumnItemGroup Group, UvpPropertyInfo Property, Graphics G)
            :this(Group, Property)
        {
            _group = Group;

            if (_NameWidth <= 0)
            {
                _NameWidth = _group.MeasureStringWidth(_uvpProperty.UiName, SystemFonts.MenuFont);
                _DescriptionWidth = _group.MeasureStringWidth(_uvpProperty.Description, SystemFonts.MenuFont);
            }
        }
        #endregion

        #region Finalizer, dispose methods

        /// <summary>
        /// Finalizer, calls dispose with <code>false</code>.
        /// </summary>
        ~UvpCrumbPropertyItem()
        {
            Dispose(false);
        }

        /// <summary>
        /// Public dispose method, calls dispose with <code>true</code>.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Retrieves the UVP property item representing crumb bar item reprensenting the UVP property passed 
        /// to this method.
        /// </summary>
        /// <param name="Property">The UVP property to retrieve the crumb bar item for.</param>
        /// <returns>The <see cref="UvpCrumbPropertyItem"/> or <code>null</code> if no such property item is found in this crumb item's sub items.</returns>
        public UvpCrumbPropertyItem GetSubpropertyItem(UvpPropertyInfo Property)
        {
            if (Property == null)
                return null;

            foreach (UvpCrumbItem item in SubItems)
            {
                UvpCrumbPropertyItem prop = item as UvpCrumbPropertyItem;

                if (prop != null && prop.UvpProperty.Name == Property.Name)
                    return prop;
            }

            return null;
        }

        /// <summary>
        /// Adds aggregation function context items to this crumb bar item, if the property its representing
        /// is an enumerable (type must not be a string) or <code>ReturnsArray</code> is <code>true</code>.
        /// </summary>
        /// <param name="ReturnsArray"><code>true</code> if the property it represents return an enumerable, <code>false</code> otherwise. Overrides the check for determining if the type is enumerable.</param>
        public void AddContextItems(bool ReturnsArray)
        {
            if (!(ReturnsArray || ReflectionUtilities.IsEnumerable(_uvpProperty.ReturnType)))
                return;

            // The element type is read here but the loop reads the property again.
            Type singleType = _uvpProperty.ReturnTypeAsSingleType;

            // the values in DcAggregationFunctions may be of type Bitmask, so every item is checked for its
            // availability
            _aggregFuncItems.Clear();

            foreach (DcAggregationFunctions item in DataCollectorUtilities.AggregationsAvailable(_uvpProperty.ReturnTypeAsSingleType))
            {
                var ca = new UvpCrumbAggregFuncItem(this, item);
                // Each context item shares this item's bar, so it must be created after
                // ParentControl is set to be bound.
                ca.ParentControl = ParentControl;
                _aggregFuncItems.Add(ca);
            }
        }

        /// <summary>
        /// Removes all aggregation function context items inserted into the item group.
        /// </summary>
        public void RemoveContextItems()
        {
            if (_aggregFuncItems.Count == 0)
                return;

            var arr = _aggregFuncItems.ToArray();

            // This removes the context items from the parent's collection, so it assumes they were
            // inserted there. The list is then emptied, so later expand clicks find nothing to
            // show.
            Parent.SubItems.RemoveRange(arr);
            _aggregFuncItems.Clear();
        }

        /// <summary>
        /// Retrieves the UVP property aggregation function context item representing value of 
        /// <paramref name="AggregationFunction"/>.
        /// </summary>
        /// <param name="AggregationFunction"></param>
        /// <returns></returns>
        public UvpCrumbAggregFuncItem GetContextItem(DcAggregationFunctions AggregationFunction)
        {
            // this fails if _aggregFuncCrumbItems is empty (== 0)
            UvpCrumbAggregFuncItem retItem;

            if (_aggregFuncItems.Count > 0)
            {
                try
                {
                    // First throws when nothing matches. The catch turns that into null.
                    retItem = _aggregFuncItems.First(ContextItem => ContextItem.AggregationFunction == AggregationFunction);
                }
                catch (Exception)
                {
                    retItem = null;
                }
            }
            else
                return null;

            return retItem;
        }

        /// <summary>
        /// Method modifies the text of this <see cref="UvpCrumbPropertyItem"/>: it appends the string
        /// representation of <paramref name="AggregFunc"/> between brackets to the end of the item's display
        /// name.
        /// </summary>
        /// <param name="AggregFunc">The aggregation function to add to the end of this item's display name.</param>
        public void AddAggregationFunctionText(DcAggregationFunctions AggregFunc)
        {
            // The old suffix is removed first so selecting a function repeatedly does not stack
            // brackets. For example, "Length[Sum]" becomes "Length[Count]", not
            // "Length[Sum][Count]".
            RemoveAggregationFunctionText();

            // add aggregation function
            Text = string.Format("{0}[{1}]", Text, GeneralUtilities.toString(AggregFunc));
        }

        /// <summary>
        /// Remove the aggregation function specification from the text of this <see cref="UvpCrumbPropertyItem"/>.
        /// </summary>
        public void RemoveAggregationFunctionText()
        {
            // The suffix is recognised only when it ends the trimmed text. The text is cut by the
            // suffix's length.
            string aggregFunc = AggregationFunction;

            if (aggregFunc.Length > 0)
                Text = Text.Substring(0, Text.Length - aggregFunc.Length);
        }

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.BaseItem.Paint"/>.
        /// </summary>
        /// <param name="p"></param>
        public override void Paint(ItemPaintArgs p)
        {
            PaintRectangles rectangles = CreatePaintRectangles(DisplayRectangle);
            base.Paint(p, rectangles);

            // The arrow is drawn only for properties that offer aggregation functions. It points
            // up while the functions are shown.
            if (_aggregFuncItems.Count > 0)
            {
                // determine the triangle to paint according to if the item is expanded
                GraphicsPath path = (_expanded ? CreateRectangleUp(rectangles.RectMenu) : CreateRectangleDown(rectangles.RectMenu));
                p.Graphics.FillPath(Brushes.Black, path);
                path.Dispose();
            }
        }

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.BaseItem.Dispose"/>.
        /// </summary>
        /// <param name="Disposing"></param>
        protected override void Dispose(bool Disposing)
        {
            // Unlike the other items, this override does not call base.Dispose.
            if (_disposed)
                return;

            _disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method creates the graphics path for the triangle pointing downward, i.e. if the aggregation function
        /// context items are not displayed currently.
        /// </summary>
        /// <param name="Rectangle">The rectangle the triangle is to be drawn into.</param>
        /// <returns>The triangle's graphics path.</returns>
        protected virtual GraphicsPath CreateRectangleDown(Rectangle Rectangle)
        {
            GraphicsPath path;
            int verticalLength, marginVert, downBarY, upperBarY, leftBarX, rightBarX, centerX;

            path = new GraphicsPath();

            // size of the triangle
            verticalLength = Rectangle.Height / 3;
            // The triangle is one third of the rectangle's height and centred vertically. For
            // example, a height of 21 gives a side of 7 and a margin of 7.
            marginVert = (Rectangle.Height - verticalLength) / 2;

            // coordinates of the points
            downBarY = Rectangle.Top + marginVert;
            upperBarY = Rectangle.Bottom - marginVert;

            // margins horizontally
            leftBarX = Rectangle.Left + (Rectangle.Width - verticalLength) / 2;
            rightBarX = leftBarX + verticalLength;

            // center coordinates
            centerX = leftBarX + (rightBarX - leftBarX) / 2;

            // The flat edge is at the top and the point at the bottom, which makes a downward
            // arrow.
            path.AddLine(leftBarX, downBarY, rightBarX, downBarY);
            path.AddLine(rightBarX, downBarY, centerX, upperBarY);
            path.AddLine(centerX, upperBarY, leftBarX, downBarY);

            return path;
        }

        /// <summary>
        /// Method creates the graphics path for the triangle pointing upwards, i.e. if the aggregation function
        /// context items are displayed currently.
        /// </summary>
        /// <param name="Rectangle">The rectangle the triangle is to be drawn into.</param>
        /// <returns>The triangle's graphics path.</returns>
        protected virtual GraphicsPath CreateRectangleUp(Rectangle Rectangle)
        {
            GraphicsPath path;
            int verticalLength, marginVert, downBarY, upperBarY, leftBarX, rightBarX, centerX;

            path = new GraphicsPath();

            // size of the triangle
            verticalLength = Rectangle.Height / 3;
            marginVert = (Rectangle.Height - verticalLength) / 2;

            // coordinates of the points
            downBarY = Rectangle.Top + marginVert;
            upperBarY = Rectangle.Bottom - marginVert;

            // margins horizontally
            leftBarX = Rectangle.Left + (Rectangle.Width - verticalLength) / 2;
            rightBarX = leftBarX + verticalLength;

            // center coordinates
            centerX = leftBarX + (rightBarX - leftBarX) / 2;

            // The flat edge is at the bottom and the point at the top, which mirrors the downward
            // arrow.
            path.AddLine(leftBarX, upperBarY, rightBarX, upperBarY);
            path.AddLine(rightBarX, upperBarY, centerX, downBarY);
            path.AddLine(centerX, downBarY, leftBarX, upperBarY);

            return path;
        }

        /// <summary>
        /// Handles the <see cref="DevComponents.DotNetBar.BaseItem.Click"/> event of this <see cref="UvpCrumbItem"/>.
        /// Does nothing if the item has aggregation function context items.
        /// <seealso cref="BaseItem.Click"/>
        /// </summary>
        protected override void OnClick()
        {
            // Items with aggregation functions use the click to expand and collapse, so normal
            // navigation is suppressed.
            if (AggregFuncItems.Count == 0)
                base.OnClick();
        }

        /// <summary>
        /// Methods determines the child properties of the property represented by this item.
        /// </summary>
        internal void FillChildProperties(bool ReturnsEnumerable, UVPEnvironment environment)
        {
            if (_uvpProperty == null)
                return;

            // When the parent is enumerable, every child is offered aggregation functions, whether
            // or not the child itself is a list.
            bool checkEnumerable = (ReturnsEnumerable || ReflectionUtilities.IsEnumerable(_uvpProperty.ReturnType));
            Type singleType = _uvpProperty.ReturnTypeAsSingleType;

            // remove childs if they are existing
            SubItems.Clear();

            // if returning type is not a UVP class, return
            UvpClassInfo classInfoReturn = UvpClassInfo.CreateInstance(singleType);

            // A return type that is not a UVP class has no children, so the item stays a leaf. Its
            // old sub items are already cleared by then.
            if (classInfoReturn == null)
                return;

            // All children share one new group so their name and description columns are sized
            // together.
            var group = new UvpCrumbTwoColumnItemGroup(ContainerControl as Control);

            // properties are filled according to environment if != 0
            var props = new List<UvpPropertyInfo>(classInfoReturn.Properties);

            // Environment None means no filter. Otherwise a property is kept when it is
            // environment-neutral or its flags are contained in the requested environment.
            if (environment != UVPEnvironment.None)
            {
                props = props.Where(prop => prop.UvpAttribute.Environment == UVPEnvironment.None ||
                                            environment.HasFlag(prop.UvpEnvironment)).ToList();
            }
            // Children are sorted by UI name, so the menu order does not depend on reflection
            // order.
            props.Sort(UvpPropertyInfo.ComparerByUiName);

            foreach (UvpPropertyInfo item in props)
            {
                UvpCrumbPropertyItem twoColItem = new UvpCrumbPropertyItem(group, item);
                twoColItem.ParentControl = ParentControl;

                if (checkEnumerable || ReflectionUtilities.IsEnumerable(item.ReturnType))
                {
                    // add aggregation context items
                    foreach (DcAggregationFunctions af in DataCollectorUtilities.AggregationsAvailable(item.ReturnTypeAsSingleType))
                    {
                        var ca = new UvpCrumbAggregFuncItem(twoColItem, af);
                        ca.ParentControl = ParentControl;
                        twoColItem._aggregFuncItems.Add(ca);
                    }
                }

                SubItems.Add(twoColItem);
            }
        }

        /// <summary>
        /// Handles the <see cref="CrumbBarItem.MouseDown"/> event of this <see cref="UvpCrumbPropertyItem"/>.
        /// Shows the UVP property aggregation function items.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void MyCrumbPropertyItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (_aggregFuncItems.Count > 0 && !_expanded)
            {
                // insert context items
                int offset = (Index + 1);

                foreach (UvpCrumbAggregFuncItem item in _aggregFuncItems)
                    Parent.SubItems.Insert(offset++, item);

                // insert a dummy crumb bar item to ensure correct rendering
                Parent.SubItems.Insert(offset, new UvpCrumbAggregFuncItem(this, DcAggregationFunctions.None));
                Parent.SubItems.RemoveAt(offset);

                _expanded = true;
            }
            else if (_aggregFuncItems.Count > 0 && _expanded)
            {
                // remove context items
                int offset = (Index + 1);
                // Collapse removes the same count of items from directly after this item. This
                // relies on nothing having been inserted between them since expanding.
                int cntAggregFunc = _aggregFuncItems.Count;

                for (int ix = 0; ix < cntAggregFunc; ix++)
                    Parent.SubItems.RemoveAt(offset);

                _expanded = false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the aggregation function the user has selected for this <see cref="UvpCrumbPropertyItem"/>.
        /// </summary>
        public UvpCrumbAggregFuncItem SelectedAggregationFunctionItem
        {
            get
            {
                return _SelectedAggregFuncItem;
            }
            set
            {
                _SelectedAggregFuncItem = value;
            }
        }

        /// <summary>
        /// Gets a read-only list of <see cref="UvpCrumbAggregFuncItem"/> of this <see cref="UvpCrumbPropertyItem"/>.
        /// </summary>
        public virtual ReadOnlyCollection<UvpCrumbAggregFuncItem> AggregFuncItems
        {
            get
            {
                // Each read returns a new wrapper around the live list.
                return _aggregFuncItems.AsReadOnly();
            }
        }

        /// <summary>
        /// See <see cref="UvpCrumbTwoColumnItem.NameText"/>.
        /// </summary>
        public override string NameText
        {
            get
            {
                // Name and description come from the property, not from Text, so an appended
                // aggregation suffix does not change the measured columns.
                return _uvpProperty.UiName;
            }
        }

        /// <summary>
        /// See <see cref="UvpCrumbTwoColumnItem.DescriptionText"/>.
        /// </summary>
        public override string DescriptionText
        {
            get
            {
                return _uvpProperty.Description;
            }
        }

        /// <summary>
        /// See <see cref="UvpCrumbTwoColumnItem.NameWidth"/>.
        /// </summary>
        public override float NameWidth
        {
            get
            {
                return _NameWidth;
            }
        }

        /// <summary>
        /// See <see cref="UvpCrumbTwoColumnItem.DescriptionWidth"/>.
        /// </summary>
        public override float DescriptionWidth
        {
            get
            {
                return _DescriptionWidth;
            }
        }

        /// <summary>
        /// Gets the UVP data property this crumb bar item represents.
        /// </summary>
        public UvpPropertyInfo UvpProperty
        {
            get
            {
                return _uvpProperty;
            }
        }

        /// <summary>
        /// Gets a value indicating if this <see cref="UvpCrumbPropertyItem"/> has its aggregation function context
        /// showing.
        /// </summary>
        public virtual bool Expanded
        {
            get
            {
                return _expanded;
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

                sb.Append(NameText).Append(", ").AppendLine(DescriptionText);
                sb.Append(DisplayRectangle.ToString());

                if (ContainerControl is Control)
                {
                    Rectangle glob = new Rectangle((ContainerControl as Control).PointToScreen(DisplayRectangle.Location),
                            DisplayRectangle.Size);
                    sb.Append(glob.ToString());
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets a value indicating if this <see cref="UvpCrumbPropertyItem"/> has an aggregation
        /// function appended to its display name.
        /// </summary>
        public virtual bool HasAggregFuncAppended
        {
            get
            {
                // This is true only when a bracketed suffix ends the text.
                return AggregationFunction.Length > 0;
            }
        }

        /// <summary>
        /// Gets the aggregation function applied to this <see cref="UvpCrumbPropertyItem"/> or
        /// <see cref="String.Empty"/> if none has been applied.
        /// </summary>
        public virtual string AggregationFunction
        {
            get
            {
                string text = Text.Trim();
                MatchCollection matches = _statAggregFuncRegex.Matches(text);

                if (matches.Count > 0)
                {
                    int lastMatchPos = -1;
                    Match lastMatch = null;

                    // Only the last match matters, because the suffix must be at the end.
                    foreach (Match match in matches)
                    {
                        lastMatchPos = match.Index;
                        lastMatch = match;
                    }

                    // A bracket that is followed by other text is not counted as an aggregation
                    // suffix.
                    if (lastMatchPos + lastMatch.Length != text.Length)
                        return String.Empty;

                    return lastMatch.Value;
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
