using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Represents tree name templates for occurrences.
    /// </summary>
    public class ApiTreeNameTemplates
    {
        private BindingList<ApiTreeNameTemplate> _templates;
        private readonly IList<KeyValuePair<string, string>> _occTypeNames;
        private string _enviroment;

        /// <summary>
        /// Gets the list of tree name templates.
        /// </summary>
        public IList<ApiTreeNameTemplate> Templates
        {
            get
            {
                if (_templates == null)
                {
                    _templates = new BindingList<ApiTreeNameTemplate>();
                    _templates.RaiseListChangedEvents = true;
                    // Every change to the list is forwarded as a PropertyChanged notification for
                    // this object.
                    _templates.ListChanged += (sender, e) => OnListChanged(sender, e); ;
                }
                return _templates;
            }
            set
            {
                // Assigning the same list instance is ignored; any other list is copied into a new
                // BindingList, so later changes to the caller's list are not tracked.
                if (value == _templates)
                {
                    return;
                }
                _templates = new BindingList<ApiTreeNameTemplate>(new List<ApiTreeNameTemplate>(value));
                _templates.RaiseListChangedEvents = true;
                _templates.ListChanged += (sender, e) => OnListChanged(sender, e); ;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a list of possible occurrence type names.
        /// </summary>
        public IList<string> OccTypeNames
        {
            get
            {
                return _occTypeNames.Select(v => v.Value).ToList();
            }
        }

        internal ApiTreeNameTemplates(TreeNameTemplates temp, string enviroment)
        {
            // The environment name loses any "Settings" text and "Project" becomes "Unset", so
            // "ProjectSettings" resolves to the Unset environment flag.
            _enviroment = enviroment.Replace("Settings", "");
            _enviroment = _enviroment == "Project" ? "Unset" : _enviroment;
            Templates = new List<ApiTreeNameTemplate>();

            // Enum.Parse throws if the trimmed environment name is not a UVPEnvironment member;
            // only classes whose TreeNameEnvironment has that flag are offered.
            List<UvpClassInfo> l = UvpClassInfo.Classes.Where(info => info.TreeNameEnvironment.HasFlag((UVPEnvironment)Enum.Parse(typeof(UVPEnvironment), _enviroment))).ToList();
            // Sorting by UiName fixes the order of OccTypeNames.
            l.Sort(CompareUvpClassInfosByUiName);
            _occTypeNames = l.Select(info => new KeyValuePair<string, string>(info.Name, info.UiName)).ToList();

            temp.Templates.ForEach(t =>
            {
                // An unknown stored type name yields a default pair, so the template's OccTypeName
                // is null rather than an exception being thrown.
                var occ = _occTypeNames.FirstOrDefault(n => n.Key.Equals(t.OccTypeName));
                var apiTemp = new ApiTreeNameTemplate(occ);
                // Items are converted with the new template passed in, so they belong to it before
                // it is added to the list.
                apiTemp.TreeNameItems = t.TreeNameItems.Select(item => ApiTreeNameItemFactory.GetTreeNameItem(item, apiTemp)).ToList();
                // Adding raises ItemAdded, which attaches this object to the template's change
                // event.
                Templates.Add(apiTemp);
            });
        }

        /// <summary>
        /// Creates a tree name template for an occurrence.
        /// </summary>
        /// <param name="occName">The name of the occurrence for which a template should be created.</param>
        /// <returns>The new created tree name template.</returns>
        public ApiTreeNameTemplate CreateTemplate(string occName)
        {
            // Matching is against the display name and ignores case; a null occName throws
            // NullReferenceException.
            var occ = _occTypeNames.FirstOrDefault(p => p.Value.ToLower().Equals(occName.ToLower()));
            // A default pair means no match, since FirstOrDefault on a struct returns one with
            // null key and value.
            if (occ.Equals(default(KeyValuePair<string, string>)))
            {
                throw new QUADATO.Harness.API.Exceptions.ArgumentException("The occurrence doesn't exist in the enviroment", null);
            }
            // The template is returned but not added to Templates; the caller has to add it.
            return new ApiTreeNameTemplate(occ);
        }

        internal TreeNameTemplates ToHpd()
        {
            TreeNameTemplates tree = new TreeNameTemplates();
            tree.Templates = new List<TreeNameTemplate>();

            Templates.ForEach(t =>
            {
                tree.Templates.Add(t.ToHpd());
            });
            return tree;
        }

        /// <summary>
        /// Occurs when the tree name templates were changed.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (sender is BindingList<ApiTreeNameTemplate> bindingList)
                {
                    // Templates added after the initial fill also report their own changes; the
                    // handler is never detached, so a removed template still raises notifications.
                    bindingList[e.NewIndex].PropertyChanged += (s, arg) => OnPropertyChanged(nameof(OnListChanged));
                }
            }
            // Every list change, including removals and resets, is reported with this method's
            // name as the property name.
            OnPropertyChanged(nameof(OnListChanged));
        }

        /// <summary>
        /// Compares the uvp class information by UiName
        /// </summary>
        /// <param name="xInfo">The x information.</param>
        /// <param name="yInfo">The y information.</param>
        /// <returns>Comparison result</returns>
        private static int CompareUvpClassInfosByUiName(UvpClassInfo xInfo, UvpClassInfo yInfo)
        {
            string xVar = xInfo?.UiName;
            string yVar = yInfo?.UiName;
            // Throws NullReferenceException if the first info or its UiName is null.
            return xVar.CompareTo(yVar);
        }

    }

    /// <summary>
    /// Represents a tree name template for an occurrence.
    /// </summary>
    public class ApiTreeNameTemplate
    {
        private readonly KeyValuePair<string, string> _occTypeName;
        private BindingList<ApiTreeNameItem> _treeNameItems;

        /// <summary>
        /// Gets the occurrence type that is used to create, find and edit data in the system.
        /// <para>Examples for occurrence types are Device, Cable or Wire.</para>
        /// </summary>
        public string OccTypeName
        {
            get { return _occTypeName.Value; }
        }

        /// <summary>
        /// Gets a set of names of properties that belong to the occurrence this tree name template is created for.
        /// <para>The <see cref="ApiTreeNameTemplates"/> are created per occurrence regarding the list of the attributes for each occurrence.
        /// Entries of this enumeration are part of that list and should be set on <see cref="TreeNameItems"/></para>
        /// </summary>
        public IEnumerable<string> PropertyNames
        {
            get
            {
                // Throws if the occurrence type key does not resolve to a class, as happens for
                // templates built with a default pair.
                return UvpClassInfo.GetClassByName(_occTypeName.Key).Properties.Select(p => p.UiName);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ApiTreeNameItem"/>s for this tree name template.
        /// </summary>
        public IEnumerable<ApiTreeNameItem> TreeNameItems
        {
            get
            {
                if (_treeNameItems == null)
                {
                    _treeNameItems = new BindingList<ApiTreeNameItem>();
                    _treeNameItems.RaiseListChangedEvents = true;
                    _treeNameItems.ListChanged += (sender, e) => OnPropertyChanged(nameof(TreeNameItems));
                }
                return _treeNameItems;
            }
            internal set
            {
                // The incoming sequence is copied, and the new list replaces the old one together
                // with its handler.
                _treeNameItems = new BindingList<ApiTreeNameItem>(value.ToList());
                _treeNameItems.RaiseListChangedEvents = true;
                _treeNameItems.ListChanged += (sender, e) => OnPropertyChanged(nameof(TreeNameItems));
            }
        }

        internal ApiTreeNameTemplate(KeyValuePair<string, string> occTypeName)
        {
            _occTypeName = occTypeName;
            TreeNameItems = new List<ApiTreeNameItem>();
        }

        /// <summary>
        /// Adds a property to the end of this collection.
        /// </summary>
        /// <param name="property">The property which should be added.</param>
        /// <returns>The new added <see cref="UvPropertyTreeNameItem"/></returns>
        public UvPropertyTreeNameItem AddProperty(string property)
        {
            var prop = GetProperty(property);
            // The stored name is "ClassName.PropertyName", built from internal names, while the
            // display text stays as the caller typed it.
            var newItem = new UvPropertyTreeNameItem($"{_occTypeName.Key}.{prop.Key}", property);
            // Uses the field directly; it is set by the constructor, so it is never null here.
            _treeNameItems.Add(newItem);
            // Listeners get a second notification here because the list's own ListChanged already
            // fired.
            OnPropertyChanged();
            return newItem;
        }

        /// <summary>
        /// Adds a separator to the end of this collection.
        /// </summary>
        /// <param name="separator">The separator which should be added.</param>
        /// <returns>The new added <see cref="SeparatorTreeNameItem"/></returns>
        public SeparatorTreeNameItem AddSeparator(string separator)
        {
            var newItem = new SeparatorTreeNameItem(separator);
            _treeNameItems.Add(newItem);
            OnPropertyChanged();
            return newItem;
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the tree name template.
        /// </summary>
        /// <param name="item">The tree name item which should be removed from the template.</param>
        public void RemoveItem(ApiTreeNameItem item)
        {
            _treeNameItems.Remove(item);
            OnPropertyChanged();
        }

        /// <summary>
        /// Occurs when the tree name templates was changed.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires the change notification.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal TreeNameTemplate ToHpd()
        {
            TreeNameTemplate tree = new TreeNameTemplate();
            tree.OccTypeName = _occTypeName.Key;
            tree.TreeNameItems = new List<TreeNameItem>();

            TreeNameItems.ForEach(t =>
            {
                var item = t.ToHpd();
                if (t.ItemType == ApiTreeNameItemType.UvProperty)
                {
                    // For property items the display text is copied explicitly onto the converted
                    // item.
                    item.ItemText = t.ItemText;
                }
                tree.TreeNameItems.Add(item);
            });
            return tree;
        }

        private KeyValuePair<string, string> GetProperty(string property)
        {
            // Matching is against the property's display name and ignores case.
            var prop = UvpClassInfo.GetClassByName(_occTypeName.Key).Properties
                .Select(p => new KeyValuePair<string, string>(p.Name, p.UiName))
                .FirstOrDefault(p => p.Value.ToLower().Equals(property.ToLower()));

            if (prop.Equals(default(KeyValuePair<string, string>)))
            {
                throw new QUADATO.Harness.API.Exceptions.ArgumentException("The property doesn't exist for the occurence", null);
            }

            return prop;
        }
    }
}
