/*
 * Hosts a set of child BaseControl views keyed by string ID and shows one at a time. It drives
 * them through a staged lifecycle: DI_CreateControls, then DI_AttachControls, then DI_LoadData and
 * DI_LoadLayout, each forwarding to the matching CI_ method on the children. Setting SelectedID
 * hides the other visible children and lazily attaches and loads the chosen one. Each document
 * owns a CommandInvoker whose events are re-raised, and Activate suspends or awakens its commands
 * while showing or hiding the document actions. SaveDocument validates every child, then calls the
 * InnerSaveDocument hook, collecting messages in StringBuilders. Activate does nothing until
 * DI_AttachControls has cleared _init, and the document actions only exist after
 * DI_CreateControls.
 */
#region NameSpace(s)
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
#endregion

#region Program - Namespace(s)
namespace QUADATO.Harness.AppCore.Documents
{
    [Core.Attributes.SkipControlTest]
    public class BaseDoc : UserControl, Interfaces.IDocument, Graphics.Interfaces.IControlCollection
    {
        /// <summary>
        /// Set from IsInDesigner at construction; while true, Activate returns without doing
        /// anything.
        /// </summary>
        protected bool _designer;
        /// <summary>
        /// True from construction until DI_AttachControls finishes, so any earlier Activate call is
        /// ignored.
        /// </summary>
        protected bool _init;

        /// <summary>
        /// Created only by the two-argument constructor. Dispose uses its non-null state to decide
        /// whether to release everything else, so instances built with the parameterless
        /// constructor skip that cleanup.
        /// </summary>
        protected Core.Commands.CommandInvoker _commandInvoker;

        #region Protected Fields

        /// <summary>
        /// Created in InitializeComponent; its keys are initialised in DI_AttachControls and
        /// rebuilt in OnSettingsChanged.
        /// </summary>
        protected Common.Actions.ActionListProvider _alp_Main;

        protected BaseUIProvider _UI;

        /// <summary>
        /// Created in OnDI_CreateControls and registered with _UI at the end of DI_CreateControls;
        /// Activate(false) and DI_ShowActions dereference it, so they need that step to have run.
        /// </summary>
        protected Shared.ExposeActionImpl _docActions;

        /// <summary>
        /// When true, DI_LoadLayout loads the layout of every child; otherwise only the selected
        /// one.
        /// </summary>
        protected bool _loadLayoutForAllControls;

        /// <summary>
        /// Child views keyed by ID, which SelectedID indexes into. Its enumeration order is also
        /// the z-order used in OnDI_AttachControls and the order of side bar items.
        /// </summary>
        protected Dictionary<string, BaseControl> _controls;
        /// <summary>
        /// Only disposed here, together with the unsubscription of its handlers.
        /// </summary>
        protected List<BaseControl> _deleteControls;


        //  #BaseDocData
        //  Here are stored informations about what to display in this document.
        //  Each document has specific set which depend on type of document.
        //  Union of fields in all side panels, views, property controls and so on, 
        //  show which data each document need.
        //  Data are read from specific function LoadData.

        protected string _docName;
        protected string _selectedID;
        /// <summary>
        /// ID for which DoSelectbyID last completed. Both this and _selectedID start as "#", so a
        /// first assignment of "#" does nothing.
        /// </summary>
        protected string _previouslySelectedID;
        /// <summary>
        /// Built lazily through Items and FillSideBarList; it stays null until then.
        /// </summary>
        protected List<Shared.SideBarItem> _sidebarList;
        protected internal bool _modified;
        protected bool _saved;
        protected bool _isnewDoc;
        protected bool _canClose;
        protected bool _isActive;
        /// <summary>
        /// Cleared by SaveDocument after validation passes, whether or not the inner save succeeds.
        /// </summary>
        protected bool _saveRequired;
        /// <summary>
        /// When true, FillSideBarList marks the item matching the current selection as selected.
        /// </summary>
        protected bool _expandSelected;
        protected string _sideBarText;
        protected Common.LrsSystem.LangRes langRes1;
        /// <summary>
        /// ID of the selected side bar item; HelpTopic looks it up, and FillSideBarList may derive
        /// it from _selectedID.
        /// </summary>
        protected string _selectedSideID;
        private IContainer _components;
        #endregion

        #region Public Properties

        public bool SaveRequired { get => _saveRequired; set => _saveRequired = value; }
        public bool IsActive { get { return _isActive; } }

        /// <summary>
        /// Scans the side bar list for the item whose ID equals _selectedSideID. It returns null if
        /// the list has not been built yet, because it does not trigger FillSideBarList the way
        /// Items does.
        /// </summary>
        public virtual string HelpTopic
        {
            get
            {
                if (_sidebarList == null)
                    return null;
                foreach (Shared.SideBarItem side in _sidebarList)
                    if (side.ID == _selectedSideID)
                        return side.HelpTopic;
                return null;
            }
        }

        public string SideBarText { get => _sideBarText; set => _sideBarText = value; }

        public bool CanClose { get { return _canClose; } set { _canClose = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            // Pushes the new value down to each BaseControl among the direct Controls, so children
            // that have not yet been added by DI_AttachControls are not updated.
            set
            {
                _modified = value;
                foreach (Control c in Controls)
                    if (c is BaseControl)
                        ((BaseControl)c).Modify_SetOnly(_modified);

                AfterModifyChanged();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ReadOnly { get { return false; } }

        protected virtual void AfterModifyChanged() { }

        /// <summary>
        /// Goes through the virtual GetDocumentName, so subclasses can decorate the name;
        /// GetOriginalName returns the raw _docName.
        /// </summary>
        public string DocumentName { get { return GetDocumentName(); } }

        public string GetOriginalName()
        {
            return _docName;
        }

        public string SelectedID
        {
            get => _selectedID;
            // Selection happens immediately on assignment; assigning the current ID again is cheap
            // because DoSelectbyID compares against _previouslySelectedID.
            set
            {
                _selectedID = value;
                DoSelectbyID();
            }
        }
        public string SelectedSideID
        {
            get => _selectedSideID;
            // Raises SideIDSelected on every assignment, even when the value is unchanged.
            set
            {
                _selectedSideID = value;
                OnSideIDSelected();
            }
        }

        public BaseControl SelectedControl
        {
            // Returns null when the ID has no entry; Dictionary.TryGetValue throws on a null key,
            // so _selectedID must not be null here.
            get
            {
                _controls.TryGetValue(_selectedID, out BaseControl ctrl);
                return ctrl;
            }
        }


        /// <summary>
        /// Builds the list on first access only; later changes in the children's side bar items are
        /// not picked up unless FillSideBarList is called again.
        /// </summary>
        public List<Shared.SideBarItem> Items { get { if (_sidebarList == null) FillSideBarList(); return _sidebarList; } }

        public bool IsnewDoc { get => _isnewDoc; set => _isnewDoc = value; }

        /// <summary>
        /// Returns a snapshot array of the children that implement IWithGraphicsControl.
        /// </summary>
        public IEnumerable<Graphics.Interfaces.IWithGraphicsControl> Views => _controls.Values.OfType<Graphics.Interfaces.IWithGraphicsControl>().ToArray();
        #endregion

        #region Public Constructor

        /// <summary>
        /// Leaves _controls, _commandInvoker and _UI null, so the lifecycle, selection and save
        /// methods need the two-argument constructor.
        /// </summary>
        public BaseDoc()
        {
            _init = true;
            _designer = Core.Utils.Utils.IsInDesigner();
            _saved = false;
            _canClose = true;
            InitializeComponent();
        }

        /// <summary>
        /// Chained to this(), so _alp_Main and langRes1 already exist. The invoker subscriptions
        /// and the Settings_Changed registration made here are undone in Dispose.
        /// </summary>
        public BaseDoc(BaseUIProvider uiProv, bool isnewDoc) : this()
        {
            _commandInvoker = new Core.Commands.CommandInvoker(null);
            _commandInvoker.CommandFinished += OnCommandFinished;
            _commandInvoker.HistoryChanged += OnHistoryChanged;
            _commandInvoker.CommandStart += OnCommandStart;

            _controls = new Dictionary<string, BaseControl>();
            _selectedID = "#";
            _previouslySelectedID = "#";
            _docName = "LibDoc";
            _expandSelected = true;
            // The localized side bar caption is looked up only outside the designer; there it
            // stays null.
            if (!Primitives.Utils.ControlUtils.IsInDesigner())
                _sideBarText = Common.Singleton<LRS>.Instance["Controls", "sidebar", "sidebar"];

            _canClose = true;
            _UI = uiProv;
            _isnewDoc = isnewDoc;
            Common.Singleton<Core.Events.EventProvider>.Instance.Register(Core.Events.NamedEvents.Settings_Changed, OnSettingsChanged);
        }

        /// <summary>
        /// Copies the configured undo depth into the invoker and rebuilds the action key bindings
        /// after any settings change.
        /// </summary>
        protected virtual void OnSettingsChanged(object sender, Core.Events.EPEventArg e)
        {
            if (_commandInvoker != null)
            {
                _commandInvoker.UndoSteps = Core.Settings.Settings.Common.UndoSteps;
            }

            _alp_Main.BuildKeys(true);
        }

        /// <summary>
        /// Recomputes the document flag as the OR of all direct BaseControl children. For example,
        /// children false and true give true. Unlike the Modified setter, it does not push the
        /// value back down.
        /// </summary>
        protected void ctrl_ModifiedChanged(object sender, EventArgs e)
        {
            _modified = false;
            foreach (Control c in Controls)
                if (c is BaseControl)
                    _modified |= ((BaseControl)c).Modified;

            AfterModifyChanged();
        }


        #endregion

        #region Public Dispose
        /// <summary>
        /// The cleanup branch is guarded by _commandInvoker being non-null and sets it to null, so
        /// it runs at most once. Handlers are detached from each child before the child is
        /// disposed, and side bar item controls are disposed separately from the children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_commandInvoker != null)
            {
                // The document actions are removed from the UI provider before the references are
                // dropped.
                _UI?.Remove(_docActions);
                _commandInvoker.CommandFinished -= OnCommandFinished;
                _commandInvoker.HistoryChanged -= OnHistoryChanged;
                _commandInvoker.CommandStart -= OnCommandStart;
                Common.Singleton<Core.Events.EventProvider>.Instance.DeRegister(Core.Events.NamedEvents.Settings_Changed, OnSettingsChanged);
                _commandInvoker.Dispose();
                _commandInvoker = null;
                foreach (BaseControl ctrl in _controls.Values)
                {
                    ctrl.NeedProgress -= OnNeedProgress;
                    ctrl.ModifiedChanged -= ctrl_ModifiedChanged;
                    ctrl.Dispose();
                }
                if (_deleteControls != null)
                {
                    foreach (BaseControl ctrl in _deleteControls)
                    {
                        ctrl.NeedProgress -= OnNeedProgress;
                        ctrl.ModifiedChanged -= ctrl_ModifiedChanged;
                        ctrl.Dispose();
                    }
                    _deleteControls.Clear();
                }

                if (_sidebarList != null)
                {
                    foreach (Shared.SideBarItem item in _sidebarList)
                    {
                        item.Control.Dispose();
                    }
                }
                _controls.Clear();
                if (_sidebarList != null)
                {
                    _sidebarList.Clear();
                    _sidebarList = null;
                }

                _alp_Main?.Dispose();
                _alp_Main = null;
                _controls = null;
                _docActions = null;
                _UI = null;
            }
            // The base disposal runs in every case, including instances built with the
            // parameterless constructor.
            base.Dispose(disposing);
        }

        #endregion

        #region Events and invokers
        public event Core.Commands.Events.CommandStartEventHandler CommandStarted;
        public event Core.Commands.Events.CommandFinishedEventHandler CommandFinished;
        public event ProgressHandler NeedProgress;
        public event EventHandler ShowSideBar;
        public event EventHandler HideSideBar;
        public event EventHandler ControlSelected;
        public event EventHandler SideIDSelected;

        public event EventHandler DocumentNameChanged;
        /// <summary>
        /// Re-raises a child's progress report with the document, not the child, as sender.
        /// </summary>
        protected void OnNeedProgress(object sender, float f)
        {
            if (NeedProgress != null)
                NeedProgress(this, f);
        }

        /// <summary>
        /// Uses the selected control itself as the event sender.
        /// </summary>
        protected void OnControlSelected(Control snd)
        {
            if (ControlSelected != null)
                ControlSelected(snd, new EventArgs());
        }

        protected void OnHideSideBar()
        {
            if (HideSideBar != null)
                HideSideBar(this, new EventArgs());
        }

        protected void OnShowSideBar()
        {
            if (ShowSideBar != null)
                ShowSideBar(this, new System.EventArgs());
        }

        protected virtual void OnDocumentNameChange()
        {
            if (DocumentNameChanged != null)
                DocumentNameChanged(this, new EventArgs());
        }

        protected virtual void OnSideIDSelected()
        {
            if (SideIDSelected != null)
                SideIDSelected(this, EventArgs.Empty);
        }
        #endregion

        #region Public Functions - CreateInstance
        //  #DI_CreateControls
        //  It is called inside CreateInstance.
        //  Here are all sub-controls created and saved to _controls dictionary and here start their lives.

        protected override void OnCreateControl()
        {
            // Applies _showPotemkinPanel when the handle is created; subclasses must set that
            // field before this point.
            _pnlPotemkin.Visible = _showPotemkinPanel;

            base.OnCreateControl();
        }

        public void SetControlsVisibility(bool visible)
        {
            foreach (var c in _controls)
            {
                c.Value.Visible = visible;
            }

        }

        /// <summary>
        /// A subclass override of OnDI_CreateControls fills _controls. Then, if the selected ID
        /// exists, every other child is hidden and that one is shown. After that each child gets
        /// the progress and modified handlers, runs CI_CreateControls and is docked to fill.
        /// Finally the document actions are registered with the UI.
        /// </summary>
        public void DI_CreateControls()
        {
            OnDI_CreateControls();
            // With the initial "#" ID there is usually no matching child, so the children's
            // visibility is left unchanged.
            if (_controls.ContainsKey(_selectedID))
            {
                BaseControl ctrl = _controls[_selectedID];
                foreach (BaseControl ctrl2 in _controls.Values)
                    if (ctrl2 != ctrl)
                        ctrl2.Visible = false;

                ctrl.Visible = true;
            }

            foreach (BaseControl ctrl in _controls.Values)
            {
                ctrl.NeedProgress += OnNeedProgress;
                ctrl.ModifiedChanged += ctrl_ModifiedChanged;
                ctrl.CI_CreateControls();
                ctrl.Dock = DockStyle.Fill;
            }
            _UI.Add(_docActions);
        }

        /// <summary>
        /// Loads localized resources for _lrs_Namespace, then builds _docActions from
        /// CreateExposedActionList. Overrides that skip the base call leave _docActions null.
        /// </summary>
        protected virtual void OnDI_CreateControls()
        {
            langRes1.Namespace = _lrs_Namespace;
            if (!Primitives.Utils.ControlUtils.IsInDesigner())
                Common.Singleton<LRS>.Instance.Load(langRes1);

            _docActions = new Shared.ExposeActionImpl(_alp_Main, Name);
            _docActions.FillActions(CreateExposedActionList());
        }
        #endregion

        #region Public Functions - LoadLayout
        //  #DI_LoadLayout
        //  It is called inside LoadLayout.
        //  Here are all sub-controls loaded.
        //  Loading means only load which you see in studio GUI.
        //  ex.: fonts in grid, witdh of columns, and also actions/commands for sub-controls.
        public void DI_LoadLayout()
        {
            // Layout is loaded only while the document is inactive; an active document ignores the
            // call.
            if (!_isActive)
            {
                if (_loadLayoutForAllControls)
                {
                    foreach (var ctrl in _controls.Values)
                        ctrl.CI_LoadLayout();
                }
                else
                {
                    SelectedControl?.CI_LoadLayout();
                }
                // The selected control shows its actions whichever branch ran above.
                SelectedControl?.CI_ShowActions();
                OnDI_LoadLayout();
            }
        }

        internal void DI_ShowActions()
        {
            _docActions.DoShowActions();
        }
            

        protected virtual void OnDI_LoadLayout()
        {
        }
        #endregion

        #region Public Functions - AttachControls
        //  #DI_AttachControls
        //  It is called inside AttachControls.
        //  Here are all sub-controls attached to design.

        public void DI_AttachControls()
        {
            OnDI_AttachControls();
            _alp_Main.InitKeys();
            _init = false;
        }

        /// <summary>
        /// Each child is added and moved to child index 1, 2, … in dictionary order, so the panel
        /// from InitializeComponent keeps index 0, the front of the z-order.
        /// </summary>
        protected virtual void OnDI_AttachControls()
        {
            if (!_showPotemkinPanel)
                _pnlPotemkin.Hide();

            BaseControl ctrl = SelectedControl;
            int ord = 1;
            foreach (BaseControl ctrl2 in _controls.Values)
            {
                Controls.Add(ctrl2);
                Controls.SetChildIndex(ctrl2, ord++);
                ctrl2.CI_AttachControls();
            }

        }
        #endregion

        #region Public LoadData
        //  #DI_LoadData
        //  It is called inside LoadData.
        //  Here are all sub-controls filled by data.

        public void DI_LoadData() => OnDI_LoadData();

        /// <summary>
        /// Loads data into every child, not only the selected one; DoSelectbyID also loads any
        /// child that reports it is not loaded.
        /// </summary>
        protected virtual void OnDI_LoadData()
        {

            foreach (BaseControl ctrl in _controls.Values)
            {
                ctrl.CI_LoadData();
            }
        }
        #endregion

        #region Public Functions - SaveLayout

        /// <summary>
        /// Saves the layout of all children, independent of _loadLayoutForAllControls.
        /// </summary>
        public void DI_SaveLayout()
        {
            foreach (var ctrl in _controls.Values)
                ctrl.CI_SaveLayout();
        }

        #endregion

        /// <summary>
        /// Creates _alp_Main and langRes1 inside the _components container and adds the fill-docked
        /// splash panel as the first child.
        /// </summary>
        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            this._alp_Main = new Common.Actions.ActionListProvider(this._components);
            this._alp_Main.Parent = this;
            this.langRes1 = new Common.LrsSystem.LangRes(this._components);
            this._pnlPotemkin = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // _alp_Main
            // 
            this._alp_Main.InstanceName = "BaseDoc, alp_Main";
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "BaseDoc";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // _pnlPotemkin
            // 
            this._pnlPotemkin.BackColor = System.Drawing.Color.White;
            this._pnlPotemkin.BackgroundImage = global::QUADATO.Harness.AppCore.Properties.Resources._03_welcome_logo;
            this._pnlPotemkin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._pnlPotemkin.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlPotemkin.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this._pnlPotemkin, Common.LrsSystem.LRSOption.Translate);
            this._pnlPotemkin.Name = "pnlPotemkin";
            this._pnlPotemkin.Size = new System.Drawing.Size(574, 488);
            this._pnlPotemkin.TabIndex = 0;
            // 
            // BaseDoc
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this._pnlPotemkin);
            this.DoubleBuffered = true;
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.Translate);
            this.Name = "BaseDoc";
            this.Size = new System.Drawing.Size(574, 488);
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The resource namespace OnDI_CreateControls loads; subclasses can change it before
        /// DI_CreateControls runs.
        /// </summary>
        protected string _lrs_Namespace = "Controls";

        #region Commands
        /// <summary>
        /// Returns an empty list by default, so the base document exposes no actions.
        /// </summary>
        protected virtual List<Core.Common.ActionControlBase> CreateExposedActionList()
        {
            return new List<Core.Common.ActionControlBase>();
        }

        protected virtual void OnCommandStart(object sender, Core.Commands.Events.CommandStartEventArgs e)
        {
            CommandStarted?.Invoke(sender, e);
        }

        protected virtual void OnHistoryChanged(object sender, EventArgs e)
        {

        }

        protected virtual void OnCommandFinished(object sender, Core.Commands.Events.CommandFinishedEventArgs e)
        {
            CommandFinished?.Invoke(sender, e);
        }
        #endregion

        #region Save documents
        //  #BaseDoc.SaveDocument
        //  Save document inside HPD. This means here must be all commands completed. 

        public bool SaveDocument(bool backup)
        {
            var err = new StringBuilder();
            var warns = new StringBuilder();

            return SaveDocument(backup, err, warns);
        }

        /// <summary>
        /// Kills all running and suspended commands first, then validates every child. If
        /// validation passes, warnings still go to HandleSaveValidate and the save proceeds anyway.
        /// Only a LibraryProviderConnectionException is caught at this level; it turns the result
        /// to false and shows a message box, while other exceptions propagate.
        /// </summary>
        public virtual bool SaveDocument(bool backup, StringBuilder sbErr, StringBuilder sbWarn)
        {
            bool ret = true;
            if (BaseApp.UI_Verbose_Save)
                Common.Singleton<Core.Events.EventProvider>.Instance.InvokeSpecialBefore(Core.Events.NamedEvents.Save, this);

            //  kill all running command which are waiting for postback 
            _commandInvoker.KillAllRunningAndSuspendedCommands(null);
            try
            {
                ret = ValidateControls(sbErr, sbWarn);
                if (ret)
                {
                    if (sbWarn.Length > 0)
                        HandleSaveValidate(sbErr, sbWarn);

                    BeforeSaveDocument();
                    SaveResult res;
                    try
                    {
                        res = InnerSaveDocument();
                    }
                    catch (Exception exc)
                    {
                        res = SaveResult.Failure;
                        sbErr.Append(GetOriginalName() + ": " + exc.Message);
                        HandleSaveValidate(sbErr, sbWarn);
                    }

                    // NoAction and any result other than Failure count as success.
                    ret = (res != SaveResult.Failure);
                    _saveRequired = false;
                }
                else
                {
                    HandleSaveValidate(sbErr, sbWarn);
                }

                // Children get AfterSaveDocument whether validation passed or failed.
                foreach (BaseControl ctrl in _controls.Values)
                {
                    ctrl.AfterSaveDocument();
                }

                _saved = ret;

                if (BaseApp.UI_Verbose_Save)
                {
                    Common.Singleton<Core.Events.EventProvider>.Instance.InvokeSpecialOnlyEvent(Core.Events.NamedEvents.Save, this);
                    Common.Singleton<Core.Events.EventProvider>.Instance.InvokeSpecialAfter(Core.Events.NamedEvents.Save, this);
                }
            }
            catch (QUADATO.Harness.Core.Library.Exceptions.LibraryProviderConnectionException lpcEx)
            {
                _saved = ret = false;
                Core.Controls.FlexMessageBox.ShowText(Core.Controls.FlexMessageBox.Type.ERROR, Core.Controls.FlexMessageBox.Buttons.OK, lpcEx.Message, false);
            }
            return ret;
        }

        /// <summary>
        /// Uses &amp;= instead of stopping at the first failure, so every child is validated and
        /// all messages are collected.
        /// </summary>
        protected virtual bool ValidateControls(StringBuilder sbErr, StringBuilder sbWarn)
        {
            bool ret = true;
            foreach (var ctrl in _controls.Values)
            {
                ret &= ValidateOneControl(ctrl, sbErr, sbWarn);
            }
            return ret;
        }

        /// <summary>
        /// Focuses the child and runs its BeforeSaveDocument before validating; the
        /// non-short-circuit &amp; runs both checks even when the first fails.
        /// </summary>
        protected virtual bool ValidateOneControl(BaseControl ctrl, StringBuilder sbErr, StringBuilder sbWarn)
        {
            ctrl.Focus();
            ctrl.BeforeSaveDocument();
            return ctrl.ValidateContent(sbErr, sbWarn) & ctrl.ValidateControlsTextLength(sbErr, sbWarn);
        }

        protected virtual void BeforeSaveDocument()
        {

        }


        /// <summary>
        /// The default NoAction result makes SaveDocument report success without writing anything.
        /// </summary>
        protected virtual SaveResult InnerSaveDocument()
        {
            return SaveResult.NoAction;
        }



        protected virtual void HandleSaveValidate(StringBuilder err, StringBuilder warns)
        {
        }
        #endregion

        #region Others
        //  #BaseDoc.DeInit

        public void BeforeDestroy()
        {
            OnBeforeDestroy();
            foreach (var ctrl in _controls.Values)
            {
                ctrl.BeforeDestroy();
            }
            _commandInvoker.Dispose();

        }

        protected virtual void OnBeforeDestroy()
        {
        }
        #endregion


        protected virtual void AfterSelectedIdChanged()
        {
        }

        #region FillSideBarList
        //  #FillSideBarList
        //  SideBar items are created for each control by itself. 

        protected virtual void FillSideBarList()
        {
            if (_sidebarList == null)
                _sidebarList = new List<Shared.SideBarItem>();
            else
                _sidebarList.Clear();

            IEnumerable<Shared.SideBarItem> li;
            foreach (BaseControl ctrl in _controls.Values)
            {
                li = ctrl.GetSideBarItems();
                if (li != null)
                    _sidebarList.AddRange(li);
            }
            if (_expandSelected && !string.IsNullOrEmpty(_selectedSideID))
            {
                foreach (Shared.SideBarItem side in _sidebarList)
                {
                    if (side.ID == _selectedSideID)
                    {
                        side.Selected = true;
                        break;
                    }
                }
            }
            else if (_expandSelected && !string.IsNullOrEmpty(_selectedID))
            {

                foreach (Shared.SideBarItem side in _sidebarList)
                {
                    if (side.SelectID == _selectedID)
                    {
                        side.Selected = true;
                        _selectedSideID = side.ID;
                        break;
                    }

                }
            }
        }
        #endregion

        protected virtual string GetDocumentName()
        {
            return _docName;
        }

        /// <summary>
        /// An unknown ID returns early without updating _previouslySelectedID, so a later valid ID
        /// still goes through. Form drawing is suspended during the swap. Visible children before
        /// the target are deactivated and hidden; meeting the target already visible ends the
        /// method early.
        /// </summary>
        protected void DoSelectbyID()
        {
            if (_previouslySelectedID == _selectedID)
                return;
            
            BaseControl ctrl = SelectedControl;
            if (ctrl == null)
                return;

            Form frm = this.FindForm();
            SustendDrawing(frm);
            ctrl.BeginSelecting();
            foreach (BaseControl ctrl2 in _controls.Values)
            {
                if (ctrl2.Visible)
                {
                    if (ctrl2 == ctrl)
                    {
                        _previouslySelectedID = _selectedID;

                        ResumeDrawing(frm);
                        return;
                    }
                    ctrl2.Activate(false);
                    ctrl2.Visible = false;
                }
            }
            ctrl.Visible = true;

            // Attaching and loading data happen only the first time a child is selected.
            if (!ctrl.IsLoaded())
            {
                ctrl.CI_AttachControls();
                ctrl.CI_LoadData();
            }
            ctrl.CI_LoadLayout();
            ctrl.CI_ShowActions();
            ctrl.Activate(true);
            AfterSelectedIdChanged();
            _previouslySelectedID = _selectedID;

            ResumeDrawing(frm);
            ctrl.Focus();
        }

        //  #BaseDoc.OnDeActivate
        //  If document become inactive all action are hidden, and view controls are deactivated.
        //  

        public void Activate(bool on)
        {
            if (_designer || _init) return;
            if (_isActive == on) return;

            _isActive = on;
            BaseControl ctrl = null;
            if (_controls.ContainsKey(_selectedID))
                ctrl = SelectedControl;

            if (on)
            {
                ActivateDocument();
                _commandInvoker.AwakeSuspendCommands(null);
                if (ctrl != null)
                {
                    ctrl.Activate(true);
                }
                return;
            }

            _docActions.DoHideActions();

            _commandInvoker.SuspendRunningCommands(null);

            ctrl?.Activate(false);
            DeActivateDocument();

            return;
        }

        public virtual void AfterWindowRegistered()
        {
            foreach (BaseControl ctrl in _controls.Values)
            {
                ctrl.AfterWindowRegistered();
            }
        }

        protected virtual void ActivateDocument() { }

        protected virtual void DeActivateDocument() { }

        #region Manage commands
        //  #BaseDoc.StopRuningCommands
        //  Each document has own command invoker. Command invoker only hold collection of commands
        public void KillRunningCommands()
        {
            _commandInvoker.KillAllRunningAndSuspendedCommands(null);
            foreach (BaseControl ctrl in _controls.Values)
            {
                ctrl.KillRunningCommands();
            }
        }

        //  #BaseDoc.RestoreCommand
        public void RestoreCommand()
        {
            foreach (BaseControl ctrl in _controls.Values)
            {
                if (ctrl.Visible) ctrl.RunDefaultCommand();
            }
        }
        #endregion

        /// <summary>
        /// Returns the first visible child in dictionary order, or null if none is visible.
        /// </summary>
        public BaseControl GetVisibleControl()
        {
            foreach (BaseControl ctrl in _controls.Values)
            {
                if (ctrl.Visible) return ctrl;
            }
            return null;
        }

        #region Backup
        //  #BaseDoc.BackupState

        public bool AllowBackup()
        {
            if (_commandInvoker.RunningOrSuspendedCommandExistExceptDefault()) return false;

            foreach (BaseControl ctrl in _controls.Values)
            {
                if (!ctrl.AllowBackup()) return false;
            }
            return true;
        }

        #endregion
        protected bool _showPotemkinPanel = false;
        private Panel _pnlPotemkin;
        /// <summary>
        /// Hides the splash panel only when it was configured to be shown.
        /// </summary>
        public void HideSplashPanel()
        {
            if (_showPotemkinPanel)
                _pnlPotemkin.Hide();
        }

        /// <summary>
        /// Goes through Items, so the side bar list is built if needed; item controls that do not
        /// implement IReloadByEntityControl are skipped.
        /// </summary>
        public virtual void ReloadNavigators()
        {
            Items.Select(item => (item.Control as Core.Interfaces.IReloadByEntityControl)).WhereNotNull().ForEach(control => control.ReloadControlsByEntity());
        }

        /// <summary>
        /// When the control is not yet on a form, drawing is not suspended and the cursor is left
        /// unchanged.
        /// </summary>
        private void SustendDrawing(Form form)
        {
            if (form != null)
            {
                form.Cursor = Cursors.WaitCursor;
                form.DrawingSuspend();
            }
        }

        private void ResumeDrawing(Form form)
        {
            if (form != null)
            {
                form.Cursor = Cursors.Default;
                form.DrawingResume();
            }
        }
    }
}
#endregion
