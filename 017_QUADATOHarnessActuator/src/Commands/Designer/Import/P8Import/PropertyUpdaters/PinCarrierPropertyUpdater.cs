/*
 * Matches the pins of a pin-carrying occurrence to the pins listed in the platform model line. For
 * each matched pin whose current FullObjectId differs, it proposes the platform id instead. Both
 * sides are first grouped by the string that ComposeUniqueStringWithoutCpd builds from a pin-id
 * list. Within a matching group, each occurrence pin is then looked up by the name string of its
 * first PinID. The result is a lazy sequence of ChangedItem records built through
 * PropertyUpdaters.CreateChangedItem; no pin is modified here.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters
{
    internal class PinCarrierPropertyUpdater : IPropertyUpdater
    {
        /// <summary>
        /// The PinObjectIDs flag is reported because this updater only proposes new FullObjectId
        /// values for pins.
        /// </summary>
        public UpdatePropertyFlags Flags => UpdatePropertyFlags.PinObjectIDs;

        public bool IsUpdateRequired(BaseOccurrence occ, BaseLine model)
        {
            // Only the model side is checked for pins, so an occurrence with no pins still passes
            // and then yields no items.
            return (occ is IPinCarrier) && model != null && model.GetPins().Any();
        }

        public IEnumerable<ChangedItem> GetChangedItems(BaseOccurrence occ, BaseLine model)
        {
            // An occurrence that is not an IPinCarrier becomes null through the as cast and yields
            // an empty sequence.
            return CreateChangedItemsForPins(occ as IPinCarrier, model);
        }

        /// <summary>
        /// This is an iterator method, so its body runs only when the caller enumerates the result,
        /// and runs again on each new enumeration.
        /// </summary>
        private static IEnumerable<ChangedItem> CreateChangedItemsForPins(IPinCarrier createdPartAsPinCarrier, BaseLine model)
        {
            if (createdPartAsPinCarrier != null)
            {
                if (model == null)
                {
                    yield break;
                }
                List<IOccPin> occPins = createdPartAsPinCarrier.GetPins();
                // Pins without PinInfo are reported here, and the WhereNot filter below skips
                // them, so they never receive an id.
                RedPillMod.Assert(occPins.All(pin => pin.PinInfo != null), author: "dev.team", message: "Some pin in PinInfo is null. It shouldn't.", tolog: true, toss: false, silent: false);
                // Example: two occurrence pins whose PinID lists compose to the same string end up
                // together in one list under that key.
                Dictionary<string, List<Tuple<IOccPin, List<PinID>>>> occPinIdsDict = (from pin in occPins.WhereNot(pin => pin.PinInfo == null)
                                                                                       select new Tuple<IOccPin, List<PinID>>(pin, pin.PinInfo.GetPinIDs(true).ToList())).GroupBy(pinTuple => pinTuple.Item2.ComposeUniqueStringWithoutCpd()).ToDictionary(g => g.Key, g => g.ToList());
                Dictionary<PinIdList, FullObjectId> platformPins = model.GetPins();
                foreach (IGrouping<string, KeyValuePair<PinIdList, FullObjectId>> platformPinGroup in from p in platformPins
                                                                                                      group p by p.Key.ComposeUniqueStringWithoutCpd())
                {
                    // Builds a flat lookup from each platform PinID name string to the object id
                    // of its entry, limited to this group.
                    Dictionary<string, FullObjectId> platformPinsInDict = GetDictionaryOfPlatformPins(platformPinGroup.ToList());
                    if (occPinIdsDict.TryGetValue(platformPinGroup.Key, out var occPinTuples))
                    {
                        foreach (Tuple<IOccPin, List<PinID>> occPinTuple in occPinTuples)
                        {
                            // Only the first PinID of an occurrence pin is used for the lookup,
                            // and a pin with an empty id list is skipped.
                            PinID pinID = occPinTuple.Item2.FirstOrDefault();
                            if (pinID != null && platformPinsInDict.TryGetValue(pinID.ComposePinNameAsUniqueString(), out var platformObjectId))
                            {
                                // Each pin is expected to be a BaseOccurrence; the cast through
                                // object compiles for an interface type and throws
                                // InvalidCastException if the pin is not one.
                                BaseOccurrence pinOccurrence = (BaseOccurrence)(object)occPinTuple.Item1;
                                // Pins that have no FullObjectId yet are left alone; only an
                                // existing id that differs from the platform id is replaced.
                                if (null != pinOccurrence.FullObjectId)
                                {
                                    if (!pinOccurrence.FullObjectId.Equals(platformObjectId))
                                    {
                                        yield return PropertyUpdaters.CreateChangedItem(pinOccurrence, nameof(BaseOccurrence.FullObjectId), pinOccurrence.FullObjectId, platformObjectId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static Dictionary<string, FullObjectId> GetDictionaryOfPlatformPins(IEnumerable<KeyValuePair<PinIdList, FullObjectId>> platformPinGroup)
        {
            Dictionary<string, FullObjectId> platformPinsDict = new Dictionary<string, FullObjectId>();
            foreach (KeyValuePair<PinIdList, FullObjectId> pairPinListObjectId in platformPinGroup)
            {
                // Empty name strings are dropped. When several entries share a name, the first
                // entry added keeps it, so later duplicates never reach Add and cannot throw.
                pairPinListObjectId.Key.Select((PinID platformPinId) => platformPinId.ComposePinNameAsUniqueString()).Where((string platformPinIdAsString) => !platformPinIdAsString.IsNullOrEmpty() && !platformPinsDict.ContainsKey(platformPinIdAsString)).ForEach(delegate (string platformPinIdAsString)
                {
                    platformPinsDict.Add(platformPinIdAsString, pairPinListObjectId.Value);
                });
            }
            return platformPinsDict;
        }
    }
}
