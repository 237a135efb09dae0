/*
 * Shows a small list window beside the mouse pointer, lets the user pick entities of type T, and
 * returns the picks from Run. Run calls LoadItems, which fills the list from the subclass's
 * CreateItems, and then shows the window as a modal dialog. As the list selection changes, the
 * shared highlight set is refilled from GetHLOccs and the graphics view is re-rendered.
 * SelectFinished gathers the selected items that pass the display filter into retlist and closes
 * the dialog with OK. Escape closes it with Cancel.
 */
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Selection;
namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public abstract class SelectEntity<T> : SelectEntityBase, IfrmSelectEntity<T>, IFlexDynamicControl
        where T : class, ISelectableHl<T>
    {
        private Bar bar1;
        private ButtonItem biAll;
        protected Primitives.StdControls.ListViewStdOneClick listView1;
        private ColumnHeader columnHeader1;
        protected BaseSelectionSet<T> _hlSet;
        protected List<T> _fromList;
        protected Func<T, int> _SelectImageIndex;
        protected Func<T, bool> _DisplayOcc;
        protected IGraphicsControl _view;
        private Common.LrsSystem.LangRes langRes1;
        /// <summary>
        /// Holds the result of the current Run; LoadItems clears it, so each Run starts with no
        /// picks.
        /// </summary>
        private readonly List<T> retlist = new List<T>();
        private IContainer components;

        protected SelectEntity(
            IGraphicsControl view, 
            BaseSelectionSet<T> hlSet, 
            IEnumerable<T> occList, 
            Func<T, int> imageIndexSelector,
            Func<T, bool> shouldDisplayOcc)
        {
            InitializeComponent();
            _view = view;
            _hlSet = hlSet;
            // A null source becomes an empty list, so CreateItems can always enumerate _fromList.
            _fromList = occList.EmptyIfNull().ToList();
            _SelectImageIndex = imageIndexSelector;
            _DisplayOcc = shouldDisplayOcc;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            listView1.Focus();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Clears the highlights on close so they do not stay on the view after the dialog is
            // gone.
            _hlSet?.Clear();
        }

        public IEnumerable<T> Entities
        {
            get => _fromList;
            set => _fromList = value.EmptyIfNull().ToList();
        }

        /// <summary>
        /// Returns null when nothing was picked, including after Escape.
        /// </summary>
        public T Selected => retlist.FirstOrDefault();
        public List<T> Run()
        {
            LoadItems();

            // Opens at the pointer but flips to the other side when the window would run past the
            // primary screen; e.g. width 171, pointer X 1800, screen 1920 gives 1971 ≥ 1920, so
            // Left = 1629. This works because StartPosition is Manual.
            if (MousePosition.X + Width < Screen.PrimaryScreen.Bounds.Width)
                Left = MousePosition.X;
            else
                Left = MousePosition.X - Width;

            if (MousePosition.Y + Height < Screen.PrimaryScreen.Bounds.Height)
                Top = MousePosition.Y;
            else
                Top = MousePosition.Y - Height;

            ShowDialog();
            return retlist;
        }

        private void LoadItems()
        {
            listView1.BeginUpdate();
            // Also removes the sample items that InitializeComponent puts in the designer list.
            listView1.Items.Clear();
            retlist.Clear();
            foreach (ListViewItem item in CreateItems(biAll.Checked))
            {
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
        }

        protected abstract IEnumerable<ListViewItem> CreateItems(bool loadAll);

        /// <summary>
        /// By default only the entity itself is highlighted; subclasses can yield more entities.
        /// </summary>
        protected virtual IEnumerable<T> GetHLOccs(T fromOcc) { yield return fromOcc; }

        private void listView1_SelectFinished(object sender, EventArgs e)
        {
            // Items that fail the display filter, such as greyed items shown under "Show all", are
            // never returned.
            listView1.Items.OfType<ListViewItem>().Where(w => w.Selected).Select(w => w.Tag as T).Where(ShouldDisplay).ForEach(retlist.Add);

            if (retlist.Any())
                DialogResult = DialogResult.OK;
        }
        private void biAll_Click(object sender, EventArgs e)
        {
            biAll.Checked = !biAll.Checked;
            LoadItems();
        }
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Clears the set even when an item is deselected, so only the current item stays
            // highlighted.
            _hlSet.Clear();
            if (e.IsSelected)
            {
                foreach (var item in GetHLOccs(e.Item.Tag as T))
                {
                    _hlSet.Add(item);
                }
            }
            _view.Render();
        }
        /// <summary>
        /// KeyPreview lets the form see Escape before the focused control does.
        /// </summary>
        private void SelectEntityForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ListViewItem listViewItem1 = new ListViewItem("Node 1", 0);
            ListViewItem listViewItem2 = new ListViewItem("Node 2", 0);
            ListViewItem listViewItem3 = new ListViewItem("A", 9);
            ListViewItem listViewItem4 = new ListViewItem("B", 5);
            ListViewItem listViewItem5 = new ListViewItem("C", 8);
            ListViewItem listViewItem6 = new ListViewItem("D", "16_InsulationEnd.ico");
            bar1 = new Bar();
            biAll = new ButtonItem();
            listView1 = new Primitives.StdControls.ListViewStdOneClick();
            columnHeader1 = new ColumnHeader();
            langRes1 = new Common.LrsSystem.LangRes(components);
            ((ISupportInitialize)bar1).BeginInit();
            ((ISupportInitialize)langRes1).BeginInit();
            SuspendLayout();
            // 
            // bar1
            // 
            bar1.AccessibleRole = AccessibleRole.StatusBar;
            bar1.AutoCreateCaptionMenu = false;
            bar1.BarType = eBarType.StatusBar;
            bar1.CanCustomize = false;
            bar1.CanDockBottom = false;
            bar1.CanDockLeft = false;
            bar1.CanDockRight = false;
            bar1.CanDockTab = false;
            bar1.CanDockTop = false;
            bar1.CanHide = true;
            bar1.CanReorderTabs = false;
            bar1.CanUndock = false;
            bar1.Dock = DockStyle.Bottom;
            bar1.Items.AddRange(new BaseItem[] { biAll });
            bar1.Location = new Point(0, 181);
            langRes1.SetLRSable(bar1, Common.LrsSystem.LRSOption.Translate);
            bar1.Name = "bar1";
            bar1.Size = new Size(171, 25);
            bar1.Stretch = true;
            bar1.Style = eDotNetBarStyle.Office2007;
            bar1.TabIndex = 0;
            bar1.TabStop = false;
            bar1.Text = "bar1";
            // 
            // biAll
            // 
            langRes1.SetLRSable(biAll, Common.LrsSystem.LRSOption.Translate);
            biAll.Name = "biAll";
            biAll.Text = "Show all";
            biAll.Tooltip = "Show all";
            biAll.Click += biAll_Click;
            // 
            // listView1
            // 
            listView1.Activation = ItemActivation.OneClick;
            listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |AnchorStyles.Left | AnchorStyles.Right;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            listView1.HoverSelection = true;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listView1.Items.AddRange(new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3, listViewItem4, listViewItem5, listViewItem6 });
            listView1.Location = new Point(0, 0);
            langRes1.SetLRSable(listView1, Common.LrsSystem.LRSOption.Translate);
            listView1.Name = "listView1";
            listView1.Size = new Size(171, 182);
            listView1.TabIndex = 0;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            listView1.SelectFinished += listView1_SelectFinished;
            listView1.ItemSelectionChanged += listView1_ItemSelectionChanged;
            listView1.KeyDown += listView1_KeyDown;
            // 
            // columnHeader1
            // 
            langRes1.SetLRSable(columnHeader1, Common.LrsSystem.LRSOption.Translate);
            columnHeader1.Width = 147;
            // 
            // langRes1
            // 
            langRes1.ControlClass = "SelectEntityForm";
            langRes1.Namespace = "Commands";
            langRes1.Parent = this;
            // 
            // SelectEntity
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(171, 206);
            Controls.Add(bar1);
            Controls.Add(listView1);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.Translate);
            Name = "SelectEntity";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.Manual;
            Text = "Select entity";
            PreviewKeyDown += SelectEntityForm_PreviewKeyDown;
            ((ISupportInitialize)bar1).EndInit();
            ((ISupportInitialize)langRes1).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// With no filter, every entity is treated as displayable.
        /// </summary>
        private bool ShouldDisplay(T obj)
        {
            return _DisplayOcc == null || _DisplayOcc(obj);
        }
    }
}
