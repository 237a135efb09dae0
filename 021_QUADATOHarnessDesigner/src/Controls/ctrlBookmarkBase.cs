/*
 * A user control that lists bookmarked library parts in a grid, with a context menu and a toolbar
 * to place, delete or add them. The full constructor stores the organizer, command invoker and 3D
 * window, builds the list through the overridable LoadListSettings and subscribes to
 * command-finished and settings-changed events. OnCreateControl later binds that list to the grid,
 * so the list must exist before the control is created. Every placement goes through
 * OnDataDblClick, which may put a temporary library on the organizer's pool, builds a place
 * command and runs it in the window. The command is kept so the finished handler can drop that
 * library again. Dispose undoes the subscriptions and clears every reference.
 */
namespace QUADATO.Harness.Designer.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using QUADATO.Harness.Actuator.Commands;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Events;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Controls;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Core.Library;
    using QUADATO.Harness.Core.Library.Interfaces;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Primitives.Grids.FlexGrid;
    using QUADATO.Harness.ProjectCore;

    public class ctrlBookmarkBase : UserControl
    {
        #region Fields

        /// <summary>
        /// Connects _bookMarkList to _grid; created in OnCreateControl and disposed in Dispose.
        /// </summary>
        protected FlexBookmarkBinder _bookmarkBinder;

        protected BookmarkList _bookMarkList;

        protected FlexBaseOrganizer _organizer;

        protected CommandInvoker _commandInvoker;

        private ctrl3Dwnd _wnd;

        /// <summary>
        /// The place command started by this control, matched by reference in _CI_CommandFinished
        /// to know when its placement is over.
        /// </summary>
        private Command _cmd;

        /// <summary>
        /// Non-null while a temporary library created here is set on the organizer's library pool.
        /// </summary>
        private ILibraryProviderRead _libraryProviderRead;

        #endregion

        /// <summary>
        /// Designer constructor: organizer, invoker, window and list all stay unset.
        /// </summary>
        public ctrlBookmarkBase()
        {
            this.InitializeComponent();
        }

        public ctrlBookmarkBase(FlexBaseOrganizer org, CommandInvoker CI, ctrl3Dwnd wnd)
        {
            this.InitializeComponent();
            this._organizer = org;
            this._commandInvoker = CI;
            this._wnd = wnd;
            // Being virtual and called here, an override runs before any derived constructor body,
            // so it cannot rely on fields that body sets.
            this.LoadListSettings();
            // Removed again in Dispose.
            this._commandInvoker.CommandFinished += this._CI_CommandFinished;

            Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, this.OnSettingsChanged);
        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BookmarkList ItemList => this._bookMarkList;

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The binder takes the list built by LoadListSettings, so it is created here rather
            // than in the parameterless path's constructor.
            this.CreateBinders();
            this.biAdd.Text = Singleton<Common.LrsSystem.LRS>.Instance["Designer", "addParts", "addParts"];
            this.biDelete.Text = Singleton<Common.LrsSystem.LRS>.Instance["Designer", "delete", "delete"];
            this.biPlace.Text = Singleton<Common.LrsSystem.LRS>.Instance["Designer", "place", "place"];

            // Toolbar buttons show the localized menu texts as tooltips, while the menu items
            // themselves get empty tooltips below.
            this.bitplace.Tooltip = this.biPlace.Text;
            this.biTadd.Tooltip = this.biAdd.Text;
            this.bitdelete.Tooltip = this.biDelete.Text;

            string s;
            this.biPlace.Tooltip = s = this.biAdd.Tooltip = this.biDelete.Tooltip = "";

            this._grid.DeselectAll();
        }

        private void CreateBinders()
        {
            this._bookmarkBinder = new FlexBookmarkBinder
                                       {
                                           DataSource = this._bookMarkList,
                                           Grid = this._grid,
                                       };
        }

        private void OnSettingsChanged(object sender, EPEventArg e)
        {
            // Raises the list's data-change notification so its bound grid can show the new
            // settings.
            this._bookMarkList.OnDataChange();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // A null invoker means the full constructor never ran or Dispose already ran, so there
            // is nothing to unsubscribe; nulling it makes a second Dispose skip this block.
            if (this._commandInvoker != null)
            {
                this._commandInvoker.CommandFinished -= this._CI_CommandFinished;
                this._commandInvoker = null;

                Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, this.OnSettingsChanged);

                this._bookmarkBinder?.Dispose();
            }

            // References are cleared whether or not disposing is true.
            this._wnd = null;
            this._organizer = null;
            this._bookMarkList = null;
            this._commandInvoker = null;
            this._cmd = null;
            this._libraryProviderRead = null;

            base.Dispose(disposing);
        }

        protected virtual void LoadListSettings()
        {
            // The base version starts with an empty list; subclasses may override it to load one.
            this._bookMarkList = new BookmarkList();
        }

        #endregion

        #region Event Handling

        private void _grid_DoubleClick(object sender, EventArgs e)
        {
            // Only double-clicks the grid reports as landing on data start a placement.
            if (this._grid.DoubleClickOnData())
            {
                this.OnDataDblClick();
            }
        }

        /// <summary>
        /// Shared by double-click, Enter and both Place buttons. When no provider exists or the
        /// item's library path differs from the active connection, a temporary library is created
        /// and set on the pool; it is dropped again when this command finishes or when nothing is
        /// placed.
        /// </summary>
        private void OnDataDblClick()
        {
            BookmarkItem bi = this._bookmarkBinder.GetSelectedUserData();
            bool temporaryLibrarySet = false;

            // get project library or temp lib if external
            if (!LibrarySystem.LibraryProviderExists || bi.LibraryPath != LibrarySystem.Provider.ActiveConnection.Path)
            {
                // Example: the active connection is at path A and the bookmark was saved from path
                // B, so a temporary library for B is set on the pool; with an empty path the
                // pool's current library is used unchanged.
                if (!string.IsNullOrEmpty(bi.LibraryPath))
                {
                    this._libraryProviderRead = LibrarySystem.CreateTemporaryLibrary(bi.LibraryPath);
                    if (this._libraryProviderRead != null)
                    {
                        this._organizer.LibraryPool.Library = this._libraryProviderRead;
                        temporaryLibrarySet = true;
                    }
                    else
                    {
                        // The temporary library could not be created, so nothing is placed and no
                        // message is shown.
                        return;
                    }
                }
            }

            // The entity is looked up by GUID and version in whatever library the pool now holds.
            LibEntity entity = this._organizer.LibraryPool.GetEntity(bi.GUID, bi.Version, true, false);

            if (entity == null)
            {
                FlexMessageBox.Error("Designer", "bookmark_not_available");
                if (temporaryLibrarySet)
                {
                    // Released before returning so the pool does not keep pointing at the
                    // temporary library.
                    this.ReleaseTemporaryLibrary();
                }

                return;
            }

            // The bookmark's category picks the occurrence type, which chooses the kind of place
            // command.
            this._cmd = StudioCMDFactory.GetPlaceCommandByType(
                StudioCMDFactory.GetOccType(bi.Category),
                this._organizer,
                null,
                null,
                entity.GuidVer,
                FlexBaseOrganizer.GetEnvironmentFromOrg(this._organizer),
                entity.RapidEntity,
                bi.PlacedGraphically);

            // Returning here keeps _cmd null, so _CI_CommandFinished never runs for it and the
            // temporary library created above is dropped here.
            if (this._cmd == null)
            {
                if (temporaryLibrarySet)
                {
                    this.ReleaseTemporaryLibrary();
                }

                return;
            }

            // _cmd stays set until CommandFinished reports this same instance.
            this._wnd.RunCmdVisual(this._cmd, bi.Category);
        }

        private void ReleaseTemporaryLibrary()
        {
            // The pool is detached before the library is dropped, and the field is nulled so a
            // later finished event does not drop it a second time.
            this._organizer.LibraryPool.Library = null;
            LibrarySystem.DropTemporaryLibrary();
            this._libraryProviderRead = null;
        }

        private void _CI_CommandFinished(object sender, CommandFinishedEventArgs e)
        {
            // Commands not started by this control are ignored.
            if (e.Command == this._cmd)
            {
                if (this._libraryProviderRead != null)
                {
                    this._organizer.LibraryPool.Library = null;
                    LibrarySystem.DropTemporaryLibrary();
                }

                this._cmd = null;
            }
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            // Deletion goes through the grid's own delete-key handling (AllowDelete is set); focus
            // must move first so the keystroke reaches the grid.
            this._grid.Focus();
            SendKeys.Send("{DEL}");
        }

        private void contextMenuBar1_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // Row 0 is the grid's fixed header row, so Place and Delete need Row > 0; adding needs
            // an active library provider.
            this.biDelete.Enabled = this.biPlace.Enabled = this.bitdelete.Enabled = this.bitplace.Enabled = this._grid.Row > 0;
            this.biTadd.Enabled = this.biAdd.Enabled = LibrarySystem.LibraryProviderExists;
        }

        private void biAdd_Click(object sender, EventArgs e)
        {
            // The part browser is limited to every category except those getfilter removes; a null
            // or empty result changes nothing and raises no notification.
            var parts = LibrarySystem.PartBrowser.GetParts(this.getfilter().ToQueryFilter(), null, null, true, false, false);
            if (parts != null && parts.Count > 0)
            {
                foreach (var part in parts)
                {
                    // The active connection's path is stored so OnDataDblClick can later tell
                    // whether a temporary library is needed.
                    this._bookMarkList.Add(new BookmarkItem(part, LibrarySystem.Provider.ActiveConnection.Path, true));
                }

                // One notification after the loop instead of one per added part.
                this._bookMarkList.OnDataChange();
            }
        }

        private void biPlace_Click(object sender, EventArgs e)
        {
            this.OnDataDblClick();
        }

        private void _grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled here because the grid's own Enter action is set to None in
            // InitializeComponent.
            if (e.KeyCode == Keys.Return && this._grid.Row > 0)
            {
                this.OnDataDblClick();
            }
        }

        private void _grid_RowColChange(object sender, EventArgs e)
        {
            // Reuses the popup handler, which ignores its arguments, so button states follow the
            // selected row.
            this.contextMenuBar1_PopupOpen(null, null);
        }

        private CategoryType[] getfilter()
        {
            // Enum.GetValues gives one entry per named member; each List.Remove call takes out one
            // matching entry and does nothing when none is left.
            List<CategoryType> values = new List<CategoryType>((CategoryType[])Enum.GetValues(typeof(CategoryType)));

            values.Remove(CategoryType.None);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);
            values.Remove(CategoryType.NonExistent);

            return values.ToArray();
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;

        protected FlexFlexGrid _grid;

        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;

        private DevComponents.DotNetBar.ButtonItem buttonItem1;

        private DevComponents.DotNetBar.ButtonItem biDelete;

        protected DevComponents.DotNetBar.ButtonItem biAdd;

        private DevComponents.DotNetBar.ButtonItem biPlace;

        private ImageList imageList1;

        private DevComponents.DotNetBar.Bar bar1;

        private DevComponents.DotNetBar.ButtonItem bitplace;

        protected DevComponents.DotNetBar.ButtonItem biTadd;

        private DevComponents.DotNetBar.ButtonItem bitdelete;

        /// <summary>
        /// Both Place items call biPlace_Click, both Delete items call buttonItem2_Click, and biAdd
        /// and biTadd call biAdd_Click; the context menu is attached to the grid through
        /// buttonItem1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlBookmarkBase));
            this._grid = new FlexFlexGrid();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.biPlace = new DevComponents.DotNetBar.ButtonItem();
            this.biDelete = new DevComponents.DotNetBar.ButtonItem();
            this.biAdd = new DevComponents.DotNetBar.ButtonItem();
            this.imageList1 = new ImageList(this.components);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.bitplace = new DevComponents.DotNetBar.ButtonItem();
            this.biTadd = new DevComponents.DotNetBar.ButtonItem();
            this.bitdelete = new DevComponents.DotNetBar.ButtonItem();
            ((ISupportInitialize)this._grid).BeginInit();
            ((ISupportInitialize)this.contextMenuBar1).BeginInit();
            ((ISupportInitialize)this.bar1).BeginInit();
            this.SuspendLayout();

            // _grid
            this._grid.AllowDelete = true;
            this._grid.AllowDeselect = true;
            this._grid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this._grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this._grid.BackColor = System.Drawing.Color.WhiteSmoke;
            this._grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this._grid.ColumnInfo = "0,0,0,0,0,85,Columns:";
            this.contextMenuBar1.SetContextMenuEx(this._grid, this.buttonItem1);
            this._grid.Dock = DockStyle.Fill;
            this._grid.ExtendLastCol = true;
            this._grid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this._grid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this._grid.Location = new System.Drawing.Point(0, 25);
            this._grid.Name = "_grid";
            this._grid.Rows.Count = 1;
            this._grid.Rows.DefaultSize = 17;
            this._grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this._grid.Size = new System.Drawing.Size(176, 142);
            this._grid.StyleInfo = resources.GetString("_grid.StyleInfo");
            this._grid.TabIndex = 0;
            this._grid.RowColChange += new EventHandler(this._grid_RowColChange);
            this._grid.KeyDown += new KeyEventHandler(this._grid_KeyDown);
            this._grid.DoubleClick += new EventHandler(this._grid_DoubleClick);

            // contextMenuBar1
            this.contextMenuBar1.Images = this.imageList1;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem1 });
            this.contextMenuBar1.Location = new System.Drawing.Point(12, 50);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(112, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 5;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Tag = "!nolrs";
            this.contextMenuBar1.Text = "contextMenuBar1";
            this.contextMenuBar1.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.contextMenuBar1_PopupOpen);

            // buttonItem1
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.biPlace, this.biDelete, this.biAdd });
            this.buttonItem1.Tag = "!nolrs";
            this.buttonItem1.Text = "buttonItem1";

            // biPlace
            this.biPlace.ImageIndex = 0;
            this.biPlace.Name = "biPlace";
            this.biPlace.Text = "Place";
            this.biPlace.Click += new EventHandler(this.biPlace_Click);

            // biDelete
            this.biDelete.ImageIndex = 2;
            this.biDelete.Name = "biDelete";
            this.biDelete.Text = "Delete";
            this.biDelete.Click += new EventHandler(this.buttonItem2_Click);

            // biAdd
            this.biAdd.BeginGroup = true;
            this.biAdd.ImageIndex = 3;
            this.biAdd.Name = "biAdd";
            this.biAdd.Text = "Add parts...";
            this.biAdd.Click += new EventHandler(this.biAdd_Click);

            // imageList1
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_Pointer.ico");
            this.imageList1.Images.SetKeyName(1, "16_Add.ico");
            this.imageList1.Images.SetKeyName(2, "16_Delete.ico");
            this.imageList1.Images.SetKeyName(3, "16_AddCustomTask.ico");

            // bar1
            this.bar1.AccessibleDescription = "bar1 (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = AccessibleRole.ToolBar;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.bar1.Images = this.imageList1;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.bitplace, this.biTadd, this.bitdelete });
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.SingleLineColor = System.Drawing.Color.Transparent;
            this.bar1.Size = new System.Drawing.Size(176, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 30;
            this.bar1.TabStop = false;
            this.bar1.Tag = "!!nolrs";
            this.bar1.Text = "bar1";

            // bitplace
            this.bitplace.ImageIndex = 0;
            this.bitplace.Name = "bitplace";
            this.bitplace.Tag = "!!!noLRS";
            this.bitplace.Text = "Wire";
            this.bitplace.Tooltip = "Add a wire";
            this.bitplace.Click += new EventHandler(this.biPlace_Click);

            // biTadd
            this.biTadd.ImageIndex = 3;
            this.biTadd.Name = "biTadd";
            this.biTadd.Tag = "!!!noLRS";
            this.biTadd.Text = "Insulator";
            this.biTadd.Tooltip = "add an insulator";
            this.biTadd.Click += new EventHandler(this.biAdd_Click);

            // bitdelete
            this.bitdelete.BeginGroup = true;
            this.bitdelete.ImageIndex = 2;
            this.bitdelete.Name = "bitdelete";
            this.bitdelete.Tag = "!!!noLRS";
            this.bitdelete.Text = "Delete";
            this.bitdelete.Tooltip = "Delete a cable item";
            this.bitdelete.Click += new EventHandler(this.buttonItem2_Click);

            // ctrlBookmarkBase
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this._grid);
            this.Controls.Add(this.bar1);
            this.Name = "ctrlBookmarkBase";
            this.Size = new System.Drawing.Size(176, 167);
            ((ISupportInitialize)this._grid).EndInit();
            ((ISupportInitialize)this.contextMenuBar1).EndInit();
            ((ISupportInitialize)this.bar1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
