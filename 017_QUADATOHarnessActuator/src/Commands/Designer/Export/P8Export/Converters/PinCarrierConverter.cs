/*
 * Turns a pin-carrying occurrence into PXF items by adding per-pin items to the base device
 * export. Export first sorts the occurrence's accessories by pin and stores them in _accMap.
 * Enabled, non-bridge pins are then grouped through master data, and each group goes to a
 * converter chosen by pin type, together with the accessories mapped to those pins. MainPin
 * decides where accessories go when their own pin cannot hold article data, and which pin group
 * receives the main article. TryGetOriginalObject resolves an artificial Function to a child
 * function of the configured category.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.StdProviders.Storage;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.DataModels.Finder;
using QUADATO.Harness.PlatformCore.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
	internal abstract class PinCarrierConverter<T> : DeviceConverterBase<T> where T : BaseOccurrence, IDesignerOccurrence, IConnectablePart
	{
		/// <summary>
		/// Compared as an int with each child's FunctionDefinition.Category when
		/// TryGetOriginalObject searches below an artificial Function.
		/// </summary>
		protected FuncDefCategory FunctionDefinitionCategory;
		/// <summary>
		/// Maps each pin, MainPin or the occurrence itself to the accessories it carries;
		/// GetAccessories reads it.
		/// </summary>
		private Dictionary<BaseOccurrence, List<BaseOccurrence>> _accMap;

		protected PinCarrierConverter(BaseOccurrence occurrence)
			: base(occurrence)
		{
		}

		protected BaseOccurrence MainPin { get; set; }

		public override IEnumerable<PxfItemBase> ExportPxfItems()
		{
			// Assigned before either export runs, so GetAttachedOccurrences and GetPinItems both
			// read the dispatched map through GetAccessories.
			_accMap = DispatchAccessories(Accessories);
			var parent = base.ExportPxfItems();
			var child = ExportAuxiliaryPxfItems();
			return parent.Concat(child).WhereNotNull();
		}

		protected override TReturn TryGetOriginalObject<TReturn>()
		{
			var fun = base.TryGetOriginalObject<Function>();

			// && binds tighter than ||, so this returns null when there is no Function, or when
			// the Function is artificial and has no children.
			if (fun == null || fun.FullObjectId.IsArtificial && !fun.Children.Any())
			{
				return null;
			}

			// A non-artificial Function of the requested type is returned as is; an artificial one
			// gives null here and leads to the child search below.
			TReturn retTyped = (fun.FullObjectId.IsArtificial ? null : fun) as TReturn;

			if (retTyped != null)
			{
				return retTyped;
			}

			// If any child is itself artificial, the search moves one level down to the first
			// child before filtering.
			if (fun.Children.Any(c => c.FullObjectId.IsArtificial))
			{
				RedPillMod.Fail("developer.one", @"FullDTs are probably not unique in Function hierarchy. Check datum for possible mishap.", false);
				fun = fun.Children.FirstOrDefault();
			}

			// Picks the first child of FunctionDefinitionCategory whose main article has Main
			// allocation and which is of type TReturn; otherwise null.
			return fun?.Children.Where(c => (int)FunctionDefinitionCategory == c.FunctionDefinition.Category)
				.Where(c=>c.MainArticle.PartNumberType == PartAllocation.Main)
				.OfType<TReturn>().FirstOrDefault();
		}

		protected override ObjectLine TryGetDataModel()
		{
			// Unlike TryGetOriginalObject, the data model is looked up from the base Function even
			// when it is artificial.
			var fun = base.TryGetOriginalObject<Function>();
			return TryGetDataModel(fun);
		}

		protected override IEnumerable<BaseOccurrence> GetAttachedOccurrences()
		{
			// Only accessories that DispatchAccessories left on the occurrence itself, not those
			// moved to pins.
			return GetAccessories(Occurrence);
		}

		protected IEnumerable<PxfItemBase> GetPinItems(List<BaseOccurrence> pins)
		{
			// The main article is only passed on when this pin group contains MainPin.
			var mainArticle = pins.Contains(MainPin) ? GetMainArticle() : null;

			IPxfConverter conn = null;
            
            // Checking whether pins are all of same type
			RedPillMod.Assert(pins.Select(p => (p as IOccPinDesignation).PinInfo.PinType).Distinct().Count() == 1, "developer.two", @"Pins have different pinType in one function definition. FAIL BIG TIME.");
            
			// Only the first pin's type picks the converter; the assertion above expects every pin
			// in the group to share it.
			switch ((pins.FirstOrDefault() as IOccPinDesignation)?.PinInfo?.PinType)
			{
				case PinType.ConnectorPin:
					conn = new ConnectorPinConverter(Occurrence, pins);
					break;
				case PinType.TerminalPin:
					conn = new TerminalPinConverter(Occurrence, pins, mainArticle);
					break;
				case PinType.ConnectableObjectPin:
					conn = new ConnectableObjectPinConverter(Occurrence, pins, mainArticle);
					break;
				case PinType.ContactCoilPin:
					conn = new RelayContactorPinConverter(Occurrence, pins, mainArticle);
					break;
				case PinType.SpecialCompPart:
					conn = new SpecialComponentPinConverter(Occurrence, pins, mainArticle);
					break;
			}

			// Reached when the group is empty, the first pin has no PinInfo, or its pin type has
			// no case above.
			if (conn == null)
			{
				RedPillMod.Fail("developer.two", "Unknown pin converter encountered. Big time fail. ", false);
				return Enumerable.Empty<PxfItemBase>();
			}

			// Accessories of every pin in the group are attached to the converter before its
			// export runs.
			var accessories = pins.SelectMany(GetAccessories).ToList();
			ConverterFactory.WithAccessories(conn, accessories);

			// With the setting off, a group with no accessories and no main article yields no
			// items, so unconnected pins are not exported.
			if (!StudioSettings.Instance.ExportNotConnectedPins && !accessories.Any() && mainArticle == null)
			{
				return Enumerable.Empty<PxfItemBase>();
			}

			return conn.ExportPxfItems();
		}

		protected virtual Dictionary<BaseOccurrence, List<BaseOccurrence>> DispatchAccessories(IEnumerable<BaseOccurrence> attached)
		{
			var retAcc = GetFilteredAccessoriesWithParents(attached);

			Dictionary<string, PinInfo> pinInfosWithFds = null;

			IPinCarrier pinCarrier;

			if ((pinCarrier = Occurrence as IPinCarrier) != null)
			{
				// Bridge pins and pins without PinInfo are left out of the function definition
				// lookup.
				var pinInfos = new PinInfoList(pinCarrier.GetPins().Where(p => p.Type != OCC_TYPE.BRIDGE).Select(p => p.PinInfo).WhereNotNull());

				if (pinInfos.Any(p => !p.HasAssignedFunctionDefinition()))
				{
					var modifiedPinInfoList = pinInfos.Clone(true);

					// Gender is only taken from connector-type OccConnector occurrences; the
					// category falls back to RelayContactor when there is no lib entity.
					Gender gender = (Occurrence as OccConnector)?.ConnectableObjectType == ConnectableObjectType.Connector
						? (Occurrence as OccConnector)?.GenderType ?? Gender.None
						: Gender.None;
					CategoryType categoryType = Occurrence.GetLibEntity()?.CategoryType ??
												CategoryType.RelayContactor;

					// Defaults are assigned on the cloned list, which serves only as the lookup
					// built below.
					MasterDataStorage.AssignDefaultFunctionDefinitions(modifiedPinInfoList, categoryType, gender, ProductGroups.NOT_ASSIGNED);

					// Keyed by pin ID; ToDictionary throws if two pins share an ID.
					pinInfosWithFds = modifiedPinInfoList.ToDictionary(pin => pin.ID, pin => pin);
				}
				else
				{
					pinInfosWithFds = pinInfos.ToDictionary(pin => pin.ID, pin => pin);
				}
			}
			else
			{
				RedPillMod.Fail("developer.one", @"Using PinCarrier convertor with something not implementing IPinCarrier? Probably an assembly, right?", false);
				// The grouping is returned without moving anything to MainPin.
				return retAcc;
			}

			Dictionary<BaseOccurrence, List<BaseOccurrence>> ret = new Dictionary<BaseOccurrence, List<BaseOccurrence>>();

			foreach (var retItem in retAcc)
			{
				var parent = retItem.Key;
				var children = retItem.Value;

				var pin = parent as IOccPin;

				// Non-pin keys, such as the occurrence itself, and pins without PinInfo count as
				// able to hold article data.
				var canHaveArticleData = pin?.PinInfo == null || PinCanHaveArticleData(parent, GetPinInfoWithFunctionDefinition(pin.PinInfo));

				// Example: with MainPin set, accessories on a pin whose function cannot hold
				// article data, and those on the occurrence itself, go to MainPin. Without
				// MainPin, such accessories go to the occurrence. In every other case they stay on
				// their own key.
				if (MainPin != null && MainPin != parent && !canHaveArticleData)
				{
					ret.KeyListSafeAdd(MainPin, children);
				}
				else if (MainPin != null && parent == Occurrence)
				{
					ret.KeyListSafeAdd(MainPin, children);
				}
				else if (MainPin == null && !canHaveArticleData)
				{
					ret.KeyListSafeAdd(Occurrence, children);
				}
				else
				{
					ret.KeyListSafeAdd(parent, children);
				}
			}

			return ret;

			PinInfo GetPinInfoWithFunctionDefinition(PinInfo pinInfo)
			{
				// Falls back to the pin's own PinInfo when no default-assigned entry exists for
				// its ID.
				if (pinInfosWithFds.IsNullOrEmpty() || pinInfo == null || !pinInfosWithFds.ContainsKey(pinInfo.ID))
				{
					return pinInfo;
				}

				return pinInfosWithFds[pinInfo.ID];
			}

			bool PinCanHaveArticleData(BaseOccurrence occ, PinInfo pinInfo)
			{
				// A Function datum for the occurrence takes precedence; without one, the pin's
				// function definition category decides.
				var function = DataFinder<P8ObjectBase>.TryGetDatum<Function>(DataObjects, occ);
				if (function == null)
				{
					return ((FuncDefCategory)pinInfo.FunctionDefinitionCategory).CanHaveArticleData();
				}

				return function.CanHaveArticleData || function.IsMainFunction;
			}
		}

		protected Dictionary<BaseOccurrence, List<BaseOccurrence>> GetFilteredAccessoriesWithParents(IEnumerable<BaseOccurrence> attached)
		{
			return attached.EmptyIfNull()
				.Select(att => Tuple.Create(GetAttachedPartMaster(att), att))
				.Select(t =>
				{
					var master = t.Item1;
					// Accessories whose master is a pin other than OccConnectionPin stay on that
					// pin; all others are grouped under the occurrence.
					return Tuple.Create(master is IOccPin && !(master is OccConnectionPin) ? master : Occurrence, t.Item2);
				})
				.GroupBy(t => t.Item1, t => t.Item2)
				.ToDictionary();
		}

		protected IEnumerable<BaseOccurrence> GetAccessories(BaseOccurrence occ)
		{
			// Occurrences absent from the map get an empty sequence.
			IEnumerable<BaseOccurrence> acc = _accMap.TryGet(occ);
			return acc ?? Enumerable.Empty<BaseOccurrence>();
		}

		protected virtual IEnumerable<PxfItemBase> ExportAuxiliaryPxfItems()
		{
			var pins = Occurrence.Pins.Where(p => p.Type != OCC_TYPE.BRIDGE).ToList();

			// Each enabled PinInfo is mapped back to its pin occurrence; a repeated PinInfo makes
			// ToDictionary throw.
			Dictionary<PinInfo, BaseOccurrence> pinMap = pins.OfType<IOccPinDesignation>()
				.Where(pin => pin.PinInfo.Enabled)
				.ToDictionary(pin => pin.PinInfo, pin => pin as BaseOccurrence);

			var groupedPins = MasterDataStorage.GetGroupedPins(pins.OfType<IOccPinDesignation>()
				.Where(pin => pin.PinInfo.Enabled).Select(pin => pin.PinInfo), Occurrence.GetLibEntity()?.CategoryType ?? CategoryType.RelayContactor,
				ProductGroups.NOT_ASSIGNED);

			var pinItems = new List<PxfItemBase>();
			foreach (var pinGroup in groupedPins)
			{
				// The lookup throws if master data returns a PinInfo that is not among the enabled
				// pins mapped above.
				var components = pinGroup.ToList().Select(pinInfo => pinMap[pinInfo]).ToList();

				pinItems.AddRange(GetPinItems(components));
			}

			return pinItems;
		}

		protected BaseOccurrence DetermineMainPin()
		{
			var fun = TryGetDataModel().GetDataObjectFunction();
			// A child marked as the main function is preferred; otherwise the first child that can
			// hold article data is used.
			var pinMainFunction = fun?.Children.FirstOrDefault(f => f.IsMainFunction) ??
								  fun?.Children.FirstOrDefault(f => f.CanHaveArticleData);

			var collection = (Occurrence as IPinCarrier)?.GetPins();
			if (collection.IsNullOrEmpty())
			{
				return null;
			}

			BaseOccurrence t;

			if (pinMainFunction != null)
			{
				// The pin is matched to that function by FullObjectId; if no pin matches, the
				// fallbacks below apply.
				t = collection?.FirstOrDefault(pin => pin.FullObjectId == pinMainFunction.FullObjectId) as BaseOccurrence;
				if (t != null)
				{
					return t;
				}
			}

			// Fallback: among pins whose PinInfo is null or has no assigned function definition,
			// take the one with the lowest FunctionDefinitionRowOrder. A null PinInfo passes this
			// filter and sorts ahead of the others.
			t = collection?.WhereNot(p => p.PinInfo != null && p.PinInfo.HasAssignedFunctionDefinition())
				.OrderBy(p => p.PinInfo?.FunctionDefinitionRowOrder).FirstOrDefault() as BaseOccurrence;
			if (t != null)
			{
				return t;
			}

			// Last resort: the pin whose name sorts first.
			return collection?.OrderBy(p => p.Name).OfType<BaseOccurrence>().FirstOrDefault();
		}
	}
}
