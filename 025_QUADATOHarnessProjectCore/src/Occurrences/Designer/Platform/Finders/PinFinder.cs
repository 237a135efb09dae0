/*
 * Finds the pin occurrence for a pin data line in three steps. It resolves the line's parent
 * through the searcher, gathers the pins offered by that parent occurrence, and returns the first
 * pin whose designation matches the line's pin id and pin type. The pin type is taken from the
 * function definition that the line's function references.
 */
using System.Linq;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
    internal class PinFinder : SimpleOccurrenceFinder<BaseOccurrence>
    {
        public PinFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher)
        {
        }

        public override BaseOccurrence FindOccurrence(BaseLine pinDataModel)
        {
            // se komponenty se nemapuji na occurrence, musi se to pokusit vyhledat v rodicovskem objektu
            if (!(pinDataModel is IPlatformIdentifiable))
                return null;

            // The parent goes through PlatformDataSearcher.FindOccurrence, so it is served from
            // the searcher's cache or dispatched to the finder for the parent's own kind.
            var occorance = _searcher.FindOccurrence(pinDataModel.GetParentLine());

            var occPinCarriers = Enumerable.Empty<IOccPin>();
            // For an assembly, pins are collected from every graphical sub-object that is a pin
            // carrier. A plain pin carrier supplies its own pins. Any other parent leaves the set
            // empty, so the result is null.
            if (occorance is BaseAssemblyOcc assyOcc)
            {
                occPinCarriers = assyOcc.GetAllGraphicalSuborderedObjects()
                                        .OfType<IPinCarrier>() /* only Pin Carrier */
                                        .SelectMany(a => a.GetPins());
            }

            else if (occorance is IPinCarrier pc)
                occPinCarriers = pc.GetPins();

            // This check comes after the parent lookup, so a non-PinLine still triggers that
            // lookup before null is returned.
            if (!(pinDataModel is PinLine connectionPointLine))
                return null;

            // Pins that do not implement IOccPinDesignation are ignored. The first match in
            // enumeration order wins. The as-cast returns null if that pin is not a
            // BaseOccurrence.
            var occurrence = occPinCarriers.OfType<IOccPinDesignation>()
                                      .Where(p => p.HasMatchingPin(connectionPointLine.PinId, GetPinTypeFromPinLine(connectionPointLine)))
                                      .Select(w => w).FirstOrDefault();

            return occurrence as BaseOccurrence;

        }

        /// <summary>
        /// Any failure to resolve the pin's function gives PinType.Undefined, which is passed on
        /// to HasMatchingPin.
        /// </summary>
        private PinType GetPinTypeFromPinLine(PinLine connectionPointLine)
        {
            // Resolves the function reference held by the pin line; a null result is handled just
            // below.
            var f = connectionPointLine.Function.GetReference();

            // A missing function reference is reported through Common.RedPillMod.Fail before the
            // fallback is returned.
            if (f == null)
            {
                Common.RedPillMod.Fail("dev.user", "Holy molly, PinType failure. Go to your favorite import export expert XYZ :D");
                return PinType.Undefined;
            }

            // The definition is looked up by category, group and id. Its category then decides the
            // pin type used for naming.
            var ff = FunctionDefinitionFactory.GetFunctionDefinition(f.FunctionCategory, f.FunctionGroup, f.FunctionId);
            if (ff == null)
            {
                Common.RedPillMod.Fail("dev.user", "Holy molly, PinType failure:) Go to your favorite import export expert XYZ :D");
                return PinType.Undefined;
            }

            return ff.GetPinTypeForNamingFromCategory();
        }
    }
}
