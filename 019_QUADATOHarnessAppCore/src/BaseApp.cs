/*
 * Runs the main application window: a tabbed document area where each open BaseDoc is paired with
 * a TabItem, plus toolbars, a sidebar navigator and context menus. RegisterWindow builds a
 * document and its tab, records the pair in two dictionaries and activates it. Tab-strip events
 * then save the layout of the outgoing document and load the layout, actions and sidebar of the
 * incoming one. Closing goes through CloseDocuments and CloseDocument, which offer to save
 * modified documents, dispose them and drop them from both dictionaries. Subclasses supply the
 * toolbars, the first document and post-close work, while the form also feeds window messages to a
 * 3D mouse and offers a click-to-help mode through a mouse hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.Primitives.Utils;
using Action = QUADATO.Harness.Common.Actions.Action;
using CommandInvoker = QUADATO.Harness.Core.Commands.CommandInvoker;
using TabItem = DevComponents.DotNetBar.TabItem;

namespace QUADATO.Harness.AppCore {
  /// <summary>
  /// Base main form that derived application forms extend through its virtual hooks: InitToolbars,
  /// InitUIProvider, CreateFirstDocument, SelectedTabChanging, AfterSelectedTabChanged,
  /// AfterWindowRegistered, AfterDocClose, ClosingApp and CloseDocument.
  /// </summary>
  [Core.Attributes.SkipControlTest]
  public class BaseApp : Form, IFormIconProvider, IAppForm {

    /// <summary>
    /// Cleared while OnSaveAllDocuments runs and set back to true afterwards, so other code can
    /// tell a batch save from a single one.
    /// </summary>
    public static bool UI_Verbose_Save = true;
    /// <summary>
    /// DescriptionUpdatedHandler writes to this label only when it has been assigned; otherwise
    /// descriptions are dropped.
    /// </summary>
    public static LabelX CommandLBL;

    /// <summary>
    /// Holds the most recently constructed non-designer instance, exposed through
    /// ActiveApplication.
    /// </summary>
    private static BaseApp _Application;

    private const int WM_SETREDRAW = 0x000B;

    #region Fields

    /// <summary>
    /// When true, the constructor stops right after wiring the tab events, and the tab handlers and
    /// OnCreateControl return at once.
    /// </summary>
    protected bool __inDesigner;

    /// <summary>
    /// Maps one document's sidebar content into the navigator and remembers which document is
    /// mapped, so SetUpSidebar can skip remapping it.
    /// </summary>
    private NavigatorMapper _navigatorMapper;

    protected BarUIProvider _barUiProvider;
    protected Dictionary<Control, DockContainerItem> _sideItems;
    /// <summary>
    /// Maps each registered document to its tab; kept in step with _documents_Rev by RegisterWindow
    /// and CloseDocument.
    /// </summary>
    protected Dictionary<IDocument, TabItem> _documents;
    /// <summary>
    /// Reverse lookup from tab to document, used by every handler that starts from a tab; a tab
    /// with no entry makes the indexer throw.
    /// </summary>
    protected Dictionary<TabItem, BaseDoc> _documents_Rev;
    protected string _formTitle;

    /// <summary>
    /// Graphics controls of the previously shown document: their redraw is switched off while
    /// another document is built or selected, and switched back on once that document is active.
    /// </summary>
    private IEnumerable<GraphicsControl_New> _oldGrControls;
    /// <summary>
    /// The tab chosen by a right or middle click or by the tab context menu; acClose and
    /// acCloseAllButMe act on it rather than on the selected tab, and acClose clears it after use.
    /// </summary>
    private TabItem _RMselected;

    private SpaceMouse3DxWare _spaceMouse;
    private Form _splash;
    /// <summary>
    /// Mouse hook alive only between acHelpArrow_Execute and the next click handled in h_Callback.
    /// </summary>
    private Hook _hook;
    /// <summary>
    /// Controls that are frozen together during a tab switch, so docking sites and the main page
    /// repaint once at the end.
    /// </summary>
    private Control[] _drawingSuspendableControls;

    #endregion

    #region Designer Components
    private System.ComponentModel.IContainer components;

    protected QUADATO.Harness.Common.Actions.ActionListProvider alpFront;

    protected Action acSaveAll;
    protected Action acCloseAll;
    protected Action acExit;

    protected DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
    protected ImageList imlToolbar16;
    protected System.Windows.Forms.ImageList imlSideBar24;
    protected ImageList imlCmdRecorder;

    protected Bar barMenu;

    protected Bar ribbDoc;
    protected Bar ribbCTRL;
    protected Bar ribbCmd;
    protected Bar ribbCmdRecorder;

    protected ButtonItem cmnTCloseAll;
    protected DevComponents.DotNetBar.DockSite dockSite4;
    protected DevComponents.DotNetBar.DockSite dockSite1;
    protected DevComponents.DotNetBar.DockSite dockSite2;
    protected DevComponents.DotNetBar.DockSite dockSite3;

    protected DevComponents.DotNetBar.DockSite dockSite5;
    protected DevComponents.DotNetBar.DockSite dockSite6;
    protected DevComponents.DotNetBar.DockSite dockSite7;
    protected DevComponents.DotNetBar.DockSite dockSite8;

    protected Action acHelpArrow;
    protected Action acHelp;
    private Action acClose;
    private Action acCloseAllButMe;
    private DevComponents.DotNetBar.ButtonItem buttonItem1;
    private DevComponents.DotNetBar.ButtonItem buttonItem2;
    protected mainUI_page mainUI_page1;
    private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
    protected DevComponents.DotNetBar.ButtonItem cmnTab;
    private DevComponents.DotNetBar.ButtonItem tpbiClose;
    protected DevComponents.DotNetBar.ButtonItem tpbiCloseAll;
    private DevComponents.DotNetBar.ButtonItem tpbiCloseAllbutme;
    protected LangRes langRes1;
    private ButtonItem btnRecord;
    private ButtonItem btnPlay;
    private ButtonItem btnPlayOne;
    private ButtonItem btnStop;
    #endregion
    /// <summary>
    /// Set to false while documents are being added or closed, so tab selections made along the way
    /// skip the full activation in tabDocs_SelectedTabChanged.
    /// </summary>
    private bool _handleTabChange = true;

    private CommandInvoker _appCommandInvoker = new CommandInvoker(null, null);
    /// <summary>
    /// Exposed through IsFullyInitialized; nothing in this class assigns it, so it stays false
    /// unless a subclass sets it.
    /// </summary>
    protected bool _isFullyInitialized;

    #region ctor

    public BaseApp() : this(null) { }

    /// <summary>
    /// Builds the designer components first, because every later step uses them. In the designer it
    /// stops after wiring the tab events; at run time it goes on to create the bar provider, the
    /// navigator mapper and the document dictionaries, and to subscribe to settings and description
    /// events.
    /// </summary>
    public BaseApp(Form splash = null) {
      __inDesigner = Core.Utils.Utils.IsInDesigner();

      _splash = splash;
      InitializeComponent();
      // Must follow InitializeComponent, since before that the main page and dock sites are still
      // null.
      _drawingSuspendableControls = InitDrawingSuspendableControls();

      TabDocs.SelectedTabChanged += tabDocs_SelectedTabChanged;
      TabDocs.SelectedTabChanging += tabDocs_SelectedTabChanging;
      TabDocs.TabItemClose += tabDocs_TabItemClose;

      mainUI_page1.navigator.Images = imlSideBar24;

      if (__inDesigner) return;

      // Hands all toolbars and context bars to one provider, which the navigator mapper and the
      // help lookup in h_Callback then share.
      _barUiProvider = new BarUIProvider(dotNetBarManager1, ribbDoc, ribbCTRL, ribbCmd,
          contextMenuBar1, ContextMenuProvider.Instance.ContextBar, barMenu, ribbCmdRecorder);
      _navigatorMapper = new NavigatorMapper(mainUI_page1.navigator, _barUiProvider, mainUI_page1.splitter1);
      _barUiProvider.ToolBarDockSite = dotNetBarManager1.ToolbarTopDockSite;
      _sideItems = new Dictionary<Control, DockContainerItem>();
      _documents = new Dictionary<IDocument, TabItem>();
      _documents_Rev = new Dictionary<TabItem, BaseDoc>();

      // Right-clicking the document tab strip opens the cmnTab menu with the close commands.
      contextMenuBar1.SetContextMenuEx(mainUI_page1.tsDocs, cmnTab);
      // Each button in the shared context bar reports its popups, so an open popup can be closed
      // when its source control loses focus.
      foreach (var item in ContextMenuProvider.Instance.ContextBar.Items) {
        if (item is ButtonItem b) {
          b.PopupOpen += bt_PopupOpen;
          b.PopupClose += bt_PopupClose;
        }
      }

      Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, Settings_Changed);
      Singleton<EventProvider>.Instance.Register(NamedEvents.Description_Display, DescriptionUpdatedHandler);
      _Application = this;
      ChangeUIColor();

      TabDocs.MouseDown += ti_MouseDown;
      RedPillMod.AssertNotNullRedPill(SimpleIoCContainer.GetInstance<IEPISInfo>(), "dev.user", null).Load();

      // Registers a factory rather than an instance; ClosingApp later disposes whatever instance
      // the container returns if it is IDisposable.
      SimpleIoCContainer.Register<IPreviewImageCreator>(
          () => new PreviewImageCreator());
    }

    /// <summary>
    /// Unhooks the three tab-strip handlers the constructor attached before the components are
    /// released.
    /// </summary>
    protected override void Dispose(bool disposing) {
      TabDocs.TabItemClose -= tabDocs_TabItemClose;
      TabDocs.SelectedTabChanging -= tabDocs_SelectedTabChanging;
      TabDocs.SelectedTabChanged -= tabDocs_SelectedTabChanged;
      if (disposing) {
        components?.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Closes the popup opened for the control that lost focus. For tree views it does this only
    /// while the navigator is expanded.
    /// </summary>
    protected void context_OnLostFocus(object sender, EventArgs e) {
      if (!(sender is Control c)) return;

      if (sender is TreeViewStd && !mainUI_page1.navigator.Expanded) return;
      if (_contextdict.ContainsKey(c))
        _contextdict[c].ClosePopup();
    }

    /// <summary>
    /// Source control to the context button whose popup is open for it; holds at most one entry per
    /// control.
    /// </summary>
    private readonly Dictionary<Control, ButtonItem> _contextdict = new Dictionary<Control, ButtonItem>();

    /// <summary>
    /// Forgets the control and removes the focus-loss handler, so a closed popup no longer reacts
    /// to focus changes.
    /// </summary>
    private void bt_PopupClose(object sender, EventArgs e) {
      if (!(sender is ButtonItem b)) return;
      if (_contextdict.ContainsKey(b.SourceControl)) {
        _contextdict.Remove(b.SourceControl);
        b.SourceControl.LostFocus -= context_OnLostFocus;
      }
    }

    /// <summary>
    /// Removes any earlier entry for the same control before adding, so a reopened popup neither
    /// makes Add throw on a duplicate key nor attaches the LostFocus handler twice.
    /// </summary>
    private void bt_PopupOpen(object sender, PopupOpenEventArgs e) {
      if (!(sender is ButtonItem b)) return;
      if (_contextdict.ContainsKey(b.SourceControl)) {
        _contextdict.Remove(b.SourceControl);
        b.SourceControl.LostFocus -= context_OnLostFocus;
      }

      _contextdict.Add(b.SourceControl, b);
      b.SourceControl.LostFocus += context_OnLostFocus;
    }

    /// <summary>
    /// Called from OnHandleCreated right after InitToolbars.
    /// </summary>
    protected virtual void InitUIProvider() {

    }

    protected virtual void InitToolbars() {

    }

    /// <summary>
    /// Saves form placement under FormName, deletes the signal file and disposes the preview image
    /// creator; it runs only once closing has not been cancelled.
    /// </summary>
    protected virtual void ClosingApp() {
      QUADATO.Harness.Primitives.Utils.UIFormSet.SaveForm(this.FormName, this);
      SimpleIoCContainer.GetInstance<IEPISInfo>().DeleteSignalFile();
      (SimpleIoCContainer.GetInstance<IPreviewImageCreator>() as IDisposable)?.Dispose();
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
      // Sending Tab moves focus out of a text box so its pending value is committed before
      // documents are asked to save.
      if (Core.Utils.Utils.GetFocusedControl(this) is TextBox) {
        SendKeys.Send("\t");
        Application.DoEvents();
      }

      // Restores a minimized window before ClosingApp saves the form settings.
      if (WindowState == FormWindowState.Minimized) {
        WindowState = FormWindowState.Normal;
      }


      // While a license quit is pending, documents are force-closed and the form closes even if
      // that fails; otherwise a refused or cancelled close cancels the whole form close.
      if (!(Lamparna.LicenseQuitPending ? CloseAllDocuments(CloseBehavior.Force) : CloseAllDocuments(CloseBehavior.AllDocuments))) {
        if (!Lamparna.LicenseQuitPending) {
          e.Cancel = true;
          return;
        }
      }


      ClosingApp();

      base.OnClosing(e);

      // The main page layout is saved after base.OnClosing, once the close has gone ahead.
      this.mainUI_page1.SaveLayout();
    }

    /// <summary>
    /// Loads language resources and builds toolbars and the UI provider once a window handle
    /// exists. It then empties the tab strip, so documents added later in OnCreateControl start
    /// from no tabs.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e) {
      base.OnHandleCreated(e);

      if (!ControlUtils.IsInDesigner())
        Singleton<LRS>.Instance.Load(langRes1);

      TabDocs.BackColor = SystemColors.Control;

      InitToolbars();
      InitUIProvider();

      TabDocs.Tabs.Clear();

      mainUI_page1.LoadLayout();
    }

    /// <summary>
    /// Creates the space mouse with the form's handle. A failed Init is only logged, and the object
    /// is registered in the container either way.
    /// </summary>
    protected override void OnCreateControl() {
      base.OnCreateControl();
      if (__inDesigner) return;
      _spaceMouse = new SpaceMouse3DxWare();
      try {
        _spaceMouse.Init(Handle);
      }
      catch (InitializationException e) {
        Log.Write("Failed to initialize 3D Space Mouse: {0}".FormatMe(e.Message), Log.VerbosityLevel.Error);
      }

      SimpleIoCContainer.RegisterConstant(_spaceMouse);

      // Any first document is created before AfterSelectedTabChanged, so the close actions reflect
      // whether a document exists.
      CreateFirstDocument();

      AfterSelectedTabChanged();
      Primitives.Utils.UIFormSet.LoadForm(this.FormName, this);
      DestroySplashScreen();
      Core.Utils.Utils.LogMachineInfo();
    }
    /// <summary>
    /// Closes and disposes the splash form once, then activates the main window so it comes to the
    /// front.
    /// </summary>
    private void DestroySplashScreen() {
      if (_splash != null) {
        _splash.Close();
        _splash.Dispose();
        _splash = null;
      }
      this.Activate();
    }
    protected override void OnActivated(EventArgs e) {
      base.OnActivated(e);
      // delete some unneeded resources....maybe it helps with mem consumption after launch
      GC.Collect(0);
    }
    #endregion

    #region properties
    /// <summary>
    /// Null by default, used as the key under which UIFormSet saves and loads this form's settings.
    /// </summary>
    protected virtual string FormName => null;
    public DevComponents.DotNetBar.TabStrip TabDocs => mainUI_page1.tsDocs;
    public Icon FormIcon => Icon;
    public bool IsFullyInitialized => _isFullyInitialized;
    public CommandInvoker AppCommandInvoker {
      get { return _appCommandInvoker; }
    }
    #endregion

    #region private methods

    /// <summary>
    /// Applies the Office 2010 Silver scheme tinted with the colour from the common settings; it
    /// runs again on each settings change.
    /// </summary>
    private void ChangeUIColor() {
      RibbonPredefinedColorSchemes.ChangeOffice2010ColorTable(this,
          eOffice2010ColorScheme.Silver, Core.Settings.Settings.Common.UIColor);
    }

    /// <summary>
    /// Copies each button's image from the command list to the end of the app list and points the
    /// button at the new slot. Example: with 10 images already in appImageList and three buttons at
    /// command indices 2, 0 and 5, those images become entries 10, 11 and 12, and the buttons'
    /// ImageIndex is set to match.
    /// </summary>
    protected void SetupCmdPanelIcons(Bar cmdBar, ImageList cmdImagelist, ImageList appImageList) {
      var i = appImageList.Images.Count;
      foreach (var item in cmdBar.Items.OfType<ButtonItem>()) {
        appImageList.Images.Add(cmdImagelist.Images[item.ImageIndex]);
        item.ImageIndex = i++;
      }
    }

    #region Almost static methods

    /// <summary>
    /// Reapplies the colour scheme and rebuilds the shortcut keys of alpFront after any settings
    /// change.
    /// </summary>
    protected void Settings_Changed(object sender, EPEventArg e) {
      ChangeUIColor();
      alpFront.BuildKeys(true);
    }


    protected virtual BaseDoc CreateFirstDocument() { return null; }

    #endregion

    /// <summary>
    /// Registers a document and, when showTab is true, shows and selects its tab. Order matters:
    /// the current document's graphics stop redrawing and it is deactivated, the new document's
    /// controls and layout are created, both dictionaries are filled, actions are shown, the
    /// document is added to the panel, its controls are attached and its data loaded, and only then
    /// is it activated.
    /// </summary>
    protected void RegisterWindow(BaseDoc doc, bool showTab = true) {
      WaitCrs(true);
      if (TabDocs.SelectedTab != null) {
        BaseDoc d = _documents_Rev[TabDocs.SelectedTab];
        _oldGrControls = d.GetAllChildControls().OfType<GraphicsControl_New>();
        _oldGrControls.ForEach(c => c.AllowRedraw = false);
      }

      // Suppresses tabDocs_SelectedTabChanged while this method selects the new tab itself.
      _handleTabChange = false;

      doc.Dock = DockStyle.Fill;
      TabItem ti = new TabItem {
        Name = doc.Name,
        Visible = showTab
      };
      ti.MouseDown += ti_MouseDown;
      ti.MouseUp += ti_MouseUp;
      doc.Visible = showTab;
      ti.AttachedControl = doc;

      doc.Dock = DockStyle.Fill;
      doc.Padding = new Padding(1);
      SelectedDocument?.Activate(false);
      doc.DI_CreateControls();
      doc.DI_LoadLayout();

      // Doubles ampersands so they show literally instead of marking a mnemonic; a name such as
      // "A&B" becomes "A&&B".
      ti.Text = doc.DocumentName.Replace("&", "&&");
      if (showTab) SetUpSidebar(doc, false);

      // A hidden document is registered in both dictionaries but gets no tab or sidebar, and its
      // controls are hidden.
      if (!showTab) {
        doc.SetControlsVisibility(false);
      }
      WaitCrs(true);

      // Dictionary.Add throws if the same document is registered twice.
      _documents.Add(doc, ti);
      _documents_Rev[ti] = doc;

      if (showTab) {
        TabDocs.Tabs.Add(ti);
        TabDocs.SelectedTab = ti;
        TabDocs.Refresh();
      }

      dotNetBarManager1.ToolbarTopDockSite.RecalcLayout();

      doc.DI_ShowActions();
      doc.ShowSideBar += ShowSideBarHandler;
      WaitCrs(true);
      mainUI_page1.pnlDoc.Controls.Add(doc);

      doc.DI_AttachControls();
      WaitCrs(true);
      doc.DocumentNameChanged += DocumentNameChangedHandler;
      WaitCrs(true);
      // Data is loaded only after the document is in the panel with its controls attached.
      doc.DI_LoadData();
      ActivateDoc(doc);

      doc.Focus();
      doc.Refresh();

      WaitCrs(false);
      // Releases the size pin that tabDocs_SelectedTabChanging places on the toolbar dock site.
      this.dotNetBarManager1.ToolbarTopDockSite.MinimumSize = new Size();
      this.dotNetBarManager1.ToolbarTopDockSite.MaximumSize = new Size();
      dotNetBarManager1.ToolbarTopDockSite.RecalcLayout();
      _handleTabChange = true;
      TabDocs.CloseButtonVisible = doc.CanClose;
      TabDocs.RecalcSize();
      TabDocs.SuspendLayout();
      TabDocs.ResumeLayout();
      // Re-enables redraw of the graphics frozen at the top, if there were any.
      _oldGrControls?.ForEach(c => c.AllowRedraw = true);
      AfterWindowRegistered(ti, doc);
      doc.HideSplashPanel();
    }

    /// <summary>
    /// Returns false if the document cannot be closed or the user cancels its save prompt, leaving
    /// it open. Looking the document up first makes an unregistered document throw before anything
    /// is closed.
    /// </summary>
    protected bool DeRegisterWindow(BaseDoc r) {
      if (!r.CanClose) return false;
      TabDocs.SuspendLayout();
      _ = _documents[r];
      var dr = CloseDocument(r, true, false, false);
      if (dr == DialogResult.Cancel) {
        TabDocs.ResumeLayout();
        return false;
      }

      TabDocs.Refresh();
      TabDocs.ResumeLayout();
      return true;
    }

    protected virtual void AfterWindowRegistered(TabItem ti, BaseDoc doc) {
      doc.AfterWindowRegistered();
    }

    /// <summary>
    /// Updates the tab caption when a document is renamed, doubling ampersands just as registration
    /// does.
    /// </summary>
    protected virtual void DocumentNameChangedHandler(object sender, EventArgs e) {
      if (!(sender is IDocument doc)) return;
      _documents[doc].Text = doc.DocumentName.Replace("&", "&&");
    }

    /// <summary>
    /// Shows the first item of the event data in CommandLBL.
    /// </summary>
    private void DescriptionUpdatedHandler(object sender, EPEventArg e) {
      var des = e.Data[0].ToString();
      if (CommandLBL != null)
        CommandLBL.Text = des;
    }
    #endregion

    /// <summary>
    /// Remaps the navigator only when the document differs from the mapped one, or when force is
    /// true.
    /// </summary>
    protected virtual void SetUpSidebar(BaseDoc baseDoc, bool force) {
      if (_navigatorMapper.Document == baseDoc && !force) return;
      _navigatorMapper.UnMap();
      _navigatorMapper.Map(baseDoc);
    }

    #region Event handlers

    private void ShowSideBarHandler(object sender, EventArgs e) {
      var bd = sender as BaseDoc;
      SetUpSidebar(bd, true);
    }

    /// <summary>
    /// Checks read and write access first; on failure it shows the returned message and saves
    /// nothing.
    /// </summary>
    public virtual void acSaveAll_Execute(object sender, EventArgs e) {
      string errormsg;
      if (!IOUtils.HpdCanReadWrite(out errormsg)) {
        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, errormsg);
        return;
      }
      OnSaveAllDocuments();
    }

    /// <summary>
    /// Disables the form and saves every tabbed document from the last tab to the first. A false
    /// result is reported only when its log has text, while an exception is always reported, in
    /// both cases under the document's Text. All reports go into one error box after the save_error
    /// heading.
    /// </summary>
    protected void OnSaveAllDocuments() {
      Enabled = false;
      UI_Verbose_Save = false;
      FindForm();
      WaitCrs(true);
      var sb = new StringBuilder();
      for (var i = TabDocs.Tabs.Count - 1; i >= 0; i--) {
        var ti = TabDocs.Tabs[i];
        var bd = _documents_Rev[ti];
        if (bd != null) {
          var logBuilder = new StringBuilder();
          var logBuilderNoLocalize = new StringBuilder();
          try {
            var retVal = bd.SaveDocument(true, logBuilder, logBuilderNoLocalize);
            if (!retVal && !logBuilder.ToString().IsEmpty()) {
              sb.AppendLine(bd.Text);
              sb.AppendLine(logBuilder.ToString());
            }
          } catch(Exception e) {
            sb.AppendLine(bd.Text);
            sb.AppendLine(e.Message);
          }
        }
      }
      WaitCrs(false);
      Enabled = true;
      if (sb.Length != 0) {
        sb.Insert(0, Singleton<LRS>.Instance["Core", "save_error", ""] + Environment.NewLine);
        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, sb.ToString());
      }
      UI_Verbose_Save = true;
    }

    /// <summary>
    /// Only documents attached to tabs are passed on, so documents registered without a tab are not
    /// closed here.
    /// </summary>
    public bool CloseAllDocuments(CloseBehavior behavior) {
      var lt = TabDocs.Tabs.OfType<TabItem>().Select(t => t.AttachedControl).OfType<IDocument>();

      return CloseDocuments(lt, behavior);
    }

    /// <summary>
    /// Closes the given documents and returns true only when nothing was cancelled. Unless the
    /// behavior is NoSaving, a save dialog for the modified documents can cancel everything up
    /// front. Closable documents are closed first; with Force a cancel is recorded but closing
    /// continues.
    /// </summary>
    public bool CloseDocuments(IEnumerable<IDocument> documents, CloseBehavior behavior) {
      var lt = documents.OfType<BaseDoc>().ToList();


      WaitCrs(true);
      TabDocs.SuspendLayout();
      var retVal = DialogResult.OK;

      if (behavior != CloseBehavior.NoSaving) {
        var smd = new SaveMultipleDocumentsForm(lt, behavior);
        if (smd.IsNotEmpty) {
          retVal = smd.ShowDialog(this);
        }
      }


      if (retVal == DialogResult.OK) {
        // Library edits made while saving several documents are wrapped in one BeginEdit/EndEdit
        // batch when the provider supports it.
        var batchEditable = LibrarySystem.Provider as IBatchEditable;
        if (LibrarySystem.LibraryProviderExists && batchEditable != null) {
          batchEditable.BeginEdit();
        }
        _handleTabChange = false;
        var skipSave = behavior == CloseBehavior.NoSaving;
        var closeAllDocuments = behavior == CloseBehavior.AllDocuments;
        var forceClose = behavior == CloseBehavior.Force;
        foreach (var document in lt.Where(document => document.CanClose)) {
          var closeDialogResult = CloseDocument(document, false, skipSave, forceClose);
          if (closeDialogResult == DialogResult.Cancel) {
            retVal = DialogResult.Cancel;
            if (!forceClose) {
              break;
            }
          }
        }

        if (LibrarySystem.LibraryProviderExists && batchEditable != null) {
          batchEditable.EndEdit();
        }

        // Reads as (AllDocuments and not cancelled) or Force: non-closable documents are closed
        // only in those cases, and always with forceClose set.
        if (closeAllDocuments && retVal != DialogResult.Cancel || forceClose) {
          foreach (var document in lt.Where(document => !document.CanClose)) {
            var closeDialogResult = CloseDocument(document, false, skipSave, true);
            if (closeDialogResult == DialogResult.Cancel) {
              retVal = DialogResult.Cancel;
              if (!forceClose) {
                break;
              }
            }
          }
        }
        _handleTabChange = true;
      }

      TabDocs.ResumeLayout();
      TabDocs.PerformLayout();
      TabDocs.Refresh();
      // After a forced close, the document left selected is deactivated.
      if (TabDocs.SelectedTab != null && behavior == CloseBehavior.Force) SelectedDocument.Activate(false);
      WaitCrs(false);
      return retVal == DialogResult.OK;
    }

    /// <summary>
    /// Default behavior closes only closable documents; afterwards the tab-changed handling runs
    /// again for the first remaining tab.
    /// </summary>
    private void acCloseAll_Execute(object sender, EventArgs e) {
      if (CloseAllDocuments(CloseBehavior.Default))
        tabDocs_SelectedTabChanged(TabDocs, new TabStripTabChangedEventArgs(TabDocs.Tabs[0], TabDocs.Tabs[0], eEventSource.Code));
    }

    /// <summary>
    /// Selects the right-clicked tab, then marks its document as not closable for the duration of a
    /// Default close-all, so it survives, and restores its flag afterwards.
    /// </summary>
    private void acCloseAllButMe_Execute(object sender, EventArgs e) {
      if (TabDocs.SelectedTab != _RMselected && _RMselected != null) {
        TabDocs.SelectedTab = _RMselected;
      }
      var d = SelectedDocument;
      var dcc = d.CanClose;
      d.CanClose = false;
      CloseAllDocuments(CloseBehavior.Default);
      d.CanClose = dcc;
      AfterSelectedTabChanged();
    }

    /// <summary>
    /// Closes the right-clicked or middle-clicked tab's document, or the selected one when none was
    /// picked, with a save prompt.
    /// </summary>
    private void acClose_Execute(object sender, EventArgs e) {
      if (_RMselected == null) {
        _RMselected = TabDocs.SelectedTab;
      }

      var d = _documents_Rev[_RMselected];
      CloseDocument(d, true, false, false);
      _RMselected = null;
      TabDocs.Refresh();
    }

    private void acExit_Execute(object sender, EventArgs e) {
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Opens the online help page for the selected document's HelpTopic in the current UI language;
    /// without a document it does nothing.
    /// </summary>
    private void acHelp_Execute(object sender, EventArgs e) {
      var d = SelectedDocument;
      if (d == null) return;
      Process.Start("http://www.help.example/" + LRS.LangToSymbol(Singleton<LRS>.Instance.Language) + "/Infoportal/Content/Harness/2.9/QUADATO_Help.htm#htm/" + d.HelpTopic);
    }

    /// <summary>
    /// Enters click-to-help mode: every bar item gets the help cursor, and a new mouse hook,
    /// replacing any earlier one, waits for the next click.
    /// </summary>
    private void acHelpArrow_Execute(object sender, EventArgs e) {
      var cr = Cursors.Help;
      foreach (var item in dotNetBarManager1.Bars) {
        foreach (BaseItem itemItem in item.Items) {
          if (itemItem is ComboBoxItem cmb) {
            cmb.ComboBoxEx.Cursor = cr;
          }
          else {
            itemItem.Cursor = cr;
          }
        }
      }

      _hook?.Dispose();
      _hook = new Hook(HookType.WH_MOUSE, h_Callback, false);
    }

    /// <summary>
    /// On mouse message 0x0201 it removes the hook, restores the cursors and stops the message from
    /// being passed on. It then finds the toolbar item under the click and opens its help topic.
    /// </summary>
    private unsafe int h_Callback(int code, IntPtr wParam, IntPtr lParam, ref bool callNext) {
      if (wParam.ToInt32() == 0x0201) {
        _hook.Dispose();
        _hook = null;
        //set back attributes

        foreach (var item in dotNetBarManager1.Bars) {
          foreach (BaseItem itemItem in item.Items) {
            if (itemItem is ComboBoxItem cmb) {
              cmb.ComboBoxEx.Cursor = Cursors.Default;
            }
            else {
              itemItem.Cursor = Cursors.Default;
            }
          }
        }
        callNext = false;

        // The hook data begins with two ints, the screen x and y of the pointer.
        int x = 0, y = 0;
        var ptr = (int*)lParam.ToPointer();
        x = *ptr;
        y = ptr[1];
        var currentBounds = new Rectangle();
        var currentBoundsItem = new Rectangle();
        BaseItem b = null;
        // Dock-window bars are skipped; if visible items overlap, the last one found under the
        // point wins.
        foreach (var bar in dotNetBarManager1.Bars) {
          currentBounds.Location = bar.Parent.PointToScreen(bar.Location);
          currentBounds.Size = bar.Size;
          if (bar.BarType != eBarType.DockWindow && currentBounds.Contains(x, y)) {
            foreach (BaseItem actionItem in bar.Items) {
              currentBoundsItem.Location = bar.PointToScreen(actionItem.DisplayRectangle.Location);
              currentBoundsItem.Size = actionItem.DisplayRectangle.Size;
              if (actionItem.Visible && currentBoundsItem.Contains(x, y)) {
                b = actionItem;
              }
            }
          }
        }
        if (b != null) {

          // The topic comes from the bar provider first, then from the item's action; with no
          // topic, general help for the selected document opens instead.
          var topic = _barUiProvider.GetActionHelpTopic(b);
          if (topic.IsNullOrWhiteSpace()) {
            var action = alpFront.GetAction(b);
            if (action != null) {
              topic = action.HelpTopic;
            }
          }

          if (string.IsNullOrEmpty(topic)) {
            acHelp_Execute(null, null);
            return code;
          }

          Process.Start("http://www.help.example/" + LRS.LangToSymbol(Singleton<LRS>.Instance.Language) + "/Infoportal/Content/Harness/2.9/QUADATO_Help.htm#htm/" + topic);
        }
      }
      return code;
    }

    /// <summary>
    /// Starts the bundled download program with the UI culture name, e.g. "/Lang:de-DE
    /// /Product:Harness"; a failed start is logged instead of thrown.
    /// </summary>
    public void StartDownloadManager() {
      var lcid = LRS.LangToLCID(Singleton<LRS>.Instance.Language);
      var ci = new System.Globalization.CultureInfo(lcid);
      var psi = new ProcessStartInfo {
        FileName = Path.Combine(Core.Utils.Utils.AssemblyPath, "Download\\Download.exe"),
        Arguments = @"/Lang:" + ci.Name + @" /Product:Harness"
      };

      try {
        Process.Start(psi);
      }
      catch (Exception ex) {
        Log.WriteMessageWithException("Error when starting the Download Manager.", ex, true);
      }
    }

    /// <summary>
    /// Called with the document about to become selected, after the old one's graphics are frozen
    /// and before its layout is saved.
    /// </summary>
    protected virtual void SelectedTabChanging(BaseDoc e) { }
    /// <summary>
    /// Freezes redraw of the outgoing document's graphics, pins the toolbar dock site to its
    /// current size so toolbar changes do not resize it mid-switch, and saves the outgoing layout.
    /// </summary>
    private void tabDocs_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e) {
      if (__inDesigner) return;
      if (e.OldTab == null || e.NewTab == null) return;

      var b = _documents_Rev[e.OldTab];
      _oldGrControls = b.GetAllChildControls().OfType<GraphicsControl_New>();
      _oldGrControls.ForEach(c => c.AllowRedraw = false);
      SelectedTabChanging(_documents_Rev[e.NewTab]);

      this.dotNetBarManager1.ToolbarTopDockSite.MinimumSize = this.dotNetBarManager1.ToolbarTopDockSite.Size;
      this.dotNetBarManager1.ToolbarTopDockSite.MaximumSize = this.dotNetBarManager1.ToolbarTopDockSite.Size;
      _documents_Rev[e.OldTab].DI_SaveLayout();

    }

    /// <summary>
    /// Skipped while _handleTabChange is false. Otherwise it suspends drawing and bar layout, maps
    /// the sidebar, deactivates the old document, loads the new one's layout and actions, activates
    /// it, unpins the toolbar size and resumes redraw.
    /// </summary>
    private void tabDocs_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e) {
      if (__inDesigner) return;
      if (e.NewTab == null) return;
      if (!_handleTabChange) return;
      DrawingSuspend();
      _barUiProvider.SuspendLayout = true;
      var bd = _documents_Rev[e.NewTab];
      SetUpSidebar(bd, true);
      if (e.OldTab != null) _documents_Rev[e.OldTab].Activate(false);
      bd.DI_LoadLayout();
      bd.DI_ShowActions();
      ActivateDoc(bd);
      this.dotNetBarManager1.ToolbarTopDockSite.MinimumSize = new Size();
      this.dotNetBarManager1.ToolbarTopDockSite.MaximumSize = new Size();
      _barUiProvider.SuspendLayout = false;
      dotNetBarManager1.ToolbarTopDockSite.RecalcLayout();
      TabDocs.CloseButtonVisible = bd.CanClose;
      TabDocs.RecalcSize();
      TabDocs.SuspendLayout();
      TabDocs.ResumeLayout();
      _oldGrControls.ForEach(c => c.AllowRedraw = true);
      DrawingResume();
    }

    /// <summary>
    /// Activates the document and refreshes the close actions and tab sizes.
    /// </summary>
    private void ActivateDoc(BaseDoc bd) {
      bd.Activate(true);
      AfterSelectedTabChanged();
      TabDocs.RecalcSize();
      TabDocs.SuspendLayout();
      TabDocs.ResumeLayout();
    }

    protected virtual void AfterSelectedTabChanged() {
      EnableCloseActions();
    }

    /// <summary>
    /// Enables actions from the tab count and the selected document. With 3 tabs and a closable
    /// document all three are on; with 2 tabs and a closable document Close All Other is off; with
    /// 2 tabs and a non-closable document Close is off and Close All Other is on.
    /// </summary>
    private void EnableCloseActions() {
      var ti = SelectedDocument;
      if (ti == null) {
        acCloseAll.Enabled = acCloseAllButMe.Enabled = acClose.Enabled = false;
        return;
      }
      acCloseAll.Enabled = TabDocs.Tabs.Count > 1;
      acCloseAllButMe.Enabled = TabDocs.Tabs.Count > 2 && ti.CanClose || TabDocs.Tabs.Count > 1 && !ti.CanClose;
      acClose.Enabled = ti.CanClose;
    }

    protected virtual void AfterDocClose() {

    }

    /// <summary>
    /// Handles a tab's close button. Focus moves out of a text box first so edits commit, and the
    /// close is cancelled if the document cannot close or its save is cancelled.
    /// </summary>
    private void tabDocs_TabItemClose(object sender, TabStripActionEventArgs e) {
      var d = SelectedDocument;
      if (d == null) return;
      if (Core.Utils.Utils.GetFocusedControl(this) is TextBox) {
        SendKeys.Send("\t");
        Application.DoEvents();
      }

      d.Focus();
      if (!d.CanClose) {
        e.Cancel = true;
        return;
      }

      DialogResult res = CloseDocument(d, true, false, false);

      if (res == DialogResult.Cancel) {
        e.Cancel = true;
      }
      TabDocs.Refresh();
    }

    /// <summary>
    /// Optionally asks to save a modified, writable document, then tears it down. Cancel in the
    /// prompt, a failed access check, or a failed save (unless forceClose) returns Cancel with the
    /// document still open. Otherwise it returns Yes, No, or Cancel for a forced close after a
    /// failed save.
    /// </summary>
    protected virtual DialogResult CloseDocument(BaseDoc documentToSave, bool showSaveDlg, bool skipSave, bool forceClose) {
      DialogResult saveResult = DialogResult.Yes;
      if (documentToSave.Modified && !documentToSave.ReadOnly && !skipSave) {
        if (showSaveDlg) {
          saveResult = FlexMessageBox.Warning(FlexMessageBox.Buttons.YES_NO_CANCEL, "Library", "DocChanged_SAVE", false);
        }

        if (saveResult == DialogResult.Cancel)
          return saveResult;

        if (saveResult == DialogResult.Yes) {
          string errormsg;
          if (!IOUtils.HpdCanReadWrite(out errormsg)) {
            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, errormsg);
            return DialogResult.Cancel;
          }
          if (!documentToSave.SaveDocument(false, new StringBuilder(), new StringBuilder())) {
            saveResult = DialogResult.Cancel;
            if (!forceClose)
              return saveResult;
          }
        }
      }

      // When the selected tab is being closed and is not the first one, the tab to its left is
      // selected first.
      if (_documents[documentToSave] == TabDocs.SelectedTab && TabDocs.SelectedTabIndex > 0 && TabDocs.Tabs.Count > 1) TabDocs.SelectedTabIndex--;
      // Teardown errors are ignored, so the finally block always unhooks events, disposes the
      // document and removes its tab.
      try {
        documentToSave.DI_SaveLayout();
        documentToSave.Activate(false);
        documentToSave.Visible = false;
        documentToSave.BeforeDestroy();
      }
      catch (Exception) { }
      finally {
        documentToSave.ShowSideBar -= ShowSideBarHandler;
        documentToSave.DocumentNameChanged -= DocumentNameChangedHandler;
        try {
          documentToSave.Parent.Controls.Remove(documentToSave);
          documentToSave.Dispose();
        }
        catch (Exception) {
        }
        // The dictionary entries are removed only when the tab is still in the strip; an untabbed
        // document keeps its entries.
        if (TabDocs.Tabs.Contains(_documents[documentToSave])) {
          TabDocs.Tabs.Remove(_documents[documentToSave]);
          TabDocs.Refresh();
          _documents_Rev.Remove(_documents[documentToSave]);
          _documents.Remove(documentToSave);
        }
      }

      // A full collection with finalizers runs after each close, before AfterDocClose and the
      // action refresh.
      GC.Collect();
      GC.WaitForPendingFinalizers();
      AfterDocClose();
      EnableCloseActions();
      return saveResult;
    }

    /// <summary>
    /// Shared by all three tab menu items: moving focus to the menu bar makes the focused editor
    /// give up its pending value before the command runs.
    /// </summary>
    private void tpbiClose_MouseDown(object sender, MouseEventArgs e) {
      barMenu.Focus();
    }

    /// <summary>
    /// Records which tab the menu opened over and enables Close only if its document can close.
    /// </summary>
    private void cmnTab_PopupShowing(object sender, EventArgs e) {
      _RMselected = GetTabItemUnderMouse();
      RefreshCloseButton();
    }

    /// <summary>
    /// A middle click closes the tab under the mouse when its document allows it.
    /// </summary>
    private void ti_MouseUp(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Middle) {
        _RMselected = GetTabItemUnderMouse();
        if (_RMselected == null) return;

        if (_documents_Rev[_RMselected].CanClose)
          acClose_Execute(this, EventArgs.Empty);
      }
    }

    private void ti_MouseDown(object sender, MouseEventArgs e) {
      if (e.Button != MouseButtons.Right) return;
      _RMselected = GetTabItemUnderMouse();
    }




    /// <summary>
    /// Returns the first tab reporting the mouse over it, or null.
    /// </summary>
    private TabItem GetTabItemUnderMouse() {
      foreach (TabItem ti in TabDocs.Tabs) {
        if (ti.IsMouseOver)
          return ti;
      }
      return null;
    }


    /// <summary>
    /// Before a toolbar click acts, it commits the value of a focused property editor, moves focus
    /// off a text box, or ends editing in a grid whose cell editor has focus.
    /// </summary>
    private void dotNetBarManager1_MouseDown(object sender, MouseEventArgs e) {
      Control c = Core.Utils.Utils.GetFocusedControl(this);
      if (c is BasePropEdit baspe) {
        baspe.UpdateValue();
        return;
      }

      if (c is TextBox) {
        barMenu.Focus(); // set focus away to check the validity of a spin control
        return;
      }

      var gr = c?.Parent as C1FlexGrid;
      gr?.FinishEditing();
    }

    #endregion

    #region protected

    public static BaseApp ActiveApplication => _Application;

    /// <summary>
    /// Null before the dictionaries exist or when no tab is selected.
    /// </summary>
    public BaseDoc SelectedDocument {
      get {
        if (_documents_Rev == null) return null;
        if (TabDocs.SelectedTab == null) return null;
        return _documents_Rev[TabDocs.SelectedTab];
      }
    }

    /// <summary>
    /// Includes documents registered without a tab.
    /// </summary>
    public IEnumerable<IDocument> OpenedDocuments => _documents.Keys;

    protected void WaitCrs(bool on) {
      Cursor = on ? Cursors.WaitCursor : Cursors.Default;
    }

    private void RefreshCloseButton() {
      acClose.Enabled = _RMselected != null && _documents_Rev[_RMselected].CanClose;
    }

    private Control[] InitDrawingSuspendableControls() {
      return new Control[] { mainUI_page1, dockSite1, dockSite2, dockSite3, dockSite4, dockSite5, dockSite6, dockSite7, dockSite8 };
    }

    private void DrawingSuspend() {
      _drawingSuspendableControls.ForEach(control => control?.DrawingSuspend());
    }

    private void DrawingResume() {
      _drawingSuspendableControls.ForEach(control => control?.DrawingResume());
    }


    /// <summary>
    /// Messages the space mouse handles are consumed; the rest go to the normal form processing.
    /// </summary>
    protected override void WndProc(ref Message msg) {
      if (_spaceMouse?.ProcessMessage(ref msg) != true)
        base.WndProc(ref msg);
    }

    /// <summary>
    /// Takes the text, tooltip, visibility and button icons from the configured menu item for cmd;
    /// without such an item the action is hidden.
    /// </summary>
    protected void InitPdmAction(Action action, EpisCommandEnum cmd, params ButtonItem[] buttons) {
      var mi = (SimpleIoCContainer.GetInstance<IEPISInfo>()?.Config as HpDConfig)?.GetMenuItem(cmd);
      if (mi != null) {
        action.Text = mi.ActionDescriptionLocalized;
        action.ToolTipText = mi.StatusBarTextLocalized;
        action.Visible = mi.Visible;

        buttons.ForEach(but => but.Icon = GetPdmActionIcon(mi.PictureFile));
      }
      else {
        action.Visible = false;
      }
    }


    /// <summary>
    /// Loads the file as an icon; failing that, it loads it as an image scaled to 16 by 16, and
    /// otherwise returns null.
    /// </summary>
    protected Icon GetPdmActionIcon(string file) {
      try {
        return new Icon(file);
      }
      catch { }

      try {
        return Icon.FromHandle(new Bitmap(Image.FromFile(file), 16, 16).GetHicon());
      }
      catch { }

      return null;
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Creates the designer components: dockSite7 holds the menu bar and four toolbars, alpFront
    /// holds the seven application actions bound to their handlers, and cmnTab carries the three
    /// tab close commands.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseApp));
      this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
      this.dockSite4 = new DevComponents.DotNetBar.DockSite();
      this.imlToolbar16 = new System.Windows.Forms.ImageList(this.components);
      this.dockSite1 = new DevComponents.DotNetBar.DockSite();
      this.dockSite2 = new DevComponents.DotNetBar.DockSite();
      this.dockSite8 = new DevComponents.DotNetBar.DockSite();
      this.dockSite5 = new DevComponents.DotNetBar.DockSite();
      this.dockSite6 = new DevComponents.DotNetBar.DockSite();
      this.dockSite7 = new DevComponents.DotNetBar.DockSite();
      this.barMenu = new DevComponents.DotNetBar.Bar();
      this.ribbDoc = new DevComponents.DotNetBar.Bar();
      this.ribbCTRL = new DevComponents.DotNetBar.Bar();
      this.ribbCmd = new DevComponents.DotNetBar.Bar();
      this.ribbCmdRecorder = new DevComponents.DotNetBar.Bar();
      this.imlCmdRecorder = new System.Windows.Forms.ImageList(this.components);
      this.btnRecord = new DevComponents.DotNetBar.ButtonItem();
      this.btnPlay = new DevComponents.DotNetBar.ButtonItem();
      this.btnPlayOne = new DevComponents.DotNetBar.ButtonItem();
      this.btnStop = new DevComponents.DotNetBar.ButtonItem();
      this.dockSite3 = new DevComponents.DotNetBar.DockSite();
      this.imlSideBar24 = new System.Windows.Forms.ImageList(this.components);
      this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
      this.cmnTCloseAll = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
      this.alpFront = new QUADATO.Harness.Common.Actions.ActionListProvider(this.components);
      this.alpFront.Parent = this;
      this.acSaveAll = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acCloseAll = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acExit = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acHelpArrow = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acHelp = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acClose = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.acCloseAllButMe = new QUADATO.Harness.Common.Actions.Action(this.components);
      this.cmnTab = new DevComponents.DotNetBar.ButtonItem();
      this.tpbiClose = new DevComponents.DotNetBar.ButtonItem();
      this.tpbiCloseAll = new DevComponents.DotNetBar.ButtonItem();
      this.tpbiCloseAllbutme = new DevComponents.DotNetBar.ButtonItem();
      this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
      this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
      this.mainUI_page1 = new QUADATO.Harness.AppCore.Controls.mainUI_page();
      this.dockSite7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbDoc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCTRL)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCmd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCmdRecorder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.alpFront)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.SuspendLayout();
      // 
      // dotNetBarManager1
      // 
      this.dotNetBarManager1.AllowUserBarCustomize = false;
      this.dotNetBarManager1.AlwaysShowFullMenus = true;
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
      this.dotNetBarManager1.BottomDockSite = this.dockSite4;
      this.dotNetBarManager1.EnableFullSizeDock = false;
      this.dotNetBarManager1.Images = this.imlToolbar16;
      this.dotNetBarManager1.LeftDockSite = this.dockSite1;
      this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.langRes1.SetLRSable(this.dotNetBarManager1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dotNetBarManager1.ParentForm = this;
      this.dotNetBarManager1.RightDockSite = this.dockSite2;
      this.dotNetBarManager1.ShowCustomizeContextMenu = false;
      this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
      this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
      this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
      this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
      this.dotNetBarManager1.TopDockSite = this.dockSite3;
      this.dotNetBarManager1.UseGlobalColorScheme = true;
      this.dotNetBarManager1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dotNetBarManager1_MouseDown);
      // 
      // dockSite4
      // 
      this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.dockSite4.Location = new System.Drawing.Point(0, 639);
      this.langRes1.SetLRSable(this.dockSite4, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite4.Name = "dockSite4";
      this.dockSite4.Size = new System.Drawing.Size(796, 0);
      this.dockSite4.TabIndex = 3;
      this.dockSite4.TabStop = false;
      // 
      // imlToolbar16
      // 
      this.imlToolbar16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imlToolbar16.ImageSize = new System.Drawing.Size(16, 16);
      this.langRes1.SetLRSable(this.imlToolbar16, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.imlToolbar16.TransparentColor = System.Drawing.SystemColors.Control;
      // 
      // dockSite1
      // 
      this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
      this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.dockSite1.Location = new System.Drawing.Point(0, 50);
      this.langRes1.SetLRSable(this.dockSite1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite1.Name = "dockSite1";
      this.dockSite1.Size = new System.Drawing.Size(0, 589);
      this.dockSite1.TabIndex = 1;
      this.dockSite1.TabStop = false;
      // 
      // dockSite2
      // 
      this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
      this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.dockSite2.Location = new System.Drawing.Point(796, 50);
      this.langRes1.SetLRSable(this.dockSite2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite2.Name = "dockSite2";
      this.dockSite2.Size = new System.Drawing.Size(0, 589);
      this.dockSite2.TabIndex = 1;
      this.dockSite2.TabStop = false;
      // 
      // dockSite8
      // 
      this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dockSite8.Location = new System.Drawing.Point(0, 639);
      this.langRes1.SetLRSable(this.dockSite8, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite8.Name = "dockSite8";
      this.dockSite8.Size = new System.Drawing.Size(796, 0);
      this.dockSite8.TabIndex = 7;
      this.dockSite8.TabStop = false;
      // 
      // dockSite5
      // 
      this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
      this.dockSite5.Location = new System.Drawing.Point(0, 50);
      this.langRes1.SetLRSable(this.dockSite5, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite5.Name = "dockSite5";
      this.dockSite5.Size = new System.Drawing.Size(0, 589);
      this.dockSite5.TabIndex = 4;
      this.dockSite5.TabStop = false;
      // 
      // dockSite6
      // 
      this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
      this.dockSite6.Location = new System.Drawing.Point(796, 50);
      this.langRes1.SetLRSable(this.dockSite6, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite6.Name = "dockSite6";
      this.dockSite6.Size = new System.Drawing.Size(0, 589);
      this.dockSite6.TabIndex = 5;
      this.dockSite6.TabStop = false;
      // 
      // dockSite7
      // 
      this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite7.BackColorGradientAngle = 0;
      this.dockSite7.Controls.Add(this.barMenu);
      this.dockSite7.Controls.Add(this.ribbDoc);
      this.dockSite7.Controls.Add(this.ribbCTRL);
      this.dockSite7.Controls.Add(this.ribbCmd);
      this.dockSite7.Controls.Add(this.ribbCmdRecorder);
      this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
      this.dockSite7.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.dockSite7, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite7.Name = "dockSite7";
      this.dockSite7.Size = new System.Drawing.Size(796, 50);
      this.dockSite7.TabIndex = 0;
      this.dockSite7.TabStop = false;
      // 
      // barMenu
      // 
      this.barMenu.AccessibleDescription = "DotNetBar Bar (barMenu)";
      this.barMenu.AccessibleName = "DotNetBar Bar";
      this.barMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
      this.barMenu.CanCustomize = false;
      this.barMenu.CanUndock = false;
      this.barMenu.DockSide = DevComponents.DotNetBar.eDockSide.Top;
      this.barMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.barMenu.Location = new System.Drawing.Point(0, 0);
      this.langRes1.SetLRSable(this.barMenu, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.barMenu.MenuBar = true;
      this.barMenu.Name = "barMenu";
      this.barMenu.Size = new System.Drawing.Size(36, 24);
      this.barMenu.Stretch = true;
      this.barMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barMenu.TabIndex = 0;
      this.barMenu.TabStop = false;
      this.barMenu.Text = "bar1";
      // 
      // ribbDoc
      // 
      this.ribbDoc.AccessibleDescription = "DotNetBar Bar (ribbDoc)";
      this.ribbDoc.AccessibleName = "DotNetBar Bar";
      this.ribbDoc.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.ribbDoc.CanCustomize = false;
      this.ribbDoc.DockLine = 1;
      this.ribbDoc.DockOffset = 54;
      this.ribbDoc.DockSide = DevComponents.DotNetBar.eDockSide.Top;
      this.ribbDoc.FadeEffect = true;
      this.ribbDoc.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ribbDoc.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003;
      this.ribbDoc.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
      this.ribbDoc.Location = new System.Drawing.Point(54, 25);
      this.langRes1.SetLRSable(this.ribbDoc, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.ribbDoc.Name = "ribbDoc";
      this.ribbDoc.Size = new System.Drawing.Size(43, 25);
      this.ribbDoc.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbDoc.TabIndex = 5;
      this.ribbDoc.TabStop = false;
      this.ribbDoc.Tag = "$ribbDoc";
      this.ribbDoc.Text = "Doc";
      // 
      // ribbCTRL
      // 
      this.ribbCTRL.AccessibleDescription = "DotNetBar Bar (ribbCTRL)";
      this.ribbCTRL.AccessibleName = "DotNetBar Bar";
      this.ribbCTRL.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.ribbCTRL.CanCustomize = false;
      this.ribbCTRL.DockLine = 1;
      this.ribbCTRL.DockOffset = 105;
      this.ribbCTRL.DockSide = DevComponents.DotNetBar.eDockSide.Top;
      this.ribbCTRL.FadeEffect = true;
      this.ribbCTRL.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ribbCTRL.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003;
      this.ribbCTRL.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
      this.ribbCTRL.Location = new System.Drawing.Point(105, 25);
      this.langRes1.SetLRSable(this.ribbCTRL, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.ribbCTRL.Name = "ribbCTRL";
      this.ribbCTRL.Size = new System.Drawing.Size(43, 25);
      this.ribbCTRL.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbCTRL.TabIndex = 7;
      this.ribbCTRL.TabStop = false;
      this.ribbCTRL.Tag = "$ribbCtrl";
      this.ribbCTRL.Text = "Ctrl";
      // 
      // ribbCmd
      // 
      this.ribbCmd.AccessibleDescription = "DotNetBar Bar (ribbCmd)";
      this.ribbCmd.AccessibleName = "DotNetBar Bar";
      this.ribbCmd.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.ribbCmd.CanCustomize = false;
      this.ribbCmd.DockLine = 1;
      this.ribbCmd.DockOffset = 172;
      this.ribbCmd.DockSide = DevComponents.DotNetBar.eDockSide.Top;
      this.ribbCmd.FadeEffect = true;
      this.ribbCmd.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ribbCmd.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003;
      this.ribbCmd.Location = new System.Drawing.Point(172, 25);
      this.langRes1.SetLRSable(this.ribbCmd, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.ribbCmd.Name = "ribbCmd";
      this.ribbCmd.Size = new System.Drawing.Size(43, 25);
      this.ribbCmd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbCmd.TabIndex = 6;
      this.ribbCmd.TabStop = false;
      this.ribbCmd.Tag = "$ribbcmd";
      this.ribbCmd.Text = "Cmd";
      // 
      // ribbCmdRecorder
      // 
      this.imlCmdRecorder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCmdRecorder.ImageStream")));
      this.langRes1.SetLRSable(this.imlCmdRecorder, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.imlCmdRecorder.TransparentColor = System.Drawing.Color.Transparent;
      this.imlCmdRecorder.Images.SetKeyName(0, "Cmd_Rec.png");
      this.imlCmdRecorder.Images.SetKeyName(1, "Cmd_Play.png");
      this.imlCmdRecorder.Images.SetKeyName(2, "Cmd_Next.png");
      this.imlCmdRecorder.Images.SetKeyName(3, "Cmd_Stop.png");

      this.ribbCmdRecorder.AccessibleDescription = "DotNetBar Bar (ribbCmdRecorder)";
      this.ribbCmdRecorder.AccessibleName = "DotNetBar Bar";
      this.ribbCmdRecorder.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.ribbCmdRecorder.DockLine = 1;
      this.ribbCmdRecorder.DockOffset = 254;
      this.ribbCmdRecorder.DockSide = DevComponents.DotNetBar.eDockSide.Top;
      this.ribbCmdRecorder.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ribbCmdRecorder.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003;
      this.ribbCmdRecorder.Images = this.imlCmdRecorder;
      this.ribbCmdRecorder.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRecord,
            this.btnPlay,
            this.btnPlayOne,
            this.btnStop});
      this.ribbCmdRecorder.Location = new System.Drawing.Point(254, 25);
      this.langRes1.SetLRSable(this.ribbCmdRecorder, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.ribbCmdRecorder.Name = "ribbCmdRecorder";
      this.ribbCmdRecorder.Size = new System.Drawing.Size(105, 25);
      this.ribbCmdRecorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.ribbCmdRecorder.TabIndex = 8;
      this.ribbCmdRecorder.TabStop = false;
      this.ribbCmdRecorder.Tag = "$CmdReplay";

      // 
      // btnRecord

      this.alpFront.SetAction(this.btnRecord, null);
      this.btnRecord.ImageIndex = 0;
      this.langRes1.SetLRSable(this.btnRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.btnRecord.Name = "btnRecord";
      this.btnRecord.Tag = "@CmdRec";
      this.btnRecord.Text = "Rec";

      // 
      // btnPlay
      // 
      this.alpFront.SetAction(this.btnPlay, null);
      this.btnPlay.ImageIndex = 1;
      this.langRes1.SetLRSable(this.btnPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.btnPlay.Name = "btnPlay";
      this.btnPlay.Tag = "@CmdPlay";
      this.btnPlay.Text = "Play";
      // 
      // btnPlayOne
      // 
      this.alpFront.SetAction(this.btnPlayOne, null);
      this.btnPlayOne.ImageIndex = 2;
      this.langRes1.SetLRSable(this.btnPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.btnPlayOne.Name = "btnPlayOne";
      this.btnPlayOne.Tag = "@CmdPlayOne";
      this.btnPlayOne.Text = "PlayOne";
      // 
      // btnStop
      // 
      this.alpFront.SetAction(this.btnStop, null);
      this.btnStop.ImageIndex = 3;
      this.langRes1.SetLRSable(this.btnStop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.btnStop.Name = "btnStop";
      this.btnStop.Tag = "@CmdStop";
      this.btnStop.Text = "Stop";
      // 
      // dockSite3
      // 
      this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
      this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.dockSite3.Location = new System.Drawing.Point(0, 50);
      this.langRes1.SetLRSable(this.dockSite3, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.dockSite3.Name = "dockSite3";
      this.dockSite3.Size = new System.Drawing.Size(796, 0);
      this.dockSite3.TabIndex = 2;
      this.dockSite3.TabStop = false;
      // 
      // imlSideBar24
      // 
      this.imlSideBar24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imlSideBar24.ImageSize = new System.Drawing.Size(24, 24);
      this.langRes1.SetLRSable(this.imlSideBar24, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.imlSideBar24.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // buttonItem1
      // 
      this.alpFront.SetAction(this.buttonItem1, null);
      this.langRes1.SetLRSable(this.buttonItem1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.buttonItem1.Name = "buttonItem1";
      // 
      // cmnTCloseAll
      // 
      this.alpFront.SetAction(this.cmnTCloseAll, null);
      this.langRes1.SetLRSable(this.cmnTCloseAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.cmnTCloseAll.Name = "cmnTCloseAll";
      // 
      // buttonItem2
      // 
      this.alpFront.SetAction(this.buttonItem2, null);
      this.langRes1.SetLRSable(this.buttonItem2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.buttonItem2.Name = "buttonItem2";
      // 
      // alpFront
      // 
      this.alpFront.Actions.Add(this.acSaveAll);
      this.alpFront.Actions.Add(this.acCloseAll);
      this.alpFront.Actions.Add(this.acExit);
      this.alpFront.Actions.Add(this.acHelpArrow);
      this.alpFront.Actions.Add(this.acHelp);
      this.alpFront.Actions.Add(this.acClose);
      this.alpFront.Actions.Add(this.acCloseAllButMe);
      this.alpFront.Enabled = true;
      this.alpFront.InstanceName = "BaseApp";
      // 
      // acSaveAll
      // 
      this.acSaveAll.CParent = this.components;
      this.acSaveAll.Enabled = false;
      this.acSaveAll.GlobalShortCut = true;
      this.acSaveAll.HelpTopic = null;
      this.langRes1.SetLRSable(this.acSaveAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acSaveAll.MappedAction = "SaveAll_Glob";
      this.acSaveAll.Name = "acSaveAll";
      this.acSaveAll.Text = "Save all";
      this.acSaveAll.Execute += new System.EventHandler(this.acSaveAll_Execute);
      // 
      // acCloseAll
      // 
      this.acCloseAll.CParent = this.components;
      this.acCloseAll.GlobalShortCut = true;
      this.acCloseAll.HelpTopic = null;
      this.langRes1.SetLRSable(this.acCloseAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acCloseAll.Name = "acCloseAll";
      this.acCloseAll.Text = "Close All";
      this.acCloseAll.Execute += new System.EventHandler(this.acCloseAll_Execute);
      // 
      // acExit
      // 
      this.acExit.CParent = this.components;
      this.acExit.GlobalShortCut = true;
      this.langRes1.SetLRSable(this.acExit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acExit.MappedAction = "Exit_Glob";
      this.acExit.Name = "acExit";
      this.acExit.Text = "Exit";
      this.acExit.ToolTipText = "Exit the application";
      this.acExit.Execute += new System.EventHandler(this.acExit_Execute);
      // 
      // acHelpArrow
      // 
      this.acHelpArrow.CParent = this.components;
      this.acHelpArrow.GlobalShortCut = true;
      this.acHelpArrow.HelpTopic = null;
      this.langRes1.SetLRSable(this.acHelpArrow, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acHelpArrow.Name = "acHelpArrow";
      this.acHelpArrow.ShortCut = System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control;
      this.acHelpArrow.Text = "Help";
      this.acHelpArrow.ToolTipText = "Show help arrow";
      this.acHelpArrow.Execute += new System.EventHandler(this.acHelpArrow_Execute);
      // 
      // acHelp
      // 
      this.acHelp.CParent = this.components;
      this.acHelp.GlobalShortCut = true;
      this.langRes1.SetLRSable(this.acHelp, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acHelp.Name = "acHelp";
      this.acHelp.ShortCut = System.Windows.Forms.Keys.F1;
      this.acHelp.Text = "Help";
      this.acHelp.ToolTipText = "Help";
      this.acHelp.Execute += new System.EventHandler(this.acHelp_Execute);
      // 
      // acClose
      // 
      this.acClose.CParent = this.components;
      this.langRes1.SetLRSable(this.acClose, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acClose.Name = "acClose";
      this.acClose.Text = "Close";
      this.acClose.ToolTipText = "Close current document";
      this.acClose.Execute += new System.EventHandler(this.acClose_Execute);
      // 
      // acCloseAllButMe
      // 
      this.acCloseAllButMe.CParent = this.components;
      this.langRes1.SetLRSable(this.acCloseAllButMe, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.acCloseAllButMe.Name = "acCloseAllButMe";
      this.acCloseAllButMe.Text = "Close other documents";
      this.acCloseAllButMe.ToolTipText = "Close all documents but this";
      this.acCloseAllButMe.Execute += new System.EventHandler(this.acCloseAllButMe_Execute);
      // 
      // cmnTab
      // 
      this.alpFront.SetAction(this.cmnTab, null);
      this.cmnTab.AutoExpandOnClick = true;
      this.langRes1.SetLRSable(this.cmnTab, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.cmnTab.Name = "cmnTab";
      this.cmnTab.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tpbiClose,
            this.tpbiCloseAll,
            this.tpbiCloseAllbutme});
      this.cmnTab.Tag = "!!!nolrs";
      this.cmnTab.Text = "Tabpages";
      this.cmnTab.PopupShowing += new System.EventHandler(this.cmnTab_PopupShowing);
      // 
      // tpbiClose
      // 
      this.alpFront.SetAction(this.tpbiClose, this.acClose);
      this.tpbiClose.Name = "tpbiClose";
      this.tpbiClose.Text = "Close";
      this.tpbiClose.Tooltip = "Close current document";
      this.tpbiClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tpbiClose_MouseDown);
      // 
      // tpbiCloseAll
      // 
      this.alpFront.SetAction(this.tpbiCloseAll, this.acCloseAll);
      this.tpbiCloseAll.BeginGroup = true;
      this.tpbiCloseAll.Name = "tpbiCloseAll";
      this.tpbiCloseAll.Text = "Close All";
      this.tpbiCloseAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tpbiClose_MouseDown);
      // 
      // tpbiCloseAllbutme
      // 
      this.alpFront.SetAction(this.tpbiCloseAllbutme, this.acCloseAllButMe);
      this.tpbiCloseAllbutme.Name = "tpbiCloseAllbutme";
      this.tpbiCloseAllbutme.Text = "Close other documents";
      this.tpbiCloseAllbutme.Tooltip = "Close all documents but this";
      this.tpbiCloseAllbutme.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tpbiClose_MouseDown);
      // 
      // contextMenuBar1
      // 
      this.contextMenuBar1.AntiAlias = true;
      this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnTab});
      this.contextMenuBar1.Location = new System.Drawing.Point(273, 146);
      this.langRes1.SetLRSable(this.contextMenuBar1, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.contextMenuBar1.Name = "contextMenuBar1";
      this.contextMenuBar1.Size = new System.Drawing.Size(235, 25);
      this.contextMenuBar1.Stretch = true;
      this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.contextMenuBar1.TabIndex = 10;
      this.contextMenuBar1.TabStop = false;
      this.contextMenuBar1.Text = "contextMenuBar2";
      // 
      // langRes1
      // 
      this.langRes1.CallInEndInit = false;
      this.langRes1.ControlClass = "BaseApp";
      this.langRes1.Namespace = "";
      this.langRes1.Parent = this;
      // 
      // mainUI_page1
      // 
      this.mainUI_page1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainUI_page1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.mainUI_page1.Location = new System.Drawing.Point(0, 50);
      this.langRes1.SetLRSable(this.mainUI_page1, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
      this.mainUI_page1.Name = "mainUI_page1";
      this.mainUI_page1.Size = new System.Drawing.Size(796, 589);
      this.mainUI_page1.TabIndex = 8;
      // 
      // BaseApp
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(796, 639);
      this.Controls.Add(this.contextMenuBar1);
      this.Controls.Add(this.mainUI_page1);
      this.Controls.Add(this.dockSite1);
      this.Controls.Add(this.dockSite2);
      this.Controls.Add(this.dockSite3);
      this.Controls.Add(this.dockSite4);
      this.Controls.Add(this.dockSite5);
      this.Controls.Add(this.dockSite6);
      this.Controls.Add(this.dockSite7);
      this.Controls.Add(this.dockSite8);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.Name = "BaseApp";
      this.Text = "";
      this.dockSite7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbDoc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCTRL)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCmd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ribbCmdRecorder)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.alpFront)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
