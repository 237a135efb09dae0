/*
 * Collects the changes needed to bring one occurrence in line with its model line by running a
 * fixed list of property updaters. The list is built once for the type. Each call keeps the
 * updaters that report an update is required and concatenates the changed items they produce, in
 * list order.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore.Occurrences;
namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import
{
    internal class ChangedItemFactory
    {
        private readonly BaseOccurrence _occ;
        private readonly BaseLine _model;
        /// <summary>
        /// Static, so every factory shares the same updater instances.
        /// </summary>
        private static readonly IPropertyUpdater[] PropUpdaters = GetPropertyUpdaters().ToArray();

        public ChangedItemFactory(BaseOccurrence occ, BaseLine model)
        {
            _occ = occ;
            _model = model;
        }

        public IEnumerable<ChangedItem> GetChangedItems(UpdatePropertyFlags propFlags)
        {
            // The query is deferred: IsUpdateRequired and GetChangedItems run only when the result
            // is enumerated, and they run again on each enumeration.
            return PropUpdaters
                .Where(upd => upd.IsUpdateRequired(_occ, _model))
                .SelectMany(upd => upd.GetChangedItems(_occ, _model));
        }

        private static IEnumerable<IPropertyUpdater> GetPropertyUpdaters()
        {
            yield return PropertyUpdaters.PropertyUpdaters.GetP8ExportableUpdater();

            yield return PropertyUpdaters.PropertyUpdaters.GetNameUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetFullDtUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetDisplayedDtUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetFunctionTextUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetObjectIdUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetHarnessPartNrUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetPinCarrierUpdater();
            yield return PropertyUpdaters.PropertyUpdaters.GetAccessoryIndexesUpdater();
        }
    }
}
