/*
 * Orders import-panel grid rows as a depth-first tree. Top-level rows (Level 0) are sorted, and
 * each row is followed by its own sorted children, recursively. Comparison uses the nested
 * comparers, passed to the SequentialComparer base in this order: type priority, row index, part
 * name, then presence of a harness GUID.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
	public class ViewModelSorter : SequentialComparer<DeviceGridViewModelBase>
	{
		public ViewModelSorter(bool ascending = true)
			: base(enumerable: new List<IComparer<DeviceGridViewModelBase>> { new ViewModelTypeComparer(), new ViewModelRowIndexComparer(), new ViewModelNameComparer(ascending), new ViewModelGuidComparer() })
		{
		}

		public IEnumerable<DeviceGridViewModelBase> SortViewModels(IEnumerable<DeviceGridViewModelBase> viewModels)
		{
			// Only Level 0 rows start the walk. Deeper rows appear only through their parent's
			// Children.
			return OrderViewModels(viewModels.Where((DeviceGridViewModelBase vm) => vm.Level == 0)).SelectMany(GetSortedViewModels);
		}

		private IEnumerable<DeviceGridViewModelBase> GetSortedViewModels(DeviceGridViewModelBase viewModel)
		{
			// Prepend puts each parent before its descendants. For example, parent P with children
			// sorted as A, B yields P, A, A's descendants, B, B's descendants.
			return OrderViewModels(viewModel.Children).SelectMany(GetSortedViewModels).Prepend(viewModel);
		}

		private IEnumerable<DeviceGridViewModelBase> OrderViewModels(IEnumerable<DeviceGridViewModelBase> viewModels)
		{
			// The sorter itself is the key comparer, so OrderBy applies the whole comparer chain.
			return viewModels.OrderBy((DeviceGridViewModelBase vm) => vm, this);
		}

		private class ViewModelNameComparer : IComparer<DeviceGridViewModelBase>
		{
			private readonly int _ascending;
			/// <summary>
			/// Localized placeholder used as the part name when no article is set.
			/// </summary>
			private readonly string _invalidValue = Singleton<LRS>.Instance["Designer", "P8ImportPanel.P8ArticleNotSet", "notSet"];
			private readonly IComparer<string> comparer = QUADATO.Harness.Common.StringComparer.StringComparer.TextDoubleComparer_Default();

			public ViewModelNameComparer(bool ascending = true)
			{
				// Multiplier of 1 or -1 that reverses every result for descending order.
				_ascending = (ascending ? 1 : (-1));
			}

			public int Compare(DeviceGridViewModelBase vm1, DeviceGridViewModelBase vm2)
			{
				bool isInvalid1 = vm1.PartName.Equals(_invalidValue);
				bool isInvalid2 = vm2.PartName.Equals(_invalidValue);

				int comparison;

				// Both valid OR both invalid
				if ((!isInvalid1 && !isInvalid2) || (isInvalid1 && isInvalid2))
				{
					comparison = comparer.Compare(vm1.PartName, vm2.PartName);
				}
				else
				{
					// Exactly one name is the placeholder, and it sorts after the real name. For
					// example, (placeholder, "X1") gives 1.
					if (isInvalid1)
						comparison = 1;
					else
						comparison = -1;
				}

				// The reversal applies to the placeholder rule too, so in descending order
				// placeholder names come first.
				return comparison * _ascending;
			}
		}

		private class ViewModelGuidComparer : IComparer<DeviceGridViewModelBase>
		{
			public int Compare(DeviceGridViewModelBase vm1, DeviceGridViewModelBase vm2)
			{
				// A row whose data model carries a non-empty harness GUID sorts after one without:
				// 1 - 0 = 1.
				return HasHarnessGuid(vm1) - HasHarnessGuid(vm2);
			}

			private int HasHarnessGuid(DeviceGridViewModelBase viewModel)
			{
				if (!(viewModel.DataModel is QUADATO.Harness.PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid point) || point.HarnessProDGuid.IsNullOrEmpty())
				{
					return 0;
				}
				return 1;
			}
		}

		private class ViewModelRowIndexComparer : IComparer<DeviceGridViewModelBase>
		{
			public int Compare(DeviceGridViewModelBase? x, DeviceGridViewModelBase? y)
			{
				// Null rows, and a first row that is not an article, compare as equal and leave
				// the decision to the next comparer.
				if (x == null || y == null)
				{
					return 0;
				}

				if (!(x is ArticleViewModelBase a))
				{
					return 0;
				}

				var id = a.RowIndex;
				return id.CompareTo((y as ArticleViewModelBase)?.RowIndex);
			}
		}

		private class ViewModelTypeComparer : IComparer<DeviceGridViewModelBase>
		{
			private readonly TypeSwitchReturn<int> _prioritySwitch;
			private readonly Dictionary<ImportType, int> _priorityDictionary;
			/// <summary>
			/// Wires take MaxPriority - 1 and removed parts take MaxPriority, so both follow every
			/// other row type.
			/// </summary>
			private int MaxPriority { get; } = 10000;

			private int DefaultConnectableObjectPriority { get; } = 4;

			public ViewModelTypeComparer()
			{
				// Priorities by row type: harness 0, main article 1, accessory 2, pin 3,
				// connectable parts 4 plus their import-type rank, wire 9999, removed part 10000.
				_prioritySwitch = new TypeSwitchReturn<int>()
				                  .Case((HarnessViewModel vm) => 0)
				                  .Case((MainArticleViewModel vm) => 1)
				                  .Case((AccessoryViewModel vm) => 2)
				                  .Case((PinViewModel vm) => 3)
				                  .CaseIs<ConnectablePartViewModel>(GetConnectableObjectPriority, strict: false)
				                  .Case((WireViewModel vm) => MaxPriority - 1)
				                  .CaseIs<RemovedPartViewModel>(vm => MaxPriority, strict: false);


				// Ranks run consecutively from Box 0 to Housing 14. Connectors gets 15 because its
				// entry uses value without incrementing.
				int value = 0;
				_priorityDictionary = new Dictionary<ImportType, int>
				                      {
					                      {ImportType.Box, value++},
					                      {ImportType.CableShield, value++},
					                      {ImportType.CableShieldGraphCond, value++},
					                      {ImportType.TopMore, value++},
					                      {ImportType.TopMoreP2NominalDiameter, value++},
					                      {ImportType.TopMoreP3Length, value++},
					                      {ImportType.TopMoreP4Area, value++},
					                      {ImportType.Top, value++},
					                      {ImportType.Insulator, value++},
					                      {ImportType.Accessory, value++},
					                      {ImportType.HousingAccessory, value++},
					                      {ImportType.HousingAccElectricalFunction, value++},
					                      {ImportType.Connector, value++},
					                      {ImportType.HousingAddAccessory, value++},
					                      {ImportType.Housing, value++},
					                      {ImportType.Connectors, value},
				                      };
			}

			private int GetConnectableObjectPriority(ConnectablePartViewModel viewModel)
			{
				// An unlisted import type, or a row without a data model, gets rank 100 and sorts
				// after all listed types but still before wires. For example, Connector gives 4 +
				// 12 = 16, while an unlisted type gives 104.
				int priority = 100;

				if (viewModel.DataModel is { } data &&
				    _priorityDictionary.TryGetValue(data.ImportType, out var dictionaryPriority))
				{
					priority = dictionaryPriority;
				}

				return DefaultConnectableObjectPriority + priority;
			}

			public int Compare(DeviceGridViewModelBase vm1, DeviceGridViewModelBase vm2)
			{
				// Math.Sign reduces the priority difference to -1, 0 or 1.
				return Math.Sign(_prioritySwitch.Evaluate(vm1) - _prioritySwitch.Evaluate(vm2));
			}
		}
	}
}
