/*
 * Holds the device and connection collections of the import panel, runs their update pass, filters
 * rows by text and reports edits. Rows should be added through AddConnectableObject or
 * AddConnection, because only those hook the handler that turns a row's Dirty notice into
 * DirtyDoc. Update runs in two passes, flags for every row first and then states, so each state
 * sees final flags. Filtering sets each row's visibility and then reveals the ancestors and
 * descendants of every match, expanding only the paths that lead to matched rows.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Common;
    using Common.Extensions;
    using ProjectCore.Occurrences.Designer.Platform;

    public class ImportPanelViewModel : NotifyPropertyBase, IDisposable
    {
        public const string DirtyDocPropertyName = "DirtyDoc";

        private string _filter;

        public ImportPanelViewModel()
        {
            this.ConnectableObjects = new ObservableCollection<DeviceGridViewModelBase>();
            this.Connections = new ObservableCollection<ConnectionGridViewModelBase>();
        }

        public ObservableCollection<DeviceGridViewModelBase> ConnectableObjects { get; private set; }
        public ObservableCollection<ConnectionGridViewModelBase> Connections { get; private set; }

        public PlatformDataSearcher PlatformDataSearcher { get; set; }

        public void Update(ProjectCore.FlexDesigner org, bool lightUpdate)
        {
            // Devices are ordered by Level and reversed so the deepest come first, then
            // connections are appended. Main article rows are dropped because they delegate to
            // their parent, and Distinct keeps a row held in both lists only once.
            List<DeviceGridViewModelBase> viewModels = this.ConnectableObjects.OrderBy(vm => vm.Level).Reverse().Concat(this.Connections).WhereNot(c => c is MainArticleViewModel).Distinct().ToList();
            foreach (DeviceGridViewModelBase viewModel in viewModels)
            {
                viewModel.UpdateItemFlags(org, this.PlatformDataSearcher, lightUpdate);
            }

            // States are computed only after every row's flags are set, so a row reads its
            // parent's final Placed flag.
            foreach (DeviceGridViewModelBase viewModel in viewModels)
            {
                viewModel.UpdateItemState(org);
            }
        }

        public void AddConnectableObject(DeviceGridViewModelBase deviceVM)
        {
            this.ConnectableObjects.Add(deviceVM);
            deviceVM.PropertyChanged += this.ViewModelPropertyChanged;
        }

        public void AddConnection(ConnectionGridViewModelBase partViewModel)
        {
            this.Connections.Add(partViewModel);
            partViewModel.PropertyChanged += this.ViewModelPropertyChanged;
        }

        #region Filtering

        public string Filter
        {
            get
            {
                return this._filter;
            }

            set
            {
                this._filter = value;
                // Each row is first shown or hidden by its own match; an empty filter shows every
                // row and leaves collapse state as it is.
                this.ConnectableObjects.Concat(this.Connections).ForEach(vm =>
                {
                    vm.IsVisible = this.IsInFilter(vm, this._filter);
                });

                if (!this._filter.IsEmpty())
                {
                    // The matched rows are copied into a list first, because revealing relatives
                    // changes IsVisible, which the Where clause reads.
                    this.ShowParentsAndChilds(this.Connections.Concat(this.ConnectableObjects).Where(p=>p.IsVisible).ToList());
                }

                this.OnPropertyChanged("Filter");
            }
        }

        public void Dispose()
        {
        }

        private void ShowParentsAndChilds(IEnumerable<DeviceGridViewModelBase> viewModels)
        {
            foreach (DeviceGridViewModelBase wm in viewModels)
            {
                this.SetChildVisibleAndCollapsedRecursivly(wm);
                this.SetParentVisibleRecursivly(wm);
            }
        }

        /// <summary>
        /// The parent is collapsed once, then each child is checked before it is made visible. That
        /// way the check sees only the child's own match, and a matched child expands the whole
        /// path to the root.
        /// </summary>
        private void SetChildVisibleAndCollapsedRecursivly(DeviceGridViewModelBase viewModels)
        {
            if (viewModels.Children.Count <= 0)
            {
                return;
            }

            viewModels.IsCollapsed = true;
            foreach (DeviceGridViewModelBase child in viewModels.Children)
            {
                CollapseBasedOnSearch(child);
                child.IsVisible = true;
                this.SetChildVisibleAndCollapsedRecursivly(child);
            }
        }

        /// <summary>
        /// Expands every ancestor of the child when the child itself matched. The parent was
        /// collapsed once before its children are visited, so a later sibling does not collapse it
        /// again.
        /// </summary>
        private static void CollapseBasedOnSearch(DeviceGridViewModelBase child)
        {
            if (child.IsVisible)
            {          
                for (var parent = child.Parent; parent != null; parent = parent.Parent)
                {
                    parent.IsCollapsed = false;
                }
            }
        }

        /// <summary>
        /// Climbs to the root, making every ancestor visible.
        /// </summary>
        private void SetParentVisibleRecursivly(DeviceGridViewModelBase wm)
        {
            if (wm.Parent != null)
            {
                wm.Parent.IsVisible = true;
                this.SetParentVisibleRecursivly(wm.Parent);
            }
        }

        private bool IsInFilter(DeviceGridViewModelBase vm, string filter)
        {
            ConnectionGridViewModelBase connectionVm = vm as ConnectionGridViewModelBase;
            // A case-insensitive substring match on the part name; connection rows also match on
            // PartFrom or PartTo.
            return string.IsNullOrEmpty(filter) || vm.PartName.ToLower().Contains(filter.ToLower()) ||
                   (connectionVm != null && (connectionVm.PartFrom.ToLower().Contains(filter.ToLower()) ||
                                             connectionVm.PartTo.ToLower().Contains(filter.ToLower())));
        }

        #endregion

        /// <summary>
        /// Only Dirty is forwarded; all other row notices are ignored here.
        /// </summary>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Dirty")
            {
                this.OnPropertyChanged(ImportPanelViewModel.DirtyDocPropertyName);
            }
        }
    }
}
