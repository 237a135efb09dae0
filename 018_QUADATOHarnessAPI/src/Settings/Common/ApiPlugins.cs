/*
 * Keeps the plug-in list behind an API. ApiPluginSettings stores the BindingList it is given by
 * reference, adds items loaded from a path, removes items by path, and raises its own
 * PropertyChanged, with the list as sender, whenever a subscribed item raises one. ApiPluginItem
 * holds one plug-in's path, name, version, modules and image, and Enabled is its only settable
 * property. ToHpd on the settings calls ToHpd on each item to build a PluginsDataModel in list
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.AppCore.Controls.Plugins;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.API.Plugins.Core;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiPluginSettings : IEnumerable<ApiPluginItem>
    {
        private BindingList<ApiPluginItem> _items;

        internal ApiPluginSettings(BindingList<ApiPluginItem> items)
        {
            _items = items;
            // Items present at construction are subscribed here; AddPlugin subscribes the items it
            // adds.
            _items.ForEach(item => item.PropertyChanged += OnPropertyItemChange);
        }


        /// <summary>
        /// Method for adding a plug-in to the list
        /// </summary>
        /// <param name="path">Path to the plugin</param>
        public void AddPlugin(string path)
        {
            // One path can yield several plug-ins. Each becomes its own item, with its modules
            // cast to ApiHpDModule.
            PluginUtils.LoadPlugin(path).ForEach(plugin =>
            {
                ApiPluginItem item = new ApiPluginItem(plugin.Path, plugin.Name, plugin.Enabled, plugin.Version, plugin.Modules.Select(m => (ApiHpDModule)m).ToList(), plugin.Image);
                // The handler is attached before the add, so a later Enabled change on the new
                // item reaches PropertyChanged.
                item.PropertyChanged += OnPropertyItemChange;
                _items.Add(item);
            });
        }


        /// <summary>
        /// Removing a plugin from the list by path
        /// </summary>
        /// <param name="path">Path to the plugin</param>
        public void RemoveAll(string path)
        {

            // ToList copies the matches first, because removing from _items while the Where query
            // is still enumerating it would break the enumeration. If nothing matches, the list is
            // left unchanged; otherwise every match is removed.
            _items.Where(entity => entity.Path == (TextProperty)path).ToList().ForEach(entity => _items.Remove(entity));
        }

        public IEnumerator<ApiPluginItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }


        /// <summary>
        /// This is a read-only index into the list, and an index outside it throws
        /// ArgumentOutOfRangeException as the BindingList does.
        /// </summary>
        public ApiPluginItem this[int index]
        {
            get { return _items[index]; }
        }

        internal event PropertyChangedEventHandler PropertyChanged;


        internal PluginsDataModel ToHpd()
        {
            PluginsDataModel model = new PluginsDataModel();
            // An empty list yields an empty model.
            _items?.ForEach(item => model.Add(item.ToHpd()));
            return model;
        }

        private void OnPropertyItemChange(object sender, PropertyChangedEventArgs e)
        {
            // Items raise this with a null property name because Enabled calls OnPropertyChanged
            // without one, so listeners learn only that some item changed.
            PropertyChanged?.Invoke(_items, e);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ApiPluginItem
    {
        private string _path;
        private bool _enabled;
        private readonly string _name;
        private readonly Version _version;
        private readonly System.Collections.Generic.IList<ApiHpDModule> _modules;
        private readonly Image _image;


        internal ApiPluginItem(string path, string name, bool enable, Version version,
            IList<ApiHpDModule> modules, Image image = null)
        {
            _path = path;
            _name = name;
            _enabled = enable;
            _version = version;
            _modules = modules;
            _image = image;
        }

        /// <summary>
        /// Path to the plugin
        /// </summary>
        public TextProperty Path
        {
            get { return _path; }
        }


        /// <summary>
        /// Plugin activity state
        /// </summary>
        public BooleanProperty Enabled
        {
            get { return _enabled; }
            set
            {
                // Setting the same value returns early, so no event fires.
                if (value == (BooleanProperty)_enabled) return;
                _enabled = (bool)value.Value;
                OnPropertyChanged();
            }
        }

        /// <summary> 
        /// The name of the plugin
        /// </summary>
        public TextProperty Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Plugin version
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Available modules
        /// </summary>
        public System.Collections.Generic.IList<ApiHpDModule> Modules
        {
            get { return _modules; }
        }


        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal PluginsViewModel ToHpd()
        {
            // Converts the properties back to raw string and bool values and the modules to
            // HpDModule, and passes the image through unchanged.
            return new PluginsViewModel((string)Name.Value, (string)Path.Value, (bool)Enabled.Value, _image, Modules.Select(m => (HpDModule)m).ToList(),
                Version);
        }
    }
}
