using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.AppCore.LibraryCommon
{
    /// <summary>
    /// The dialog that makes a new library profile (OpenLibrary's "create").
    /// The user picks a library provider, fills in the provider's own settings
    /// panel (ILibraryProviderRead.GetSystemSettings, as OpenLibrary shows it read-only), and on OK
    /// the panel's checked data becomes <see cref="Connection"/>, which the caller saves.
    /// The providers offered are the plug-in classes of the standard providers' assembly next to
    /// the program that have a settings panel. With openExisting only an existing library may be
    /// chosen; otherwise the panel may also name a new one.
    /// </summary>
    public class NewOpenLibWZDR : Form
    {
        /// <summary>The assembly (next to the program) that holds the library providers.</summary>
        private const string ProvidersAssembly = "QUADATO.Harness.StdProviders.dll";

        private readonly bool _openExisting;
        private readonly ComboBox _cbProviders;
        private readonly Panel _pnlSettings;
        private readonly Button _btnOk;
        private readonly Button _btnCancel;
        private Control _settings;

        public NewOpenLibWZDR(bool openExisting)
        {
            _openExisting = openExisting;
            Text = Singleton<LRS>.Instance["Controls", "newLibraryProfile", "New library profile"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(420, 260);

            _cbProviders = new ComboBox { Left = 10, Top = 10, Width = 400, DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            _pnlSettings = new Panel { Left = 10, Top = 40, Width = 400, Height = 180, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom };
            _btnOk = new Button { Text = Singleton<LRS>.Instance["Controls", "ok", "OK"], Left = 254, Top = 228, Width = 75 };
            _btnCancel = new Button { Text = Singleton<LRS>.Instance["Controls", "cancel", "Cancel"], DialogResult = DialogResult.Cancel, Left = 335, Top = 228, Width = 75 };
            _cbProviders.SelectedIndexChanged += (s, e) => ShowSettings();
            _btnOk.Click += btnOk_Click;
            Controls.Add(_cbProviders);
            Controls.Add(_pnlSettings);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;

            foreach (ProviderItem item in LoadProviders())
                _cbProviders.Items.Add(item);
            if (_cbProviders.Items.Count > 0)
                _cbProviders.SelectedIndex = 0;
            _btnOk.Enabled = _cbProviders.Items.Count > 0;
        }

        /// <summary>The new profile (set when the dialog closes with OK).</summary>
        public Connection Connection { get; private set; }

        /// <summary>The settings panel shown for the chosen provider.</summary>
        public ILibrarySystemSettings SettingsPanel => _settings as ILibrarySystemSettings;

        private void ShowSettings()
        {
            if (_settings != null)
            {
                _pnlSettings.Controls.Remove(_settings);
                _settings.Dispose();
                _settings = null;
            }
            var item = _cbProviders.SelectedItem as ProviderItem;
            if (item == null)
                return;
            var settings = item.Provider.GetSystemSettings();
            settings.AllowOpen = true;
            settings.AllowCreateNew = !_openExisting;
            _settings = (Control)settings;
            _settings.Dock = DockStyle.Fill;
            _pnlSettings.Controls.Add(_settings);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ILibrarySystemSettings settings = SettingsPanel;
            if (settings == null)
                return;
            var msg = new StringBuilder();
            if (!settings.ValidateData(msg))
            {
                MessageBox.Show(this, msg.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Connection = settings.ExportConnection();
            DialogResult = DialogResult.OK;
        }

        /// <summary>The providers of the providers' assembly that have a settings panel.</summary>
        private static IEnumerable<ProviderItem> LoadProviders()
        {
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProvidersAssembly);
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(path);
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException)
            {
                Log.Error("Library providers cannot be loaded from {0}: {1}", path, ex.Message);
                yield break;
            }
            foreach (Type type in assembly.GetTypes().Where(t => typeof(ILibraryProviderRead).IsAssignableFrom(t) && typeof(IPluginDescriptor).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
            {
                var provider = DynamicLoader.GetPlugin<ILibraryProviderRead>(new PluginInfo(ProvidersAssembly, type.FullName), Path.GetDirectoryName(path));
                if (provider == null)
                    continue;
                var probe = provider.GetSystemSettings() as Control;
                if (probe == null)
                    continue;
                probe.Dispose();
                yield return new ProviderItem(provider);
            }
        }

        private sealed class ProviderItem
        {
            public ProviderItem(ILibraryProviderRead provider)
            {
                Provider = provider;
            }

            public ILibraryProviderRead Provider { get; }

            public override string ToString() => ((IPluginDescriptor)Provider).PluginDescription;
        }
    }
}
