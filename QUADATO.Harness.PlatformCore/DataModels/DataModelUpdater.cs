// The import panel's lines after the platform project was read again (021
// PlatformProjectLoader.GetUpdatedDataModels): the lines of the new objects keep what the user chose on
// the same lines before (skip, rapid, graphical accessory, deletion mark); objects that are gone but
// were placed get a ceased line, so the occurrence placed for them can be removed.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.PlatformCore.DataModels
{
    public class DataModelUpdater
    {
        private readonly IEnumerable<BaseLine> _oldLines;
        private readonly IEnumerable<P8ObjectBase> _newData;
        private readonly Func<BaseLine, string> _placedOccurrenceId;

        /// <param name="placedOccurrenceId">The id of the occurrence placed for a line, null when none is.</param>
        public DataModelUpdater(IEnumerable<BaseLine> oldLines, IEnumerable<P8ObjectBase> oldData, IEnumerable<P8ObjectBase> newData,
            Func<BaseLine, string> placedOccurrenceId, ProjectImportSettings settings)
        {
            _oldLines = oldLines ?? Enumerable.Empty<BaseLine>();
            _newData = newData ?? Enumerable.Empty<P8ObjectBase>();
            _placedOccurrenceId = placedOccurrenceId;
        }

        public IEnumerable<BaseLine> Update()
        {
            var newLines = DataModelBuilder.Build(_newData);
            var oldAll = _oldLines.SelectMany(l => new[] { l }.Concat(l.GetChildrenLinesRecursive())).ToList();
            var oldById = oldAll.GroupBy(l => l.PersistentId).ToDictionary(g => g.Key, g => g.First());
            var newAll = newLines.SelectMany(l => new[] { l }.Concat(l.GetChildrenLinesRecursive())).ToList();

            foreach (var line in newAll)
                if (oldById.TryGetValue(line.PersistentId, out var old))
                    TakeChoices(old, line);

            var newIds = new HashSet<string>(newAll.Select(l => l.PersistentId));
            var ceased = new List<BaseLine>();
            foreach (var old in oldAll.Where(l => l is ObjectLine && !newIds.Contains(l.PersistentId)))
            {
                string occurrenceId = _placedOccurrenceId?.Invoke(old);
                if (string.IsNullOrEmpty(occurrenceId))
                    continue;
                var line = old is ConnectionLine connection ? new ConnectionCeasedLine(connection) : new CeasedLine(old);
                line.HarnessGuid = occurrenceId;
                ceased.Add(line);
            }
            // Ceased lines of an earlier update stay while their occurrence is still placed.
            foreach (var old in _oldLines.OfType<CeasedLine>())
                if (!string.IsNullOrEmpty(_placedOccurrenceId?.Invoke(old)))
                    ceased.Add(old);

            return newLines.Concat(ceased);
        }

        private static void TakeChoices(BaseLine old, BaseLine line)
        {
            line.MarkedForDeletion = old.MarkedForDeletion;
            if (old is IIgnorable oldIgnorable && line is IIgnorable ignorable)
                ignorable.Ignored = oldIgnorable.Ignored;
            if (old is IRapidifiable oldRapid && line is IRapidifiable rapid)
                rapid.IsRapid = oldRapid.IsRapid;
            if (old is AccessoryLine oldAccessory && line is AccessoryLine accessory)
                accessory.PlaceAccessoryGraphically = oldAccessory.PlaceAccessoryGraphically;
        }
    }
}
