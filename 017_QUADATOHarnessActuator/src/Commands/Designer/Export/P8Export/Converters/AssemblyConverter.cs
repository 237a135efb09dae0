/*
 * Turns an assembly occurrence into export items by running the converter of each grouped pin
 * carrier and then editing the combined output. One of those carriers is chosen as the main
 * function: the first whose function is marked main or, failing that, the first that can carry
 * article data. The main carrier also receives the assembly's own accessories. After the child
 * items are collected, invalid items are dropped and the assembly's names are copied onto the
 * rest. Part-number data is kept only on the main function's item, and it is replaced by the
 * assembly's library name.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels.Finder;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class AssemblyConverter : PinCarrierConverter<BaseAssemblyOcc>
    {
        public AssemblyConverter(BaseOccurrence occurrence) : base(occurrence)
        {
        }

        /// <summary>
        /// Reaching this is treated as an error: it is reported through RedPillMod.Fail and null is
        /// returned, so an assembly gets no default definition.
        /// </summary>
        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            RedPillMod.Fail("alex.mercer", "Default Function definition needed for assembly - that is wrong and incorrect. Run to STS. ");
            return null;
        }

        protected override Dictionary<BaseOccurrence, List<BaseOccurrence>> DispatchAccessories(IEnumerable<BaseOccurrence> attached)
        {
            return GetFilteredAccessoriesWithParents(attached);
        }

        /// <summary>
        /// The assembly's names are written onto the child items in ExportAuxiliaryPxfItems
        /// instead.
        /// </summary>
        protected override void FillMainPxfItem(PxfDevice device)
        {
            // Override - we don't want fill here anything
        }

        protected override IEnumerable<PxfItemBase> ExportAuxiliaryPxfItems()
        {
            // Assembly must contains at least one Function or PhysicalPart - find the first one
            List<IPinCarrier> carriers = Occurrence.GroupedOccurrences().OfType<IPinCarrier>().ToList();
            Function Function = carriers.Select(occ => DataFinder<P8ObjectBase>.TryGetDatum<Function>(DataObjects, occ)).FirstOrDefault(f => f != null && f.IsMainFunction);

            bool mainFunctionFound = Function != null;

            if (!mainFunctionFound)
            {
                // Fallback when no grouped function is marked main: take the first function that
                // can have article data, which may still leave Function null.
                Function = carriers.Select(occ => DataFinder<P8ObjectBase>.TryGetDatum<Function>(DataObjects, occ)).FirstOrDefault(f => f != null && f.CanHaveArticleData);
                mainFunctionFound = Function != null;
            }

            List<PxfItemBase> pxfItems = new List<PxfItemBase>();

            bool firstCase = true;
            foreach (IPinCarrier pinCarrier in carriers)
            {
                BaseOccurrence occurrence = pinCarrier as BaseOccurrence;
                Function currentFunction = DataFinder<P8ObjectBase>.TryGetDatum<Function>(DataObjects, occurrence);

                var accessories = GetAccessories(occurrence);

                // When a main function was found, each carrier with the same FullObjectId gets the
                // assembly accessories. When none was found, only the first carrier in iteration
                // gets them, because firstCase is cleared afterward.
                if ((mainFunctionFound && currentFunction != null && currentFunction.FullObjectId == Function.FullObjectId) ||
                    (firstCase && !mainFunctionFound))
                {
                    accessories = GetAccessories(Occurrence).Concat(accessories);
                    firstCase = false;
                } 

                // A null converter means the carrier type produces no items, so it is skipped and
                // not treated as an error.
                var converter = ConverterFactory.GetPxfConverter(occurrence, accessories);
                if (converter != null)
                {
                    pxfItems.AddRange(converter.ExportPxfItems().ToList());
                }
            }

            // Filter items
            pxfItems.RemoveAll(pxf => !pxf.IsPxfValid());

            // Fill common properties
            foreach (PxfItemBase pxf in pxfItems)
            {
                // FullDT is set only when the original object has one, while both names fall back
                // to the occurrence name.
                if (OriginalObject?.FullDt != null)
                {
                    pxf.Attributes[P8PropertyIds.FullDT.Name] = OriginalObject.FullDt;
                }
                pxf.Attributes[P8PropertyIds.FullName.Name] = OriginalObject?.FullName ?? Occurrence.Name;
                pxf.Attributes[P8PropertyIds.VisibleName.Name] = OriginalObject?.VisibleName ?? Occurrence.Name;
            }

            bool isMainfunction = true;

            foreach (PxfItemBase pxf in pxfItems)
            {
                // We want remove PN from previous alt-Functions
                string p8id = pxf.Attributes[P8PropertyIds.P8Id.Name];

                // && binds tighter than ||. With a found main function, every item whose P8Id
                // matches it qualifies. Without one, only the first item that has RecordType_1
                // qualifies, because that item clears isMainfunction.
                bool isCurrentMainFunction = mainFunctionFound && p8id == (string)Function.FullObjectId ||
                        !mainFunctionFound && isMainfunction;

                if (pxf.Attributes.ContainsKey(P8PropertyIds.RecordType_1.Name) && !isCurrentMainFunction)
                {
                    pxf.Attributes.Remove(P8PropertyIds.PartNumber_1.Name);
                    pxf.Attributes.Remove(P8PropertyIds.PartVariant_1.Name);
                    pxf.Attributes.Remove(P8PropertyIds.NumberOfUnitsOrQuantity_1.Name);
                    pxf.Attributes.Remove(P8PropertyIds.RecordType_1.Name);

                }
                else if (pxf.Attributes.ContainsKey(P8PropertyIds.RecordType_1.Name) && isCurrentMainFunction)
                {
                    // Set PN from Occurrence library name & isOption to 4

                    pxf.Attributes[P8PropertyIds.PartNumber_1.Name] = Occurrence.LibraryName;
                    // RecordType_1 becomes the numeric value of
                    // PartAllocation.OptionalAccessoriesOrSpareParts, written as a string.
                    pxf.Attributes[P8PropertyIds.RecordType_1.Name] = ((int)PartAllocation.OptionalAccessoriesOrSpareParts).ToString();
                    isMainfunction = false; // Set flag, so next P8 Option won't have PN and isOption set
                }
            }

            // Remove FDC attributes - Alt functions that are not connected should physically exists P8Function, but SWM suggestion is remove FDC attributes
            pxfItems.RemoveAll(pxf => pxf.Attributes[P8PropertyIds.FunctionCategory.Name] == ((int)PlatformPartType.PhysicalAssembly).ToString() && !pxf.Attributes.ContainsKey(P8PropertyIds.PartNumber_1.Name));

            // The last RemoveAll drops physical-assembly items that lost their part number in the
            // previous loop, so only the main function's assembly item survives.
            return pxfItems;
        }
    }
}
