/*
 * Edits the list of plugin files as a property-bar control. The constructor builds the grid binder
 * over a PluginsDataModel, resolves an IPluginLoader, and routes the binder's value updates to
 * RestartRequired. SetValue replaces the model, and PrepareValueForSetToObj returns it. The add
 * and remove buttons change that same model, then set the restart notice in lblRestart.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Controls.Plugins
{
    public partial class PluginsControl : UserControl, IPropertyBarControl, IPropertyBarControlBase
    {
        /// <summary>
        /// Both accessors are empty, so handlers attached to ValueChanged are dropped and never
        /// invoked.
        /// </summary>
        public event EventHandler ValueChanged { add { } remove { } }

        FlexGridBinderPluginSettings _binder;
        /// <summary>
        /// Starts as an empty model, so the grid has a data source before any SetValue call.
        /// </summary>
        PluginsDataModel _data = new PluginsDataModel();
        IPluginLoader _loader;

        //----------------------------------------------------
        #region Constructor
        //
        /// <summary>
        /// Initializes a new instance of the PluginsControl class.
        /// </summary>
        public PluginsControl()
        {
            InitializeComponent();

            InitializeFlexGrid();

            InitializePluginLoader();

            // Must follow InitializeFlexGrid, which creates _binder. Subscribing earlier would hit
            // a null binder.
            _binder.OnValueUpdate += RestartRequired;
        }

        //
        #endregion

        public void SetValue(object[] vals, object[] senders)
        {
            // Only vals[0] is used, and it must be a PluginsDataModel, or the cast throws. Each
            // item's image is brought to 16x16 before the binder sees the data.
            if (vals == null || vals.Length == 0) return;
            _data = (PluginsDataModel)vals[0];
            if (_data == null) return;
            foreach (var item in _data)
            {
                item.Image = ResizeImage(item.Image);
            }
            _binder.DataSource = _data;
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Ignores its argument and returns the model as currently edited.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return _data;
        }

        /// <summary>
        /// Returns null for a row index outside the grid. A row without UserData yields the text in
        /// column 1. A bound row yields its view model's Path.
        /// </summary>
        public string GetRowPath(int row)
        {
            if (_binder.Grid != null && row >= 0 && _binder.Grid.Rows.Count > row)
            {
                if (_binder.Grid.Rows[row].UserData == null)
                {
                    return _binder.Grid.Rows[row][1].ToString();
                }
                return ((RowData<PluginsViewModel>)_binder.Grid.Rows[row].UserData).Data.Path;
            }

            return null;
        }

        #region FlexGrid.
        #region ToolBar events.

        private void btnAddPlugins_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = Singleton<LRS>.Instance["Translator", "plugin_add", "Add plugin file"];
            dialog.Filter = Singleton<LRS>.Instance["Translator", "file_dll_filter", "Harness plugin file|*.dll"];
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadPlugin(dialog.FileName);
            }
        }

        /// <summary>
        /// A path that no longer exists returns silently. A path already in the model produces a
        /// warning and is not loaded again. Loader exceptions show a message and leave the model
        /// unchanged. Only a successful load sets the restart notice.
        /// </summary>
        private void LoadPlugin(string path)
        {
            if (!File.Exists(path)) return;
            var existing = _data.FirstOrDefault(p => p.Path == path);
            if (existing != null)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance["Core", "DllAlreadyLoaded", "Plugin file has been already loaded. It needs to be removed first, before it's loaded again"]);
                return;
            }

            try
            {
                _data.AddRange(PluginUtils.LoadPlugin(path));
            }
            catch (PluginLoaderBaseException pe)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, pe.Message);
                return;
            }
            catch (InvalidPluginFileException)
            {
                FlexMessageBox.Error("InvalidPluginFile");
                return;
            }
            RestartRequired(this, EventArgs.Empty);
        }

        /// <summary>
        /// For each selected row, removes every model entry sharing that row's path, then sets the
        /// restart notice. Rows with no path are skipped.
        /// </summary>
        private void btnRemovePlugin_Click(object sender, EventArgs e)
        {
            _binder.Grid.ForAllSelected(r =>
            {
                var path = GetRowPath(r.Index);
                if (path != null)
                {
                    _data.RemoveAll(data => data.Path == path);
                    RestartRequired(this, EventArgs.Empty);
                }
            });
        }
        #endregion

        #region Initialize FlexGrid

        /// <summary>
        /// If no IPluginLoader is registered in the container, both buttons are disabled, so the
        /// list can't be changed from this control.
        /// </summary>
        void InitializePluginLoader()
        {
            _loader = SimpleIoCContainer.GetInstance<IPluginLoader>();
            if (_loader == null)
            {
                RedPillMod.Fail(
                    "jane.doe",
                    "InitializePluginLoader: Unable to get plugin loader. DEV should look at it.",
                    false);
                btnRemovePlugin.Enabled = false;
                btnAddPlugin.Enabled = false;
            }
        }

        void InitializeFlexGrid()
        {
            _binder = new FlexGridBinderPluginSettings();
            _binder.Grid = gridPlugins;
            _binder.DataSource = _data;
            //----------------------------------------------     
            gridPlugins.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
            // Merging and the plain row look are set after the binder is attached to gridPlugins.
            _binder.Grid.DoNotUseAlternate = true;
        }

        #endregion
        #endregion

        //----------------------------------------------------
        #region Utils

        private static Image ResizeImage(Image image)
        {
            // Any image not exactly 16x16 is resampled to 16x16; for example, 32x32 becomes 16x16.
            // Any failure, including a non-Bitmap image that makes the cast throw, returns the
            // original image unchanged.
            try
            {
                if (image != null)
                {
                    if (image.Size.Width != 16 || image.Size.Height != 16)
                    {
                        return GraphUtil.ResampleBitmap((Bitmap)image, 16, 16, InterpolationMode.HighQualityBicubic);
                    }
                }
            }
            catch
            {
                // silent
            }
            return image;
        }
        #endregion

        /// <summary>
        /// Matches the EventHandler shape, so it serves both as the binder's OnValueUpdate handler
        /// and as a direct call after adding or removing plugins.
        /// </summary>
        void RestartRequired(object o, EventArgs e)
        {
            lblRestart.Text = Singleton<LRS>.Instance["PropGrid", "pgnSettingsAfterReset", "pgnSettingsAfterReset"];
        }
    }
}
