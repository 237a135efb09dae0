/*
 * A modal dialog that lets the user pick a library connection profile from a list of profile
 * files. The user can also add an existing profile file, create a new one through a wizard, or
 * drop one from the list. LoadData must run before the dialog is shown, because the toolbar
 * handlers work on the path list it stores. That list is the caller's own object, edited in place.
 * Selecting an item loads the provider plugin named in the profile and shows its settings control,
 * read-only, under the list. OK stores the selection in Connection; Cancel puts back the common
 * library settings cloned in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.LibraryCommon
{
    /// <summary>
    /// Просмотр и смена профиля библиотеки.
    /// Просмотр и создание файлов профилей библиотек.
    /// </summary>
    public class OpenLibrary : Form
    {
        /// <summary>
        /// The caller's list, held by reference, so every Add and Remove below also changes the
        /// list the caller passed to LoadData. It is null until LoadData runs.
        /// </summary>
        private System.Collections.Generic.List<String> _paths;
        /// <summary>
        /// Выбранный профиль.
        /// </summary>
        public Connection Connection => _cnn;
        /// <summary>
        /// Set only by btnOk_Click, which double-click also calls, so it stays null unless the user
        /// confirmed a selection.
        /// </summary>
        private Connection _cnn;
        #region Конструктор/деструктор
        /// <summary>
        /// Конструктор.
        /// </summary>
        public OpenLibrary()
        {
            InitializeComponent();
            // Snapshot taken before any edits, so that Cancel can restore the library settings
            // exactly as they were when the dialog opened.
            _cacheConnectionPaths = Core.Settings.Settings.Common.Libraries.Clone();
            // The cast requires the global renderer to be an Office2007Renderer; any other
            // renderer type makes the constructor throw.
            BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.RibbonBar.Default.TopBackground.Start;
        }
        #endregion

        #region Загрузка списка библиотек

        /// <summary>
        /// Загрузка списка профилей из списка файлов.
        /// </summary>
        /// <param name="paths"></param>
        public void LoadData(System.Collections.Generic.List<string> paths)
        {
            _paths = paths;

            // Both buttons stay disabled until lbConns_SelectedIndexChanged sees a selected item
            // and enables them.
            btnOk.Enabled = btntlbRemove.Enabled = false;
            lbConns.Items.Clear();
            // Iterates over a copy because the loop removes unreadable paths from the list itself.
            // Example: paths [a, b, c] where b fails to load leaves the list as [a, c] with two
            // items shown.
            foreach (string path in paths.ToArray())
            {
                Connection cn = Connection.LoadFromFile(path);
                if (cn != null)
                    lbConns.Items.Add(cn);
                else paths.Remove(path);
            }
            // With a library provider present, the selection follows its active connection and
            // there is no fallback to the first item. Without one, the first loaded profile is
            // selected when any exist.
            if (LibrarySystem.LibraryProviderExists)
            {
                lbConns.SelectedItem = LibrarySystem.Provider.ActiveConnection;
            }
            else
            {
                if (lbConns.Items.Count > 0)
                {
                    lbConns.SelectedItem = lbConns.Items[0];
                }
            }
        }

        /// <summary>Загрузка иконки.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Utils.ObjectIs<IFormIconProvider>(BaseApp.ActiveApplication))
            {
                Icon = ((IFormIconProvider)BaseApp.ActiveApplication).FormIcon;
            }
            // загрузка позиции формы из реестра
            // для дизайнера вешняет все размеры в 0, форма вылазит за пределы экрана-пытаемся ее оттуда вернуть.
            if (!DesignMode)
            {
                UIFormSet.LoadForm(GetType().Name.ToString(), this);
            }
        }

        #endregion

        #region Обработчики событий
        /// <summary>Закрытие окна.</summary>
        /// <param name="e">e.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // запись позиции формы в реестр
            UIFormSet.SaveForm(GetType().Name.ToString(), this);
            base.OnClosing(e);
        }
        /// <summary>Добавить файл профиля.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void btntlbAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            string strDir = FlexIO.GetConnectionDir();
            // Creates the profile directory if it is missing, so the file dialog can start there.
            if (!FlexIOBase.DirExists(strDir)) FlexIOBase.CreateDir(strDir);
            ofd.InitialDirectory = strDir;
            ofd.Filter = Singleton<LRS>.Instance["ConnectionFile_Filter", "ConnectionFile_Filter"];
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // An exact string match on the chosen path skips files that are already listed.
            if (_paths.Contains(ofd.FileName)) return;
            // The path is added before loading. If loading fails, the path stays in _paths without
            // a list item until the next LoadData drops it.
            _paths.Add(ofd.FileName);

            Connection cn = Connection.LoadFromFile(ofd.FileName);
            if (cn != null)
            {
                lbConns.Items.Add(cn);
                lbConns.SelectedItem = cn;
            }
            else
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, FlexMessageBox.Buttons.OK, Singleton<LRS>.Instance["Core", "wrong_db_version", "wrong_db_version"], false);
            }
        }
        /// <summary>Создать новый профиль.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void btntlbCreate_Click(object sender, EventArgs e)
        {
            NewOpenLibWZDR dialog = new NewOpenLibWZDR(false);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Saving may throw. In that case a message is shown and neither the path list
                    // nor the list box changes.
                    dialog.Connection.Save();
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Singleton<LRS>.Instance["CantCreateConnection", "CantCreateConnection"]));
                    return;
                }
                if (!_paths.Contains(dialog.Connection.Path))
                {
                    _paths.Add(dialog.Connection.Path);
                }
                // Rebuilds the whole list from the files, so the new profile appears as a freshly
                // loaded object. The loop then looks for the item matching the wizard's connection
                // and selects it.
                LoadData(_paths);
                foreach (object obj in lbConns.Items)
                {
                    if ((obj as Connection) == dialog.Connection)
                    {
                        lbConns.SelectedItem = obj;
                        break;
                    }
                }
            }
            dialog.Dispose();
        }
        /// <summary>Удалить профиль из списка.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void btntlbRemove_Click(object sender, EventArgs e)
        {
            Connection cn = lbConns.SelectedItem as Connection;
            if (cn == null)
            {
                return;
            }
            // Removes the profile only from the path list and the list box; the profile file
            // itself is left in place.
            _paths.Remove(cn.Path);
            int ix = lbConns.SelectedIndex;
            lbConns.Items.Remove(lbConns.SelectedItem);
            if (lbConns.Items.Count > 0)
            {
                // Keeps the selection at the same position, stepping back one when the last item
                // was removed. Example: with three items, removing index 2 leaves a count of 2,
                // which equals ix, so index 1 is selected.
                if (lbConns.Items.Count == ix)
                {
                    ix--;
                }
                lbConns.SelectedIndex = ix;
            }
            else
            {
                // Nothing is left to select, so OK and Remove are disabled again.
                btnOk.Enabled = btntlbRemove.Enabled = false;
            }
        }
        /// <summary>ОК.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only records the choice. The form closes because the designer gives btnOk
            // DialogResult.OK.
            _cnn = lbConns.SelectedItem as Connection;
        }
        /// <summary>Отмена.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Restores the library settings from the constructor's clone; btnCancel's
            // DialogResult.Cancel then closes the form.
            Core.Settings.Settings.Common.Libraries = _cacheConnectionPaths;
        }
        /// <summary>Выбор профиля двойным щелчком.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void lbConns_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbConns.SelectedItem == null)
            {
                return;
            }
            // Reuses the OK handler to record the selection, then sets DialogResult to close the
            // modal dialog as OK would.
            btnOk_Click(null, null);
            DialogResult = DialogResult.OK;
        }
        /// <summary>Выбор профиля из списка.</summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void lbConns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbConns.SelectedItem != null)
            {
                btnOk.Enabled = btntlbRemove.Enabled = true;
            }
            Connection cn = lbConns.SelectedItem as Connection;
            if (cn == null)
            {
                Controls.Remove(_ctrlInfo);
                if (_ctrlInfo != null)
                    _ctrlInfo.Dispose();
                return;
            }
            // Loads the provider plugin by the assembly and type names stored in the profile,
            // searching the directory of the executing assembly.
            ILibraryProviderRead provider =
                DynamicLoader.GetPlugin<ILibraryProviderRead>(
                    new PluginInfo(cn.ProviderName.Assembly, cn.ProviderName.Name),
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // The previous info control is disposed before the new one is created, so only one
            // provider control exists at a time.
            if (_ctrlInfo != null)
            {
                Controls.Remove(_ctrlInfo);
                _ctrlInfo.Dispose();
            }
            if (provider == null)
            {
                return;
            }
            // getCtrl returns null when the provider has no settings control; no info panel is
            // shown then.
            _ctrlInfo = getCtrl(provider, cn) as Control;
            if (_ctrlInfo == null)
            {
                return;
            }
            _ctrlInfo.Dock = DockStyle.Fill;
            grbInfo.Controls.Add(_ctrlInfo);
            _ctrlInfo.BackColor = grbInfo.BackColor;
            _ctrlInfo.Visible = true;
            // Sets the width from the form's width.
            _ctrlInfo.Width = Width - 10;
        }

        /// <summary>
        /// Контрол информации о библиотеке.
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="cn"></param>
        /// <returns></returns>
        ILibrarySystemSettings getCtrl(ILibraryProviderRead provider, Connection cn)
        {
            // The provider's settings object must be a Control that also implements
            // ILibrarySystemSettings. It is filled from the profile and locked to read-only, with
            // creation of new profiles turned off.
            Control ctrlInfo = (Control)provider.GetSystemSettings();
            if (ctrlInfo == null) return null;
            (ctrlInfo as ILibrarySystemSettings).LoadFromConnection(cn);
            (ctrlInfo as ILibrarySystemSettings).AllowCreateNew = false;
            (ctrlInfo as ILibrarySystemSettings).ReadOnly = true;
            return (ILibrarySystemSettings)ctrlInfo;
        }
        #endregion

        /// <summary>
        /// Очистка ресурсов.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer-created components. The info control goes with the form's
            // control tree once it has been added to grbInfo.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Конструктор формы
        /// <summary>
        /// Необходим для конструктора.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Список профилей
        /// </summary>
        protected System.Windows.Forms.ListBox lbConns;
       
        /// <summary>
        /// ОК Кнопка
        /// </summary>
        protected DevComponents.DotNetBar.ButtonX btnOk;

        /// <summary>
        /// Отмена Кнопка
        /// </summary>
        protected DevComponents.DotNetBar.ButtonX btnCancel;

        /// <summary>
        /// РАМКА ДЛЯ УПРАВЛЕНИЯ ПРОФИЛЯМИ библиотек
        /// </summary>
        protected QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbConnections;

        protected FlexHelpProvider helpProvider1;
        /// <summary>
        /// Translates every control marked with SetLRSable, looking up strings under the class and
        /// namespace set in InitializeComponent.
        /// </summary>
        protected LangRes langRes1;
        /// <summary>
        /// Информация о библиотеке
        /// </summary>
        protected QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbInfo;

        /// <summary>
        /// Панель управления списком профилей библиотек
        /// </summary>
        protected DevComponents.DotNetBar.Bar tlbConnections;
        /// <summary>
        /// ImageList
        /// </summary>
        protected System.Windows.Forms.ImageList imgTlb;
        /// <summary>
        /// Добавление профиля библиотеки
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btntlbAdd;

        /// <summary>
        /// Создание профиля библиотеки
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btntlbCreate;

        /// <summary>
        /// Удаление профиля библиотеки
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btntlbRemove;

        /// <summary>
        /// The provider control currently shown in grbInfo, or null; each selection change replaces
        /// it.
        /// </summary>
        private System.Windows.Forms.Control _ctrlInfo;
        /// <summary>
        /// Clone of the common library settings, written back only by Cancel.
        /// </summary>
        private StringList _cacheConnectionPaths;

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenLibrary));
            this.lbConns = new System.Windows.Forms.ListBox();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.grbConnections = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.tlbConnections = new DevComponents.DotNetBar.Bar();
            this.imgTlb = new System.Windows.Forms.ImageList(this.components);
            this.btntlbAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btntlbCreate = new DevComponents.DotNetBar.ButtonItem();
            this.btntlbRemove = new DevComponents.DotNetBar.ButtonItem();
            this.helpProvider1 = new Core.FlexHelpProvider();
            this.langRes1 = new Common.LrsSystem.LangRes(this.components);
            this.grbInfo = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.grbConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlbConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbConns
            // 
            this.lbConns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbConns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbConns.FormattingEnabled = true;
            this.lbConns.IntegralHeight = false;
            this.lbConns.Location = new System.Drawing.Point(6, 29);
            this.langRes1.SetLRSable(this.lbConns, Common.LrsSystem.LRSOption.Translate);
            this.lbConns.Name = "lbConns";
            this.lbConns.Size = new System.Drawing.Size(387, 161);
            this.lbConns.TabIndex = 0;
            this.lbConns.SelectedIndexChanged += new System.EventHandler(this.lbConns_SelectedIndexChanged);
            this.lbConns.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbConns_MouseDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(200, 408);
            this.langRes1.SetLRSable(this.btnOk, Common.LrsSystem.LRSOption.Translate);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(96, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 408);
            this.langRes1.SetLRSable(this.btnCancel, Common.LrsSystem.LRSOption.Translate);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grbConnections
            // 
            this.grbConnections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbConnections.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbConnections.Controls.Add(this.lbConns);
            this.grbConnections.Controls.Add(this.tlbConnections);
            // 
            // 
            // 
            this.grbConnections.DisabledBackColor = System.Drawing.Color.Empty;
            this.grbConnections.DrawTitleBox = false;
            this.grbConnections.IsControlInvalid = false;
            this.grbConnections.Location = new System.Drawing.Point(8, 8);
            this.langRes1.SetLRSable(this.grbConnections, Common.LrsSystem.LRSOption.Translate);
            this.grbConnections.Name = "grbConnections";
            this.grbConnections.Padding = new System.Windows.Forms.Padding(6, 4, 6, 6);
            this.grbConnections.Size = new System.Drawing.Size(401, 214);
            // 
            // 
            // 
            this.grbConnections.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbConnections.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbConnections.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbConnections.Style.BorderBottomWidth = 1;
            this.grbConnections.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbConnections.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbConnections.Style.BorderLeftWidth = 1;
            this.grbConnections.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbConnections.Style.BorderRightWidth = 1;
            this.grbConnections.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbConnections.Style.BorderTopWidth = 1;
            this.grbConnections.Style.CornerDiameter = 4;
            this.grbConnections.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbConnections.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbConnections.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbConnections.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grbConnections.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbConnections.TabIndex = 0;
            this.grbConnections.Text = "Connections";
            // 
            // tlbConnections
            // 
            this.tlbConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlbConnections.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tlbConnections.Images = this.imgTlb;
            this.tlbConnections.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btntlbAdd,
            this.btntlbCreate,
            this.btntlbRemove});
            this.tlbConnections.Location = new System.Drawing.Point(6, 4);
            this.langRes1.SetLRSable(this.tlbConnections, Common.LrsSystem.LRSOption.Translate);
            this.tlbConnections.Name = "tlbConnections";
            this.tlbConnections.RoundCorners = false;
            this.tlbConnections.Size = new System.Drawing.Size(387, 25);
            this.tlbConnections.Stretch = true;
            this.tlbConnections.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlbConnections.TabIndex = 4;
            this.tlbConnections.TabStop = false;
            this.tlbConnections.Text = "bar1";
            // 
            // imgTlb
            // 
            this.imgTlb.ImageStream = ((System.Windows.Forms.ImageListStreamer )(resources.GetObject("imgTlb.ImageStream")));
            this.langRes1.SetLRSable(this.imgTlb, Common.LrsSystem.LRSOption.Translate);
            this.imgTlb.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTlb.Images.SetKeyName(0, "16_Add.ico");
            this.imgTlb.Images.SetKeyName(1, "16_New.ico");
            this.imgTlb.Images.SetKeyName(2, "16_Delete.ico");
            // 
            // btntlbAdd
            // 
            this.btntlbAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btntlbAdd.ImageIndex = 0;
            this.langRes1.SetLRSable(this.btntlbAdd, Common.LrsSystem.LRSOption.Translate);
            this.btntlbAdd.Name = "btntlbAdd";
            this.btntlbAdd.Text = "xAdd";
            this.btntlbAdd.Click += new System.EventHandler(this.btntlbAdd_Click);
            // 
            // btntlbCreate
            // 
            this.btntlbCreate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btntlbCreate.ImageIndex = 1;
            this.langRes1.SetLRSable(this.btntlbCreate, Common.LrsSystem.LRSOption.Translate);
            this.btntlbCreate.Name = "btntlbCreate";
            this.btntlbCreate.Text = "xCreate";
            this.btntlbCreate.Click += new System.EventHandler(this.btntlbCreate_Click);
            // 
            // btntlbRemove
            // 
            this.btntlbRemove.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btntlbRemove.ImageIndex = 2;
            this.langRes1.SetLRSable(this.btntlbRemove, Common.LrsSystem.LRSOption.Translate);
            this.btntlbRemove.Name = "btntlbRemove";
            this.btntlbRemove.Text = "xRemove";
            this.btntlbRemove.Click += new System.EventHandler(this.btntlbRemove_Click);
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, Common.LrsSystem.LRSOption.Translate);
            this.langRes1.ControlClass = "OpenLibrary";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // grbInfo
            // 
            this.grbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // 
            // 
            this.grbInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.grbInfo.DrawTitleBox = false;
            this.grbInfo.IsControlInvalid = false;
            this.grbInfo.Location = new System.Drawing.Point(8, 228);
            this.langRes1.SetLRSable(this.grbInfo, Common.LrsSystem.LRSOption.Translate);
            this.grbInfo.Name = "grbInfo";
            this.grbInfo.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grbInfo.Size = new System.Drawing.Size(401, 168);
            // 
            // 
            // 
            this.grbInfo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbInfo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbInfo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbInfo.Style.BorderBottomWidth = 1;
            this.grbInfo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbInfo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbInfo.Style.BorderLeftWidth = 1;
            this.grbInfo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbInfo.Style.BorderRightWidth = 1;
            this.grbInfo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbInfo.Style.BorderTopWidth = 1;
            this.grbInfo.Style.CornerDiameter = 4;
            this.grbInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbInfo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbInfo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbInfo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grbInfo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbInfo.TabIndex = 3;
            this.grbInfo.Text = "Connection info";
            // 
            // OpenLibrary
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(418, 444);
            this.Controls.Add(this.grbInfo);
            this.Controls.Add(this.grbConnections);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.helpProvider1.SetHelpKeyword(this, "Using_Existing_Libraries.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "Using_Existing_Libraries.htm");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.Translate);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenLibrary";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Library";
            this.grbConnections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlbConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
