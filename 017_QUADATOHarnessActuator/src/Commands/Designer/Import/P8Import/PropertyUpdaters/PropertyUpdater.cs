/*
 * A general IPropertyUpdater driven by two delegates. One delegate decides whether an occurrence
 * differs from its platform model line, and the other builds the single ChangedItem describing
 * that difference.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters
{
    internal class PropertyUpdater : IPropertyUpdater
    {
        private readonly Func<BaseOccurrence, BaseLine, bool> _updateRequired;
        private readonly Func<BaseOccurrence, BaseLine, ChangedItem> _updateAction;

        public UpdatePropertyFlags Flags { get; }

        public PropertyUpdater(UpdatePropertyFlags flag, Func<BaseOccurrence, BaseLine, bool> updateRequired, Func<BaseOccurrence, BaseLine, ChangedItem> updateAction)
        {
            Flags = flag;
            _updateRequired = updateRequired;
            _updateAction = updateAction;
        }

        public bool IsUpdateRequired(BaseOccurrence occ, BaseLine model)
        {
            // A null delegate, occurrence or model makes the answer false, so the predicate
            // delegate never receives a null argument.
            return _updateRequired != null && occ != null && model != null && _updateRequired(occ, model);
        }

        public virtual IEnumerable<ChangedItem> GetChangedItems(BaseOccurrence occ, BaseLine model)
        {
            // Yields at most one item, and yields nothing when the action is null or either input
            // is null; subclasses may override this to yield more.
            if (_updateAction != null && occ != null && model != null)
            {
                yield return _updateAction(occ, model);
            }
        }
    }
}
