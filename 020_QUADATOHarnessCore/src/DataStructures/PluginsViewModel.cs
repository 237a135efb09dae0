/*
 * Plugin list and its entries. PluginsDataModel is a serialized, observable collection of
 * PluginsViewModel items that adds predicate-based removal and a copy method. Each item carries a
 * name, path, enabled flag, image, module list and version, of which only name, path and enabled
 * carry serialization attributes.
 */
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.Core.DataStructures
{
    [SerializedClass("pluginSettingsContainer")]
    public class PluginsDataModel : ObservableReportableCollection<PluginsViewModel>
    {

        /// <summary>
        /// Matches are collected into a list first because removing from the collection while
        /// enumerating it would invalidate the enumerator; a null predicate removes nothing.
        /// </summary>
        public void RemoveAll(Predicate<PluginsViewModel> match)
        {
            if (match == null)
                return;
            foreach (var entity in this.Where(entity => match(entity)).ToList())
            {
                this.Remove(entity);
            }
        }

        /// <summary>
        /// Each item is rebuilt through the full constructor, so the copy holds new item objects,
        /// but Image, Modules and Version references are shared with the originals.
        /// </summary>
        public PluginsDataModel Clone()
        {
            var result = new PluginsDataModel();
            foreach (var mod in this)
            {
                var tmp = new PluginsViewModel(mod.Name,
                                               mod.Path,
                                               mod.Enabled,
                                               mod.Image,
                                               mod.Modules,
                                               mod.Version);

                result.Add(tmp);
            }

            return result;
        }
    }

    [SerializedClass("externalPluginInfo")]
    public class PluginsViewModel : INotifyPropertyChanged
    {
        
        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public PluginsViewModel() { }

        public PluginsViewModel(string name, string path, bool enabled, Image image, List<HpDModule> modules, Version version)
        {
            Name = name;
            Path = path;
            Enabled = enabled;
            Image = image;
            Modules = modules;
            Version = version;
        }

        [SerializedAttribute("name")]
        public string Name { get; set; }

        [SerializedAttribute("path")]
        public string Path { get; set; }

        [SerializedAttribute("enabled")]
        public bool Enabled { get; set; }

        public Image Image { get; set; }

        public List<HpDModule> Modules { get; set; }

        /// <summary>
        /// Always returns null, giving an empty report column at order 3 with width 4.
        /// </summary>
        [Reportable(Order = 3, Width = 4)]
        public string NullCol { get { return null; } }

        public Version Version { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies every property from model by reference onto this instance, so collections already
        /// holding this object need no replacement; model must not be null.
        /// </summary>
        public void ModifyProperty(PluginsViewModel model)
        {
            Path = model.Path;
            Enabled = model.Enabled;
            Image = model.Image;
            Modules = model.Modules;
            Name = model.Name;
            Version = model.Version;
        }
    }
}
