/*
 * Creates the property updaters that apply imported platform data to occurrences. Each Get method
 * pairs an UpdatePropertyFlags value with a predicate and an action. The predicate compares one
 * occurrence property with the model line, and the action records the old and new value. Pin ids
 * and accessory indexes use dedicated classes instead. PropertyUpdater rejects a null occurrence
 * or model before calling either delegate, so the lambdas here only guard against a model of the
 * wrong type.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters
{
    internal static class PropertyUpdaters
    {
        /// <summary>
        /// These are shared fallbacks for comparisons. When the model has the wrong type or lacks a
        /// value, the comparison runs against these, so a missing value counts as empty or invalid.
        /// </summary>
        private static readonly MultiLangString _emptyMultiLangString = MultiLangString.Empty;
        private static readonly FullObjectId _invalidFullObjectId = FullObjectId.Invalid;

        public static IPropertyUpdater GetP8ExportableUpdater()
        {
            return new PropertyUpdater(
                UpdatePropertyFlags.P8Exportable,
                (occ, model) =>
                {
                    // The change is one-way: an occurrence that is already exportable is never
                    // switched back, and the model is not consulted.
                    return !occ.P8Exportable;
                },
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.P8Exportable), false, true)
            );
        }

        public static IPropertyUpdater GetNameUpdater()
        {
            return new PropertyUpdater(
                UpdatePropertyFlags.Name,
                (occ, model) =>
                {
                    var platformNameable = model as IPlatformNameable;
                    // A model that is not IPlatformNameable never triggers a rename. A null P8Name
                    // makes Equals false, so the resulting change carries null.
                    return platformNameable != null && !occ.Name.Equals(platformNameable.P8Name);
                },
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.Name), occ.Name, (model as IPlatformNameable)?.P8Name)
            );
        }

        public static IPropertyUpdater GetFullDtUpdater()
        {
            // Examples: occurrence null with model "X" gives a change. Occurrence "A" with a null
            // model value is compared against the empty string and gives a change to null.
            // Occurrence "" with a null model value gives no change, and both null gives none.
            return new PropertyUpdater(
                UpdatePropertyFlags.P8FullDt,
                (occ, model) => (occ.FullDt == null && ((model as IPlatformIdentifiable)?.FullDt != null)) || ((occ.FullDt != null) && !occ.FullDt.Equals((model as IPlatformIdentifiable)?.FullDt ?? string.Empty)),
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.FullDt), occ.FullDt, (model as IPlatformIdentifiable)?.FullDt)
            );
        }

        public static IPropertyUpdater GetDisplayedDtUpdater()
        {
            // Unlike FullDt, null and empty count as equal here: occurrence null with model ""
            // gives no change, while occurrence "" with model "Y" does. It is filed under the
            // P8FullDt flag, like the FullDt updater.
            return new PropertyUpdater(
                UpdatePropertyFlags.P8FullDt,
                (occ, model) =>
                    ((occ.DisplayedDt.IsNullOrEmpty()) && ((model as IPlatformIdentifiable)?.DisplayedDt.IsNotNullOrEmpty() ?? false)) ||
                    ((occ.DisplayedDt != null) && !occ.DisplayedDt.Equals((model as IPlatformIdentifiable)?.DisplayedDt ?? string.Empty)),
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.DisplayedDt), occ.DisplayedDt, (model as IPlatformIdentifiable)?.DisplayedDt)
            );
        }

        public static IPropertyUpdater GetFunctionTextUpdater()
        {
            // The same rule applies to the multi-language text. An empty or null occurrence text
            // is replaced only by a non-empty ObjectLine text. A non-null text is replaced when it
            // differs from the model text, or from the empty string when the model is not an
            // ObjectLine.
            return new PropertyUpdater(
                UpdatePropertyFlags.P8FullDt,
                (occ, model) =>
                    ((occ.FunctionText == null) || occ.FunctionText.IsEmpty) && ((model as ObjectLine)?.FunctionText != null && !(model as ObjectLine).FunctionText.IsEmpty) ||
                    (occ.FunctionText != null) && !occ.FunctionText.Equals((model as ObjectLine)?.FunctionText ?? _emptyMultiLangString),
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.FunctionText), occ.FunctionText, (model as ObjectLine)?.FunctionText)
            );
        }

        public static IPropertyUpdater GetObjectIdUpdater()
        {
            // Examples: a missing or invalid id is replaced by a valid model id. A valid id that
            // differs from the model id is replaced; when the model has no id, the comparison is
            // against FullObjectId.Invalid. An invalid id facing an invalid model id stays
            // unchanged.
            return new PropertyUpdater(
                UpdatePropertyFlags.P8ObjectId,
                (occ, model) =>
                    ((occ.FullObjectId == null || !occ.FullObjectId.IsValid) && ((model as IPlatformIdentifiable)?.FullObjectId != null && ((model as IPlatformIdentifiable)?.FullObjectId?.IsValid ?? false))) ||
                    ((occ.FullObjectId != null) && occ.FullObjectId.IsValid && !occ.FullObjectId.Equals((model as IPlatformIdentifiable)?.FullObjectId ?? _invalidFullObjectId)),
                (occ, model) => CreateChangedItem(occ, nameof(BaseOccurrence.FullObjectId), occ.FullObjectId, (model as IPlatformIdentifiable)?.FullObjectId)
            );
        }

        public static IPropertyUpdater GetHarnessPartNrUpdater()
        {
            // Applies only when the occurrence is an OccHarness and the model a HarnessLine; the
            // two part numbers are compared with !=.
            return new PropertyUpdater(
                UpdatePropertyFlags.HarnessPartNumber,
                (occ, model) => occ is OccHarness occHarness && model is HarnessLine harnessLine && occHarness.PartNumber != harnessLine.PartNumber,
                (occ, model) => CreateChangedItem(occ, nameof(OccHarness.PartNumber), (occ as OccHarness)?.PartNumber, (model as HarnessLine)?.PartNumber)
            );
        }

        public static IPropertyUpdater GetPinCarrierUpdater()
        {
            // Returns a new PinCarrierPropertyUpdater, which can yield one item per pin rather
            // than at most one.
            return new PinCarrierPropertyUpdater();
        }

        public static IPropertyUpdater GetAccessoryIndexesUpdater()
        {
            return new AccessoryIndexesPropertyUpdater();
        }

        /// <summary>
        /// The change of one property of the occurrence, as these updaters record it.
        /// </summary>
        internal static ChangedItem CreateChangedItem(BaseOccurrence occ, string propertyName, object oldValue, object newValue)
        {
            return new ChangedItem(occ, propertyName, oldValue, newValue);
        }
    }
}
