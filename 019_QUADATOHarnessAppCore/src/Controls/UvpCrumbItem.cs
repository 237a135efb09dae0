using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Base class for all crumb bar items. All custom crumb bar items must be derived
    /// from this class.
    /// </summary>
    internal class UvpCrumbItem : CrumbBarItem
    {
        #region Fields

        /// <summary>
        /// The pen for the item frame.
        /// </summary>
        protected static Pen FramePen;

        /// <summary>
        /// The wizard for Office 2007 style painting.
        /// </summary>
        protected static Wizard Wizzard;

        /// <summary>
        /// The "already disposed" flag.
        /// </summary>
        protected bool _disposed;

        /// <summary>
        /// The "mouse is over" flag.
        /// </summary>
        protected bool _mouseOver;

        /// <summary>
        /// The mouse move counter.
        /// </summary>
        protected int _mouseMoveCounter;

        /// <summary>
        /// The owning group of this <see cref="UvpCrumbItem"/>.
        /// </summary>
        protected UvpCrumbTwoColumnItemGroup _group;

        /// <summary>
        /// The <see cref="CrumbBar"/>, the item ist part of.
        /// </summary>
        protected CrumbBar _parentControl;
        #endregion

        #region Static constructor

        /// <summary>
        /// Static constructor, creates a new Office2007 wizard.
        /// </summary>
        static UvpCrumbItem()
        {
            // The wizard is static, so one Office 2007 styled instance is shared by every crumb
            // item.
            Wizzard = new Wizard();
            ControlUtils.SetWizardTo2007(Wizzard);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbItem"/> with no <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        public UvpCrumbItem()
            :this(null)
        {}

        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbItem"/> with an <see cref="UvpCrumbTwoColumnItemGroup"/>.
        /// </summary>
        /// <param name="Group">The <see cref="UvpCrumbTwoColumnItemGroup"/> this <see cref="UvpCrumbItem"/> belongs to.</param>
        public UvpCrumbItem(UvpCrumbTwoColumnItemGroup Group)
            :base()
        {
            _group = Group;

            _mouseMoveCounter = 0;
            _mouseOver = false;
            _disposed = false;

            // The style is left to the style manager so items follow the application-wide theme.
            Style = eDotNetBarStyle.StyleManagerControlled;

            // set the mouse event handlers
            MouseEnter += MyCrumbItem_MouseEnter;
            MouseLeave += MyCrumbItem_MouseLeave;
        }
        #endregion

        #region Finalizer, public and protected dispose methods

        /// <summary>
        /// Finalizer, calls dispose with <code>false</code>.
        /// </summary>
        ~UvpCrumbItem()
        {
            // The finalizer passes false, so the base dispose runs without managed cleanup on the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Public dispose method, calls dispose with <code>true</code>.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// See <see cref="DevComponents.DotNetBar.BaseItem.Dispose"/>.
        /// </summary>
        /// <param name="Disposing"></param>
        protected override void Dispose(bool Disposing)
        {
            // The disposed flag makes repeated Dispose calls no-ops and stops the finalizer from
            // running after an explicit dispose.
            if (_disposed)
                return;

            base.Dispose(Disposing);

            _disposed = true;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Retrieves the UVP processor representing crumb bar item reprensenting the UVP processor passed 
        /// to this method.
        /// </summary>
        /// <param name="UvProcessor">The UVP processor to retrieve the crumb bar item for.</param>
        /// <returns>The <see cref="UvpCrumbUvProcessorItem"/> or <code>null</code> if no such processor item is found in this crumb item's sub items.</returns>
        public virtual UvpCrumbUvProcessorItem GetUvProcessorItem(UvProcessor UvProcessor)
        {
            if (UvProcessor == null)
                return null;

            // Processors are matched by runtime type, not by reference, so any instance of the
            // same processor class finds the item.
            Type processorType = UvProcessor.GetType();

            foreach (BaseItem item in SubItems)
            {
                if (item is UvpCrumbUvProcessorItem)
                {
                    UvpCrumbUvProcessorItem processor = item as UvpCrumbUvProcessorItem;

                    if (processor.UvProcessor != null && processor.UvProcessor.Type == processorType)
                        return processor;
                }
            }

            return null;
        }

        /// <summary>
        /// Method adds one crumb bar item per UVp processor info instance to this crumb bar item. All formerly added
        /// UVP processor items are removed.
        /// </summary>
        /// <param name="uvProcessors">The UVP processors to add crumb bar items for.</param>
        public virtual void AddUvProcessorItems(IEnumerable<UvProcessorInfo> uvProcessors)
        {
            // remove all items added formerly
            for (int ix = SubItems.Count - 1; ix >= 0; ix--)
            {
                // The loop walks backwards so removing an item does not shift the items still to
                // be visited.
                BaseItem item = SubItems[ix];

                if (item is UvpCrumbSeparatorItem)
                    SubItems.Remove(item);
                else if (item is UvpCrumbUvProcessorItem)
                    SubItems.Remove(item);
            }

            // load the UVP processors
            UvpCrumbTwoColumnItemGroup twoColGroup = null;

            // If other sub items remain, the new processor items reuse the first item's group so
            // they share its column widths. A separator is added only in this case, to divide them
            // from the existing items.
            if (SubItems.Count > 0)
            {
                UvpCrumbTwoColumnItem twoColItem = this.SubItems[0] as UvpCrumbTwoColumnItem;

                if (twoColItem != null)
                    twoColGroup = twoColItem.OwningGroup;
                else
                    twoColGroup = new UvpCrumbTwoColumnItemGroup(this.ContainerControl as Control);

                UvpCrumbSeparatorItem separator = new UvpCrumbSeparatorItem(twoColGroup);
                SubItems.Add(separator);
                separator.ParentControl = _parentControl;
            }
            else
                twoColGroup = new UvpCrumbTwoColumnItemGroup(this.ContainerControl as Control);

            foreach (var uvProcessor in uvProcessors)
            {
                UvpCrumbUvProcessorItem item = new UvpCrumbUvProcessorItem(twoColGroup, uvProcessor);
                // ParentControl can be set only once, so the item is bound to this crumb's bar
                // before it joins the collection.
                item.ParentControl = _parentControl;
                SubItems.Add(item);
            }
        }

        /// <summary>
        /// Retrieves the global display rectangle of this <see cref="UvpCrumbItem"/>.
        /// </summary>
        /// <returns>The global display rectangle.</returns>
        public virtual Rectangle GetGlobalDisplayRectangle()
        {
            Control c = ContainerControl as Control;

            if (c == null)
                return Rectangle.Empty;

            return new Rectangle
            {
                Location = new Point(new Size(c.PointToScreen(DisplayRectangle.Location))),
                Width = DisplayRectangle.Width,
                Height = DisplayRectangle.Height
            };
        }
        #endregion

        #region Events handler

        /// <summary>
        /// Handles the <see cref="BaseItem.MouseEnter"/> event (<see cref="EventHandler"/>) of this <see cref="UvpCrumbItem"/>.
        /// Sets flag <see cref="_mouseOver"/> to <code>true</code> and <seealso cref="BaseItem.Invalidate"/>s this <see cref="UvpCrumbItem"/>.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        protected virtual void MyCrumbItem_MouseEnter(object sender, EventArgs e)
        {
            _mouseOver = true;
            Invalidate();
        }

        /// <summary>
        /// Handles the <see cref="BaseItem.MouseLeave"/> event (<see cref="EventHandler"/>) of this <see cref="UvpCrumbItem"/>.
        /// Sets flag <see cref="_mouseOver"/> to <code>false</code> and <seealso cref="BaseItem.Invalidate"/>s this <see cref="UvpCrumbItem"/>.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        protected virtual void MyCrumbItem_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = false;
            Invalidate();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the index of this <see cref="UvpCrumbItem"/> in its parents subitem collection.
        /// </summary>
        public virtual int Index
        {
            get
            {
                // This throws if the item has no parent.
                return Parent.SubItems.IndexOf(this);
            }
        }
        /// <summary>
        /// Gets the width of this sub control.
        /// </summary>
        public override int WidthInternal
        {
            get
            {
                // The getter always reports a fixed width of 300, whatever the setter stored in
                // the base.
                return 300;
            }
            set
            {
                base.WidthInternal = value;
            }
        }

        /// <summary>
        /// Gets the position of this <see cref="UvpCrumbItem"/>.
        /// </summary>
        public int Position
        {
            get
            {
                int pos = 0;

                // The position is the depth in the item tree, counting each ancestor.
                for (BaseItem item = Parent; item != null; item = item.Parent)
                    pos++;

                // if the first item of a UVP editor control is the placeholder item,
                // subtract 1
                UvpEditorControl uvpEditorControl = ParentControl as UvpEditorControl;

                if (uvpEditorControl != null)
                {
                    // An editor control's placeholder root is not a real level, so it is not
                    // counted.
                    if (uvpEditorControl.PlaceholderItemPresent)
                        return pos - 1;

                    return pos;
                }

                // For other crumb bars, a single root item with empty text is treated as a
                // placeholder and not counted.
                if (ParentControl.Items.Count == 1 && ParentControl.Items[0].Text.Length == 0)
                    pos--;

                return pos;
            }
        }

        /// <summary>
        /// Gets the owning <see cref="UvpCrumbTwoColumnItemGroup"/> for this <see cref="UvpCrumbItem"/>.
        /// </summary>
        public UvpCrumbTwoColumnItemGroup OwningGroup
        {
            get
            {
                return _group;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CrumbBar"/> control the item is part of. May be set only once.
        /// </summary>
        public virtual CrumbBar ParentControl
        {
            get
            {
                return _parentControl;
            }
            set
            {
                // The first non-null value wins. Later sets and null are silently ignored.
                if (value != null && _parentControl == null)
                    _parentControl = value;
            }
        }

        /// <summary>
        /// String to pass out debug information.
        /// </summary>
        internal virtual string DebugInfo
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(Text).AppendLine(DisplayRectangle.ToString());
                // Unlike the overrides, this assumes ContainerControl is a Control.
                Rectangle glob = new Rectangle((ContainerControl as Control).PointToScreen(DisplayRectangle.Location),
                    DisplayRectangle.Size);
                sb.Append(glob.ToString());

                return sb.ToString();
            }
        }
        #endregion
    }
}
