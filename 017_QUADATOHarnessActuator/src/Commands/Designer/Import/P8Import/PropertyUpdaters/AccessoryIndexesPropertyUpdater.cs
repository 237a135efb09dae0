/*
 * Keeps an occurrence's platform row index and quantity index in step with its accessory line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters
{
    internal class AccessoryIndexesPropertyUpdater : IPropertyUpdater
    {
        public UpdatePropertyFlags Flags => UpdatePropertyFlags.AccessoryIndexes;

        public bool IsUpdateRequired(BaseOccurrence occ, BaseLine model)
        {
            AccessoryLine accLine = model as AccessoryLine;

            // A model that is not an accessory line gives -1, which turns off the row comparison.
            int rowIndex = accLine?.Article.GetReference().Index ?? -1;

            // An update is needed when a non-negative row or quantity index differs from the
            // occurrence's value. For example, a row index of 4 against a stored 3 is enough,
            // while a quantity index of -1 is never compared.
            return occ != null && accLine != null &&
                   (rowIndex >= 0 && occ.P8RowIndex != rowIndex ||
                    accLine.QuantityIndex >= 0 && occ.P8QuantityIndex != accLine.QuantityIndex);
        }

        public IEnumerable<ChangedItem> GetChangedItems(BaseOccurrence occ, BaseLine model)
        {
            if (occ == null || !(model is AccessoryLine accLine))
            {
                yield break;
            }

            // Both indexes are yielded together, even when only one of them differs and without
            // the non-negative check used above.
            yield return PropertyUpdaters.CreateChangedItem(occ, nameof(occ.P8RowIndex), occ.P8RowIndex, accLine.Article.GetReference().Index);
            yield return PropertyUpdaters.CreateChangedItem(occ, nameof(occ.P8QuantityIndex), occ.P8QuantityIndex, accLine.QuantityIndex);
        }
    }
}
