/*
 * Turns a tree of platform BaseLine records into a matching tree of grid view models. A type
 * switch picks the view-model class for each line type. Each created view model is cached in
 * _viewModels by PersistentId, so a line seen twice reuses one instance. Children are adapted
 * recursively through the same switch, so the returned list holds every adapted line, nested ones
 * included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class ViewModelAdaptor
    {
        private readonly TypeSwitchReturn<DeviceGridViewModelBase> _switch;
        private readonly List<DeviceGridViewModelBase> _viewModels;

        public ViewModelAdaptor()
        {
            // Lines are dispatched by type; FunctionLine goes through CreateFunctionViewModel,
            // which chooses the class from the line's import type.
            _switch = new TypeSwitchReturn<DeviceGridViewModelBase>()
                .Case<HarnessLine>(CreateViewModel<HarnessViewModel>)
                .Case<CableLine>(CreateViewModel<CableViewModel>)
                .Case<ConnectionLine>(CreateViewModel<WireViewModel>)
                .Case<MainArticleLine>(CreateViewModel<MainArticleViewModel>)
                .CaseIs<AccessoryLine>(CreateViewModel<AccessoryViewModel>, false)
                .Case<CeasedLine>(CreateViewModel<RemovedPartViewModel>)
                .Case<ConnectionCeasedLine>(CreateViewModel<RemovedConnectionViewModel>)
                .Case<TerminalLine>(CreateViewModel<TerminalViewModel>)
                .Case<PinLine>(CreateViewModel<PinViewModel>)
                .Case<PinParentLine>(CreateViewModel<PinParentViewModel>)
                .Case<FunctionLine>(CreateFunctionViewModel);

            _viewModels = new List<DeviceGridViewModelBase>();
        }

        public IEnumerable<DeviceGridViewModelBase> 
            Adapt(IEnumerable<BaseLine> dataModelLines)
        {
            // Returns the adaptor's own list, not a new one. A second call on the same adaptor
            // therefore also returns every view model from earlier calls.
            dataModelLines.ForEach(dm => Adapt(dm));
            return _viewModels;
        }

        private DeviceGridViewModelBase 
            Adapt(BaseLine dataModelLine)
        {
            return _switch.Evaluate(dataModelLine);
        }

        private DeviceGridViewModelBase 
            TryGetExistingViewModel(BaseLine line)
        {
            // A linear search where the first PersistentId match wins, so each lookup costs time
            // in proportion to the number of models already adapted.
            return _viewModels
                .FirstOrDefault(vm => vm.DataModel.PersistentId == line.PersistentId);
        }

        private DeviceGridViewModelBase 
            GetOrAddViewModel<T>(BaseLine line, Boolean addToList = true)
            where T : DeviceGridViewModelBase, new()
        {
            // A cached model is returned even if it was built as a different class than T.
            // CreateViewModel then casts it to T, and a mismatch throws InvalidCastException.
            var model = TryGetExistingViewModel(line);

            if (model != null)
                return model;

            var vm = new T() { DataModel = line };
            if(addToList)
                _viewModels.Add(vm);
            return vm;
        }

        private DeviceGridViewModelBase
            CreateViewModel<T>(BaseLine line)
            where T : DeviceGridViewModelBase, new()
        {
            var viewModel = (T) GetOrAddViewModel<T>(line);
            var parentLine = line.GetParentLine();

            // The parent is reused if it was adapted earlier. Otherwise a detached T is created
            // for it and kept out of the list, so a later Adapt of that parent builds a separate
            // instance.
            if (parentLine != null)
                viewModel.Parent = GetOrAddViewModel<T>(parentLine, false);

            // A null child collection becomes empty. Each child goes back through Adapt, which
            // recurses down the tree and adds every descendant to _viewModels.
            var children = line.GetChildrenInFilter().EmptyIfNull().ToList();
            viewModel.Children = new List<DeviceGridViewModelBase>(children.Select(Adapt));

            return viewModel;
        }

        private DeviceGridViewModelBase CreateFunctionViewModel(
            BaseLine line)
        {
            // Only TerminalStrip functions get the strip view model, which has its own placement
            // rules; every other function line becomes a generic connectable part.
            if (line.ImportType == ImportType.TerminalStrip)
                return 
                    CreateViewModel<TerminalStripViewModel>(line);

            return 
                CreateViewModel<ConnectablePartViewModel>(line);
        }
    }
}
