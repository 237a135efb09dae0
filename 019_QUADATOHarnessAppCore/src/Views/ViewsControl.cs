/*
 * Shows saved custom views in an owner-drawn list that can be reordered, and turns user actions
 * into calls on a ViewsViewModel. SetViewModel attaches a model and fills the list from its
 * ListViewItems and ImageList. The list is rebuilt when the model reports a ListViewItems change
 * or when the global Views_Changed event fires. The model places views into a mapped or unmapped
 * group through a callback based on SlotID. Mouse, keyboard, drag and menu handlers read the list
 * selection, call model methods such as SaveView, DeleteViews, SwapViews or ExecuteView, and then
 * call UpdateActions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.Views
{
    public class ViewsControl : UserControl
    {
        /// <summary>
        /// Cached so every item paint can draw these flag icons without reloading them from
        /// resources.
        /// </summary>
        private readonly Image _iconCamera;
        private readonly Image _iconEye;

        /// <summary>
        /// Null until SetViewModel runs; the activation, drag, key and menu handlers use it without
        /// a null check, so a model must be attached before the user can interact.
        /// </summary>
        private ViewsViewModel _vm;
        
        /// <summary>
        /// Taken by position from the designer's group list: index 0 is mapped, index 1 unmapped,
        /// so the order of the designer's Groups.AddRange must stay the same.
        /// </summary>
        private readonly ListViewGroup _grpMappedViews;
        private readonly ListViewGroup _grpUnmappedViews;

        private bool _passiveMode;
        /// <summary>
        /// True disables the toolbar add, delete and show-all buttons and the list itself, leaving
        /// the views visible but not editable.
        /// </summary>
        public bool PassiveMode
        {
            get { return _passiveMode; }
            set
            {
                _passiveMode = value;
                btnShowAll.Enabled = btnDeleteView.Enabled = btnSaveView.Enabled = listView.Enabled = !_passiveMode;
            }
        }
        
        public ViewsControl()
        {
            // Must come first, because the groups, list and menu items used below are created
            // there.
            InitializeComponent();

            _iconCamera = Properties.Resources._16_views_camera;
            _iconEye = Properties.Resources._16_views_visibility;

            _grpMappedViews = listView.Groups[0];
            _grpUnmappedViews = listView.Groups[1];
            
            // With OwnerDraw on, every item goes through listView_OnDrawItem, which turns off
            // default drawing and paints its own frame, flag icons and shortcut label.
            listView.OwnerDraw = true;
            listView.DrawItem += listView_OnDrawItem;

            LRS lrs = Singleton<LRS>.Instance;
            // The localized headers replace the designer's text; the third argument is the
            // fallback text.
            _grpMappedViews.Header = lrs["Designer", "Views_MappedViews", "Mapped views"];
            _grpUnmappedViews.Header = lrs["Designer", "Views_UnmappedViews", "Unmapped views"];

            // Nothing is selected yet, so the menu delete item starts disabled.
            UpdateActions();

            // Dispose removes this registration; otherwise the provider would keep calling into a
            // disposed control.
            Singleton<EventProvider>.Instance.Register(NamedEvents.Views_Changed, OnViewsChanged);
        }

        /// <summary>
        /// Detaches the previous model (its change handler, list items, images and drag handler)
        /// before attaching the new one, so passing null leaves an empty list. Attaching installs
        /// the group callback, subscribes to changes, loads the items and images, and sets the help
        /// topic.
        /// </summary>
        public void SetViewModel(ViewsViewModel vm)
        {
            if (_vm != null)
            {
                _vm.PropertyChanged -= ViewsViewModel_OnPropertyChanged;
                listView.Clear();
                listView.LargeImageList.Images.Clear();
                listView.ListViewItemDragged -= listView_OnItemDragged;
            }

            _vm = vm;
            
            if (_vm != null)
            {
                // Example: SlotID 3 goes to the mapped group; SlotID -1 or 8 goes to unmapped. A
                // null view also gets the mapped group, because the null test fails before the
                // range is checked.
                _vm.ListViewGroupCallback =
                    (QUADATO.Harness.ProjectCore.CustomView view) => { return view != null && (view.SlotID < 0 || view.SlotID >= 8) ? _grpUnmappedViews : _grpMappedViews; };
                _vm.PropertyChanged += ViewsViewModel_OnPropertyChanged;
                listView.Items.AddRange(_vm.ListViewItems.ToArray());
                listView.LargeImageList = _vm.ImageList;
                listView.ListViewItemDragged += listView_OnItemDragged;
                helpProvider1.SetHelpKeyword(this, _vm.HelpTopic);
                helpProvider1.SetHelpString(this, _vm.HelpTopic);
            }
        }

        private void ViewsViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property triggers a reload. The list is rebuilt in full, so the current
            // selection is lost along with the old items.
            if (e.PropertyName == "ListViewItems")
            {
                listView.Items.Clear();
                listView.Items.AddRange(_vm.ListViewItems.ToArray());
                listView.LargeImageList = _vm.ImageList;
            }
        }

        /// <summary>
        /// Reuses the property-change path, so a global views change reloads exactly like a model
        /// notification. It is ignored while no model is attached, because the reload reads _vm.
        /// </summary>
        private void OnViewsChanged(object sender, EPEventArg e)
        {
            if (_vm == null)
                return;
            this.ViewsViewModel_OnPropertyChanged(sender, new PropertyChangedEventArgs("ListViewItems"));
        }

        /// <summary>
        /// Only the context-menu delete item follows the selection; the toolbar buttons are
        /// controlled by PassiveMode.
        /// </summary>
        public void UpdateActions()
        {
            biDeleteView.Enabled = listView.SelectedItems.Count > 0;
        }

        public Control GetFocusControl()
        {
            return listView;
        }
        
        public Bar[] GetToolbars()
        {
            return new Bar[] {bar1, contextMenuBar1};
        }

        /// <summary>
        /// Draws each item by hand: a fixed 96-pixel frame centred at the top of the item, camera
        /// and eye icons for the view's flags, and, for the first eight positions, the assigned
        /// shortcut along the frame's bottom edge.
        /// </summary>
        private void listView_OnDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ListViewItem item = e.Item;
            CustomView view = item.Tag as CustomView;

            e.DrawDefault = false;
            
            // Centres the frame horizontally. Example: bounds X=10 and width 120 give a left edge
            // of 10 + (120-96)/2 = 22.
            Rectangle imgRect = new Rectangle(e.Bounds.X + (e.Bounds.Width - 96)/2, e.Bounds.Y + 2, 96, 96);

            using (Pen p = new Pen(Color.FromArgb(255, 210, 210, 210)))
            using (Pen p2 = new Pen(Color.FromArgb(255, 240, 240, 240)))
            {
                // Light top and left edges with darker bottom and right edges, plus a light line
                // one pixel outside the bottom and right, give the frame a shadowed look.
                e.Graphics.DrawLine(p2, imgRect.Left, imgRect.Top, imgRect.Left, imgRect.Bottom);
                e.Graphics.DrawLine(p2, imgRect.Left, imgRect.Top, imgRect.Right, imgRect.Top);
                e.Graphics.DrawLine(p, imgRect.Left, imgRect.Bottom, imgRect.Right, imgRect.Bottom);
                e.Graphics.DrawLine(p, imgRect.Right, imgRect.Top, imgRect.Right, imgRect.Bottom);
                e.Graphics.DrawLine(p2, imgRect.Left + 1, imgRect.Bottom + 1, imgRect.Right + 1, imgRect.Bottom + 1);
                e.Graphics.DrawLine(p2, imgRect.Right + 1, imgRect.Top + 1, imgRect.Right + 1, imgRect.Bottom + 1);
            }

            if (view != null)
            {
                // The icons stack downward from a fixed inset. Example: a 16-pixel camera icon
                // puts the eye at Y+8+16+2 = Y+26.
                int left = e.Bounds.X + 24;
                int top = e.Bounds.Y + 8;

                if (view.UseCamera)
                {
                    e.Graphics.DrawImage(_iconCamera, left, top, _iconCamera.Width, _iconCamera.Height);
                    top += _iconCamera.Height + 2;
                }

                if (view.UseVisibility)
                {
                    e.Graphics.DrawImage(_iconEye, left, top, _iconEye.Width, _iconEye.Height);
                }
            }
            
            // The label depends on the item's list position, not on its SlotID, so it follows the
            // item's place in the list.
            if (item.Index >= 0 && item.Index < 8)
            {
                LRS lrs = Singleton<LRS>.Instance;
                // Position plus the first custom-view action gives the action for that slot, e.g.
                // position 3 maps to CustomViewSlot0_Glob + 3, the fourth custom-view shortcut.
                int mappedActionIndex = (int) (item.Index + MappableAction.CustomViewSlot0_Glob);
                string text = lrs.ShortCut(Core.Settings.Settings.GetKeys()[(QUADATO.Harness.Core.MappableAction) mappedActionIndex]);
                // The label's width is clamped to the frame width minus one. It sits on the
                // frame's bottom edge with a filled background so it stays readable.
                SizeF textPos = e.Graphics.MeasureString(text, Font);

                RectangleF textRect = new RectangleF(imgRect.Left + 1, imgRect.Bottom - textPos.Height, Math.Min(textPos.Width, imgRect.Width - 1),
                    textPos.Height);
                e.Graphics.FillRectangle(Brushes.GhostWhite, textRect);
                e.Graphics.DrawString(text, Font, Brushes.Black, textRect);
            }
        }

        /// <summary>
        /// Dropping onto an empty item creates a placeholder view whose SlotID is that item's
        /// position, so the model can move the dragged view there. Dropping on no item passes null
        /// as the target. Dragging an empty item does nothing.
        /// </summary>
        private void listView_OnItemDragged(object sender, ListViewItemDraggedEventArgs e)
        {
            if (e.ItemFrom == null)
                return;
            
            CustomView itemFrom = e.ItemFrom.Tag as CustomView;
            CustomView itemTo = null;
            
            if (itemFrom == null)
                return;

            if (e.ItemTo != null)
            {
                CustomView view = e.ItemTo.Tag as CustomView;
                if (view == null)
                {
                    view = new CustomView();
                    view.SlotID = e.ItemTo.Index;
                }

                itemTo = view;
            }

            _vm.SwapViews(itemFrom, itemTo);
            UpdateActions();
        }

        /// <summary>
        /// A right-click on a single selected view opens the view menu, with both flag items
        /// checked from the view; a single empty item opens the menu that only adds the current
        /// view. With zero or several items selected, no menu opens.
        /// </summary>
        private void listView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (listView.SelectedItems.Count == 1)
            {
                CustomView view = listView.SelectedItems[0].Tag as CustomView;
                Point pos = listView.PointToScreen(e.Location);
                if (view != null)
                {
                    biSetsCamera.Checked = view.UseCamera;
                    biSetsVisiblity.Checked = view.UseVisibility;
                    cmnView.Popup(pos);
                }
                else
                {
                    cmnEmptyView.Popup(pos);
                }
            }
            
            UpdateActions();
        }

        /// <summary>
        /// On right mouse down, selection moves to the clicked item so that MouseUp sees it as the
        /// single selection. Right-clicking an item that is already selected keeps a
        /// multi-selection.
        /// </summary>
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            ListViewHitTestInfo info = listView.HitTest(e.Location);

            if (info.Item != null && !info.Item.Selected)
            {
                listView.SelectedItems.Clear();
                info.Item.Selected = true;
            }
        }

        /// <summary>
        /// Also serves the Use view menu item. A real view is applied; an empty item saves the
        /// current view into that item's position.
        /// </summary>
        private void listView_ItemActivate(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                ListViewItem item = listView.SelectedItems[0];
                CustomView view = item.Tag as CustomView;

                if (view != null)
                {
                    _vm.ExecuteView(view);
                }
                else
                {
                    _vm.SaveView(item.Index);
                }
            }
            
            UpdateActions();
        }

        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Only real views are passed on, because OfType<CustomView> drops the empty items.
                _vm.DeleteViews(listView.SelectedItems.OfType<ListViewItem>().Select(i => i.Tag).OfType<CustomView>());
            }
            
            UpdateActions();
        }

        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // BeforeLabelEdit cancels editing on empty items, so this handler only runs for real
            // views.
            CustomView view = listView.Items[e.Item].Tag as CustomView;
            _vm.RenameView(view, e.Label);
        }

        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if ((listView.Items[e.Item].Tag as CustomView) == null)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Each selected item is passed on its own; empty items reach DeleteView as null.
        /// </summary>
        public void biDeleteView_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                _vm.DeleteView(item.Tag as CustomView);
            }
            UpdateActions();
        }

        /// <summary>
        /// Handles the toolbar button and both menu Add items. Positions 0–7 keep their index as
        /// the slot; any other position becomes -1. Example: an empty item at position 10 saves
        /// with slot -1, while position 2 saves into slot 2. A selected real view is updated,
        /// nothing selected saves with -1, and a multi-selection does nothing.
        /// </summary>
        public void biSaveView_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                ListViewItem item = listView.SelectedItems[0];
                int slot = item.Index;
                if (slot < 0 || slot >= 8)
                {
                    slot = -1;
                }

                if (item.Tag != null)
                {
                    _vm.UpdateView(item.Tag as CustomView);
                }
                else
                {
                    _vm.SaveView(slot);
                }
            }
            else if (listView.SelectedItems.Count == 0)
            {
                _vm.SaveView(-1);
            }

            UpdateActions();
        }

        /// <summary>
        /// Handles both flag items. The clicked item flips its own check, and then both checks are
        /// sent together, so the other flag keeps the value MouseUp loaded. Redrawing the item
        /// updates its corner icons.
        /// </summary>
        private void biCustomViewFlags_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                var menuItem = sender as ButtonItem;
                if (menuItem == null)
                    return;

                menuItem.Checked = !menuItem.Checked;
                
                ListViewItem item = listView.SelectedItems[0];
                CustomView view = item.Tag as CustomView;
                _vm.SetViewFlags(view, biSetsCamera.Checked, biSetsVisiblity.Checked);
                listView.RedrawItems(item.Index, item.Index, false);
            }

            UpdateActions();
        }

        private void biRenameView_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                listView.SelectedItems[0].BeginEdit();
            }
            
            UpdateActions();
        }

        protected override void Dispose(bool disposing)
        {
            // Undoes the constructor's event registration before the base disposal runs.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Views_Changed, OnViewsChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The two groups are added in the order the constructor indexes into, and
        /// several toolbar and menu items share the click handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewsControl));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Mapped views", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Unmapped views", System.Windows.Forms.HorizontalAlignment.Left);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.iml16 = new System.Windows.Forms.ImageList(this.components);
            this.btnSaveView = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteView = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewIso = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.btnShowAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnFitView = new DevComponents.DotNetBar.ButtonItem();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmnView = new DevComponents.DotNetBar.ButtonItem();
            this.biSetsCamera = new DevComponents.DotNetBar.ButtonItem();
            this.biSetsVisiblity = new DevComponents.DotNetBar.ButtonItem();
            this.biDeleteView = new DevComponents.DotNetBar.ButtonItem();
            this.biExecuteView = new DevComponents.DotNetBar.ButtonItem();
            this.biRenameView = new DevComponents.DotNetBar.ButtonItem();
            this.cmnEmptyView = new DevComponents.DotNetBar.ButtonItem();
            this.biSaveView = new DevComponents.DotNetBar.ButtonItem();
            this.biSaveView2 = new DevComponents.DotNetBar.ButtonItem();
            this.listView = new ListViewWithReordering();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.CanCustomize = false;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.Images = this.iml16;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSaveView,
            this.btnDeleteView,
            this.btnViewIso,
            this.btnViewTop,
            this.btnViewBottom,
            this.btnViewRight,
            this.btnViewLeft,
            this.btnViewFront,
            this.btnViewRear,
            this.btnShowAll,
            this.btnFitView});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.bar1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(293, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Tag = "$viewHany";
            this.bar1.Text = "bar1";
            // 
            // iml16
            // 
            this.iml16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iml16.ImageStream")));
            this.langRes1.SetLRSable(this.iml16, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.iml16.TransparentColor = System.Drawing.Color.Transparent;
            this.iml16.Images.SetKeyName(0, "16_AddCustomView.ico");
            this.iml16.Images.SetKeyName(1, "16_CustomView.ico");
            this.iml16.Images.SetKeyName(2, "16_RemoveCustomView.ico");
            this.iml16.Images.SetKeyName(3, "16_ShowCustomView.ico");
            this.iml16.Images.SetKeyName(4, "16_UserView.ico");
            this.iml16.Images.SetKeyName(5, "16_ViewBottom.ico");
            this.iml16.Images.SetKeyName(6, "16_ViewFront.ico");
            this.iml16.Images.SetKeyName(7, "16_ViewISO.ico");
            this.iml16.Images.SetKeyName(8, "16_ViewLeft.ico");
            this.iml16.Images.SetKeyName(9, "16_ViewRear.ico");
            this.iml16.Images.SetKeyName(10, "16_ViewRight.ico");
            this.iml16.Images.SetKeyName(11, "16_ViewTop.ico");
            this.iml16.Images.SetKeyName(12, "16_ZoomToObject.ico");
            this.iml16.Images.SetKeyName(13, "16_views_show_all.ico");
            this.iml16.Images.SetKeyName(14, "16_Fit.ico");
            // 
            // btnSaveView
            // 
            this.btnSaveView.ImageIndex = 0;
            this.langRes1.SetLRSable(this.btnSaveView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnSaveView.Name = "btnSaveView";
            this.btnSaveView.Text = "Add current view";
            this.btnSaveView.Click += new System.EventHandler(this.biSaveView_Click);
            // 
            // btnDeleteView
            // 
            this.btnDeleteView.ImageIndex = 2;
            this.langRes1.SetLRSable(this.btnDeleteView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDeleteView.Name = "btnDeleteView";
            this.btnDeleteView.Text = "Delete view";
            this.btnDeleteView.Click += new System.EventHandler(this.biDeleteView_Click);
            // 
            // btnViewIso
            // 
            this.btnViewIso.BeginGroup = true;
            this.btnViewIso.ImageIndex = 7;
            this.langRes1.SetLRSable(this.btnViewIso, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewIso.Name = "btnViewIso";
            this.btnViewIso.Tag = "@btnViewIso";
            this.btnViewIso.Text = "Iso";
            // 
            // btnViewTop
            // 
            this.btnViewTop.ImageIndex = 11;
            this.langRes1.SetLRSable(this.btnViewTop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewTop.Name = "btnViewTop";
            this.btnViewTop.Tag = "@btnViewTop";
            this.btnViewTop.Text = "Top";
            // 
            // btnViewBottom
            // 
            this.btnViewBottom.ImageIndex = 5;
            this.langRes1.SetLRSable(this.btnViewBottom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewBottom.Name = "btnViewBottom";
            this.btnViewBottom.Tag = "@btnViewBottom";
            this.btnViewBottom.Text = "Bottom";
            // 
            // btnViewRight
            // 
            this.btnViewRight.ImageIndex = 10;
            this.langRes1.SetLRSable(this.btnViewRight, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewRight.Name = "btnViewRight";
            this.btnViewRight.Tag = "@btnViewRight";
            this.btnViewRight.Text = "Right";
            // 
            // btnViewLeft
            // 
            this.btnViewLeft.ImageIndex = 8;
            this.langRes1.SetLRSable(this.btnViewLeft, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewLeft.Name = "btnViewLeft";
            this.btnViewLeft.Tag = "@btnViewLeft";
            this.btnViewLeft.Text = "Left";
            // 
            // btnViewFront
            // 
            this.btnViewFront.ImageIndex = 6;
            this.langRes1.SetLRSable(this.btnViewFront, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewFront.Name = "btnViewFront";
            this.btnViewFront.Tag = "@btnViewFront";
            this.btnViewFront.Text = "Front";
            // 
            // btnViewRear
            // 
            this.btnViewRear.ImageIndex = 9;
            this.langRes1.SetLRSable(this.btnViewRear, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnViewRear.Name = "btnViewRear";
            this.btnViewRear.Tag = "@btnViewRear";
            this.btnViewRear.Text = "Rear";
            // 
            // btnShowAll
            // 
            this.btnShowAll.BeginGroup = true;
            this.btnShowAll.ImageIndex = 13;
            this.langRes1.SetLRSable(this.btnShowAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Tag = "@ShowAll";
            this.btnShowAll.Text = "#ShowAll";
            // 
            // btnFitView
            // 
            this.btnFitView.ImageIndex = 14;
            this.langRes1.SetLRSable(this.btnFitView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnFitView.Name = "btnFitView";
            this.btnFitView.Tag = "@FitScene";
            this.btnFitView.Text = "#Fit View";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ViewsControl";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // helpProvider1
            // 
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetShowHelp(this, true);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Images = this.iml16;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnView,
            this.cmnEmptyView});
            this.contextMenuBar1.Location = new System.Drawing.Point(33, 78);
            this.langRes1.SetLRSable(this.contextMenuBar1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(235, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 11;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar2";
            // 
            // cmnView
            // 
            this.cmnView.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.cmnView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmnView.Name = "cmnView";
            this.cmnView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSetsCamera,
            this.biSetsVisiblity,
            this.biDeleteView,
            this.biExecuteView,
            this.biRenameView,
            this.biSaveView2});
            this.cmnView.Tag = "!!!nolrs";
            this.cmnView.Text = "ViewMenu";
            // 
            // biSetsCamera
            // 
            this.biSetsCamera.Image = Properties.Resources._16_views_camera;
            this.langRes1.SetLRSable(this.biSetsCamera, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biSetsCamera.Name = "biSetsCamera";
            this.biSetsCamera.Text = "#Sets camera";
            this.biSetsCamera.Click += new System.EventHandler(this.biCustomViewFlags_Click);
            // 
            // biSetsVisiblity
            // 
            this.biSetsVisiblity.Image = Properties.Resources._16_views_visibility;
            this.langRes1.SetLRSable(this.biSetsVisiblity, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biSetsVisiblity.Name = "biSetsVisiblity";
            this.biSetsVisiblity.Text = "#Sets visibility";
            this.biSetsVisiblity.Click += new System.EventHandler(this.biCustomViewFlags_Click);
            // 
            // biDeleteView
            // 
            this.biDeleteView.BeginGroup = true;
            this.biDeleteView.ImageIndex = 2;
            this.langRes1.SetLRSable(this.biDeleteView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biDeleteView.Name = "biDeleteView";
            this.biDeleteView.Text = "#Delete view";
            this.biDeleteView.Click += new System.EventHandler(this.biDeleteView_Click);
            // 
            // biExecuteView
            // 
            this.biExecuteView.ImageIndex = 3;
            this.langRes1.SetLRSable(this.biExecuteView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biExecuteView.Name = "biExecuteView";
            this.biExecuteView.Text = "#Use view";
            this.biExecuteView.Click += new System.EventHandler(this.listView_ItemActivate);
            // 
            // biRenameView
            // 
            this.langRes1.SetLRSable(this.biRenameView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biRenameView.Name = "biRenameView";
            this.biRenameView.Text = "#Rename view";
            this.biRenameView.Click += new System.EventHandler(this.biRenameView_Click);
            // 
            // cmnEmptyView
            // 
            this.cmnEmptyView.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.cmnEmptyView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmnEmptyView.Name = "cmnEmptyView";
            this.cmnEmptyView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSaveView});
            this.cmnEmptyView.Tag = "!!!nolrs";
            this.cmnEmptyView.Text = "EmptyViewMenu";
            // 
            // biSaveView
            // 
            this.biSaveView.ImageIndex = 0;
            this.langRes1.SetLRSable(this.biSaveView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biSaveView.Name = "biSaveView";
            this.biSaveView.Text = "#Add current view";
            this.biSaveView.Click += new System.EventHandler(this.biSaveView_Click);
            // 
            // biSaveView2
            // 
            this.biSaveView2.ImageIndex = 0;
            this.langRes1.SetLRSable(this.biSaveView2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.biSaveView2.Name = "biSaveView2";
            this.biSaveView2.Text = "#Add current view";
            this.biSaveView2.Click += new System.EventHandler(this.biSaveView_Click);
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.AutoArrange = false;
            this.listView.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listView.FocusCuesEnabled = false;
            listViewGroup1.Header = "Mapped views";
            listViewGroup1.Name = "grpMappedViews";
            listViewGroup2.Header = "Unmapped views";
            listViewGroup2.Name = "grpUnmappedViews";
            this.listView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.Location = new System.Drawing.Point(3, 31);
            this.langRes1.SetLRSable(this.listView, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(287, 369);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView_MouseUp);
            // 
            // ViewsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.listView);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "ViewsControl";
            this.Size = new System.Drawing.Size(293, 403);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem cmnView;
        private DevComponents.DotNetBar.ButtonItem cmnEmptyView;
        private DevComponents.DotNetBar.ButtonItem btnSaveView;
        private DevComponents.DotNetBar.ButtonItem btnDeleteView;
        private DevComponents.DotNetBar.ButtonItem btnViewIso;
        private DevComponents.DotNetBar.ButtonItem btnViewTop;
        private DevComponents.DotNetBar.ButtonItem btnViewBottom;
        private DevComponents.DotNetBar.ButtonItem btnViewRight;
        private DevComponents.DotNetBar.ButtonItem btnViewLeft;
        private DevComponents.DotNetBar.ButtonItem btnViewFront;
        private DevComponents.DotNetBar.ButtonItem btnViewRear;
        private DevComponents.DotNetBar.ButtonItem btnFitView;
        private DevComponents.DotNetBar.ButtonItem btnShowAll;
        private DevComponents.DotNetBar.ButtonItem biRenameView;
        private DevComponents.DotNetBar.ButtonItem biSetsCamera;
        private DevComponents.DotNetBar.ButtonItem biSetsVisiblity;
        private DevComponents.DotNetBar.ButtonItem biExecuteView;
        private DevComponents.DotNetBar.ButtonItem biDeleteView;
        private DevComponents.DotNetBar.ButtonItem biSaveView;
        private DevComponents.DotNetBar.ButtonItem biSaveView2;
        private System.Windows.Forms.ImageList iml16;
        /// <summary>
        /// Raises ListViewItemDragged, which SetViewModel hooks to swap views on drop.
        /// </summary>
        private ListViewWithReordering listView;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
    }
}
