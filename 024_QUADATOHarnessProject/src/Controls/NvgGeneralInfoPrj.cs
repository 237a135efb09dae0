/*
 * Shows a project's general information in a navigator panel: the base panel's document properties
 * and description, plus the project location and a combo for choosing the active library among the
 * project's library connections. Edits made through the description, document properties, combo
 * and library dialog first raise BeforeProjectLocked, and they take effect only when a subscriber
 * reports LockResult.Success; otherwise the edit is cancelled or the control is put back. Accepted
 * changes are written to FlexPrj.ActiveLibrary and LibConnections, then announced through
 * StudioSettings.OnSettingsChanged and a Library_Changed event.
 */
using QUADATO.Harness.AppCore.LibraryCommon;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Project.Controls
{
    public class NvgGeneralInfoPrj : NvgGeneralInfo
    {
        #region Private/protected fields

        /// <summary>
        /// Reentry guard: while it is true, each control handler returns at once, so values written
        /// by code are not treated as user edits or lock requests.
        /// </summary>
        private bool _cancelEvents;
        /// <summary>
        /// True only while library_change rebuilds the controls; the combo handler then still
        /// updates the project and raises Library_Changed, but it skips OnSettingsChanged.
        /// </summary>
        private bool _browserLibChange;

        #endregion

        #region Properties

        private FlexProject FlexPrj => (FlexProject)_commonProps;

        #endregion

        #region Constructors/Destructors

        protected NvgGeneralInfoPrj() : this(null) { }

        /// <summary>
        /// A null project skips filling the controls. The registration made here is removed in
        /// Dispose.
        /// </summary>
        public NvgGeneralInfoPrj(FlexProject flxPrj) : base(flxPrj)
        {
            InitializeComponent();
            if (flxPrj != null)
            {
                SetControlsFromProject();
            }
            _cancelEvents = false;
            Singleton<EventProvider>.Instance.Register(NamedEvents.Part_Browser_Library_Changed, library_change);
        }

        #endregion

        #region Event handlers

        private void comDocProps_BeforeContentChange(object sender, CancelEventArgs e)
        {
            if (_cancelEvents)
                return;
            e.Cancel = OnBeforeProjectLocked() != LockResult.Success;
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (_cancelEvents)
                return;

            // The text has already changed by this point. On a failed lock it is undone by
            // restoring the project's stored description under the guard, so the restore does not
            // run this handler again.
            if (OnBeforeProjectLocked() == LockResult.Success)
            {
                return;
            }

            _cancelEvents = true;
            txtDescription.Text = _commonProps.CommonProps.Description;
            _cancelEvents = false;
        }

        private void lnklblActiveLib_Click(object sender, EventArgs e)
        {
            if (_cancelEvents)
                return;

            if (OnBeforeProjectLocked() != LockResult.Success)
            {
                return;
            }
            var manageLib = new OpenLibrary();
            var libraries = Settings.Common.Libraries;
            manageLib.LoadData(libraries);
            DialogResult res = manageLib.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                _cancelEvents = true;
                libraries = Settings.Common.Libraries;
                var currentLibs = cbmActiveLib.Items.ToList<LibraryConnection>();
                // Walks the combo backwards so that RemoveAt(i) does not shift items still to be
                // visited. An item is dropped from the combo and from LibConnections when no
                // library path matches it, ignoring case.
                for (int i = currentLibs.Count - 1; i >= 0; i--)
                {
                    bool exist = false;
                    for (int j = 0; j < libraries.Count; j++)
                    {
                        if (currentLibs[i].Path.ToLower() == libraries[j].ToLower())
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        cbmActiveLib.Items.RemoveAt(i);
                        FlexPrj.LibConnections.RemoveAll(libCon => libCon == currentLibs[i].Path);
                    }
                }

                // Adds a combo item for each library path that had none before the dialog and
                // loads it so its display text is ready; the path goes into LibConnections only if
                // it is not already there.
                libraries.ForEach(lib =>
                    {
                        bool itemNotExist = currentLibs.All(cLib => cLib.Path.ToLower() != lib.ToLower());
                        if (itemNotExist)
                        {
                            var itm = new LibraryConnection(lib);
                            itm.Load();
                            cbmActiveLib.Items.Add(itm);
                            if (!FlexPrj.LibConnections.Contains(itm.Path)) FlexPrj.LibConnections.Add(itm.Path);
                        }
                    });

                // The dialog's chosen connection becomes active. Its index is found ignoring case
                // and set while the guard is up, so the selection handler does not run;
                // Library_Changed is therefore raised explicitly below.
                FlexPrj.ActiveLibrary = manageLib.Connection.Path;
                cbmActiveLib.SelectedIndex = cbmActiveLib.Items.ToList<LibraryConnection>().FindIndex(l => l.Path.ToLower() == manageLib.Connection.Path.ToLower());
                _libIndex = cbmActiveLib.SelectedIndex;
                _cancelEvents = false;
                StudioSettings.Instance.OnSettingsChanged();
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, cbmActiveLib.Items[_libIndex]);
            }
        }

        /// <summary>
        /// Index of the last selection that a successful lock accepted; it is used to put the combo
        /// back when a later lock fails.
        /// </summary>
        private int _libIndex = -1;
        private void cbmActiveLib_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cancelEvents)
                return;

            // None means that no subscriber answered. In that case the new selection stays in the
            // combo and the project is left unchanged. Otherwise the lock is requested again, and
            // any result other than Success restores _libIndex under the guard.
            if (OnBeforeProjectLocked() == LockResult.None)
            {
                return;
            }

            if (OnBeforeProjectLocked() != LockResult.Success)
            {
                _cancelEvents = true;
                cbmActiveLib.SelectedIndex = _libIndex;
                _cancelEvents = false;
                return;
            }
            _libIndex = cbmActiveLib.SelectedIndex;

            var lc = (LibraryConnection)cbmActiveLib.Items[_libIndex];
            FlexPrj.ActiveLibrary = lc.Path;
            if (!_browserLibChange)
            {
                StudioSettings.Instance.OnSettingsChanged();
            }

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, lc);
        }
        protected override void OnLoad(EventArgs e)
        {
            lblDescription.Top = 0;
            lnklblActiveLib.Top = cbmActiveLib.Bottom + 5;
            base.OnLoad(e);
        }

        #endregion

        /// <summary>
        /// Combo item for one connection path. An unloadable library still appears, shown as the
        /// localized not-available text followed by its file name without extension in brackets; a
        /// loaded one shows its description and provider name.
        /// </summary>
        private class LibraryConnection
        {
            public string Path => _path;
            private string _path;
            private bool _loaded;
            private string _name;
            private string _provider;

            public LibraryConnection()
            {
            }

            public LibraryConnection(Core.Library.Connection conn)
            {
                if (conn != null)
                {
                    _path = conn.Path;
                    _name = conn.Description;
                    _provider = conn.ProviderName.Name;
                    _loaded = true;
                }
            }

            public LibraryConnection(string connPath)
            {
                _path = connPath;
                _name = "";
                _provider = "";
                _loaded = false;
            }

            /// <summary>
            /// Clears the display fields before trying, so a failed reload never shows stale data.
            /// It loads only when the file exists and LoadFromFile returns a connection.
            /// </summary>
            public void Load()
            {
                _loaded = false;
                _name = "";
                _provider = "";
                if (FlexIOBase.FileExists(_path))
                {
                    var con = Core.Library.Connection.LoadFromFile(_path);
                    if (con != null)
                    {
                        _name = con.Description;
                        _provider = con.ProviderName.Name;
                        _loaded = true;
                    }
                }
            }

            public override string ToString()
            {
                if (_loaded)
                {
                    return _name + " [" + _provider + "]";
                }

                return Singleton<LRS>.Instance["Studio", "LibNotAvailable", "LibNotAvailable"] + " [" + FlexIOBase.GetFileNameWithoutExt(_path) + "]";
            }
        }

        internal event BeforeProjectLockedEventHandler BeforeProjectLocked;

        /// <summary>
        /// Opens the raw connection-list editor, but only while RedPillMod.IsActive.
        /// </summary>
        private void lblActiveLib_Click(object sender, EventArgs e)
        {
            if (!RedPillMod.IsActive || _cancelEvents)
            {
                return;
            }

            var libConnEditor = new LibConnEditor { LibraryConnPaths = FlexPrj.LibConnections };
            if (FlexToolContainer.ShowDialog(libConnEditor) != DialogResult.OK)
            {
                return;
            }

            // The editor holds its own list built by ToList, so clearing LibConnections first does
            // not empty what AddRange copies back.
            FlexPrj.LibConnections.Clear();
            FlexPrj.LibConnections.AddRange(libConnEditor.LibraryConnPaths);

            // The active library keeps its index if it survived the edit, found by exact string
            // match; otherwise index 0 is used. If the active one was removed, the first path left
            // becomes active; if none are left, ActiveLibrary becomes null.
            int index = FlexPrj.LibConnections.IndexOf(FlexPrj.ActiveLibrary);
            if (index < 0)
            {
                index = 0;
            }
            _libIndex = index;
            _cancelEvents = true;
            // The combo still holds the old items here, so the index is applied only when it is in
            // range; SetControlsFromProject rebuilds the combo from the new list.
            cbmActiveLib.SelectedIndex = index < cbmActiveLib.Items.Count ? index : -1;
            _cancelEvents = false;

            FlexPrj.ActiveLibrary = FlexPrj.LibConnections.Count > index
                ? FlexPrj.LibConnections[index]
                : null;
            SetControlsFromProject();
            StudioSettings.Instance.OnSettingsChanged();
        }

        public void ReloadControlsByProject()
        {
            SetControlsFromEntity();
            SetControlsFromProject();
        }
        /// <summary>
        /// Requests the lock, then rebuilds the controls with _browserLibChange set, so the
        /// selection handler call at the end of the rebuild skips OnSettingsChanged.
        /// </summary>
        private void library_change(object sender, EPEventArg e)
        {
            OnBeforeProjectLocked();
            _browserLibChange = true;
            SetControlsFromProject();
            _browserLibChange = false;
        }
        /// <summary>
        /// Items are added in the same order as LibConnections, so combo index and list index
        /// match. The rebuild itself does not run the selection handler; the handler and its lock
        /// check run once afterwards for the rebuilt selection.
        /// </summary>
        protected void SetControlsFromProject()
        {
            base.SetControlsFromEntity();

            txtLocationValue.Text = FlexPrj.Location;
            // Restores the caller's guard value instead of clearing it. A rebuild started from
            // guarded code therefore stays guarded, and the final handler call returns at once.
            bool cancelEvents = _cancelEvents;
            _cancelEvents = true;
            cbmActiveLib.Items.Clear();
            cbmActiveLib.SelectedIndex = -1;
            string activeLibLw = string.Empty;
            if (FlexPrj.ActiveLibrary != null)
            {
                activeLibLw = FlexPrj.ActiveLibrary.ToLower();
            }

            // If several paths match ignoring case, the last match stays selected.
            for (int index = 0; index < FlexPrj.LibConnections.Count; index++)
            {
                var lc = new LibraryConnection(FlexPrj.LibConnections[index]);
                lc.Load();
                cbmActiveLib.Items.Add(lc);
                if (lc.Path.ToLower() == activeLibLw)
                {
                    cbmActiveLib.SelectedIndex = index;
                }
                lc = null;
            }
            _libIndex = cbmActiveLib.SelectedIndex;
            _cancelEvents = cancelEvents;
            // With no matching path, _libIndex stays -1 and the handler is skipped.
            if (_libIndex >= 0)
                cbmActiveLib_SelectedIndexChanged(cbmActiveLib, EventArgs.Empty);
        }
        /// <summary>
        /// Starts at None, so a caller sees None when there is no subscriber or when no subscriber
        /// sets a result.
        /// </summary>
        private LockResult OnBeforeProjectLocked()
        {
            var res = new EventArgs<LockResult>(LockResult.None);
            BeforeProjectLocked?.Invoke(this, res);
            return res.Object;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Deregisters even when disposing is false, which balances the registration made in
            // the constructor.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Part_Browser_Library_Changed, library_change);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblActiveLib;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbmActiveLib;
        private QUADATO.Harness.Primitives.StdControls.LabelLinkStd lnklblActiveLib;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLocationValue;
        private DevComponents.DotNetBar.LabelX lblLocation;
        private System.Windows.Forms.Panel pnlProject;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblActiveLib = new DevComponents.DotNetBar.LabelX();
            this.cbmActiveLib = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lnklblActiveLib = new QUADATO.Harness.Primitives.StdControls.LabelLinkStd(this.components);
            this.txtLocationValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.pnlProject = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.pnlProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // comDocProps
            // 
            this.langRes1.SetLRSable(this.comDocProps, LRSOption.Translate);
            this.comDocProps.Size = new System.Drawing.Size(255, 184);
            this.comDocProps.BeforeContentChange += new QUADATO.Harness.Primitives.CommonDocPropsUI.BeforeContentChangeEventHandler(this.comDocProps_BeforeContentChange);
            // 
            // txtDescription
            // 
            this.txtDescription.Border.Class = "TextBoxBorder";
            this.txtDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDescription.Location = new System.Drawing.Point(11, 19);
            this.langRes1.SetLRSable(this.txtDescription, LRSOption.Ignore);
            this.txtDescription.Size = new System.Drawing.Size(233, 131);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(12, 256);
            this.langRes1.SetLRSable(this.lblDescription, LRSOption.Translate);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "NvgGeneralInfoPrj";
            // 
            // pnlDescription
            // 
            this.pnlDescription.Location = new System.Drawing.Point(0, 297);
            this.pnlDescription.Padding = new System.Windows.Forms.Padding(11, 19, 11, 8);
            this.pnlDescription.Size = new System.Drawing.Size(255, 158);
            // 
            // lblActiveLib
            // 
            this.lblActiveLib.AutoSize = true;
            this.lblActiveLib.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActiveLib.Location = new System.Drawing.Point(11, 48);
            this.langRes1.SetLRSable(this.lblActiveLib, LRSOption.Translate);
            this.lblActiveLib.Name = "lblActiveLib";
            this.lblActiveLib.Size = new System.Drawing.Size(69, 15);
            this.lblActiveLib.TabIndex = 4;
            this.lblActiveLib.Text = "Active library:";
            this.lblActiveLib.Click += new System.EventHandler(this.lblActiveLib_Click);
            // 
            // cbmActiveLib
            // 
            this.cbmActiveLib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbmActiveLib.DisplayMember = "Text";
            this.cbmActiveLib.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbmActiveLib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmActiveLib.FormattingEnabled = true;
            this.cbmActiveLib.ItemHeight = 14;
            this.cbmActiveLib.Location = new System.Drawing.Point(11, 67);
            this.langRes1.SetLRSable(this.cbmActiveLib, LRSOption.Ignore);
            this.cbmActiveLib.Name = "cbmActiveLib";
            this.cbmActiveLib.Size = new System.Drawing.Size(233, 20);
            this.cbmActiveLib.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbmActiveLib.TabIndex = 5;
            this.cbmActiveLib.SelectedIndexChanged += new System.EventHandler(this.cbmActiveLib_SelectedIndexChanged);
            // 
            // lnklblActiveLib
            // 
            this.lnklblActiveLib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnklblActiveLib.AutoRight = false;
            this.lnklblActiveLib.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lnklblActiveLib.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnklblActiveLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lnklblActiveLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lnklblActiveLib.IsControlInvalid = false;
            this.lnklblActiveLib.Location = new System.Drawing.Point(22, 94);
            this.langRes1.SetLRSable(this.lnklblActiveLib, LRSOption.Translate);
            this.lnklblActiveLib.Name = "lnklblActiveLib";
            this.lnklblActiveLib.Size = new System.Drawing.Size(216, 17);
            this.lnklblActiveLib.TabIndex = 6;
            this.lnklblActiveLib.Text = "Libraries connections";
            this.lnklblActiveLib.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lnklblActiveLib.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lnklblActiveLib.Click += new System.EventHandler(this.lnklblActiveLib_Click);
            // 
            // txtLocationValue
            // 
            this.txtLocationValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocationValue.Border.Class = "TextBoxBorder";
            this.txtLocationValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLocationValue.Location = new System.Drawing.Point(11, 23);
            this.langRes1.SetLRSable(this.txtLocationValue, LRSOption.Ignore);
            this.txtLocationValue.Name = "txtLocationValue";
            this.txtLocationValue.ReadOnly = true;
            this.txtLocationValue.Size = new System.Drawing.Size(233, 20);
            this.txtLocationValue.TabIndex = 10;
            // 
            // lblLocation
            // 
            this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocation.AutoSize = true;
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(11, 4);
            this.langRes1.SetLRSable(this.lblLocation, LRSOption.Translate);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(81, 15);
            this.lblLocation.TabIndex = 9;
            this.lblLocation.Text = "Project location:";
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.txtLocationValue);
            this.pnlProject.Controls.Add(this.lblLocation);
            this.pnlProject.Controls.Add(this.lblActiveLib);
            this.pnlProject.Controls.Add(this.lnklblActiveLib);
            this.pnlProject.Controls.Add(this.cbmActiveLib);
            this.pnlProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProject.Location = new System.Drawing.Point(0, 184);
            this.langRes1.SetLRSable(this.pnlProject, LRSOption.Translate);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(255, 113);
            this.pnlProject.TabIndex = 11;
            // 
            // NvgGeneralInfoPrj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProject);
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "NvgGeneralInfoPrj";
            this.Size = new System.Drawing.Size(255, 455);
            this.Controls.SetChildIndex(this.comDocProps, 0);
            this.Controls.SetChildIndex(this.pnlProject, 0);
            this.Controls.SetChildIndex(this.pnlDescription, 0);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlProject.ResumeLayout(false);
            this.pnlProject.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
