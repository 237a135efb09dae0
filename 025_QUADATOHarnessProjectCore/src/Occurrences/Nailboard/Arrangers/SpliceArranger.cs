/*
 * Positions splice spiders and component tables radially around their controlling component, along
 * the first free direction at 1.25 times a size-derived distance. Symbols are handed to
 * PointSymbolArranger.
 */
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{
    internal static class SpliceArranger
    {
        public static void ArrangeSpider(OccNSpliceSpider spider, OccNSplicePoint controllingOcc)
        {
            // A spider with leg length 1 ends up 2.5 from the component centre.
            spider.TranslationP3 = ArrageSimple(controllingOcc, 2*spider.LegLength, spider);
        }

        public static void ArrangeSymbol(OccNBaseComponentSymbol symbol, OccNSpecialComponentBase controllingOcc)
        {
            PointSymbolArranger.ArrangeSymbol(symbol, controllingOcc);            
        }

        public static void ArrangeTable(OccNBaseComponentTable baseComponentTable, OccNSpecialComponentBase controllingOcc)
        {
            // Uses the table's diagonal: a 4 by 3 table gives 5, so it is placed 6.25 from the
            // centre.
            var size = new Vector3(baseComponentTable.Width, baseComponentTable.Height, 0).Length;
            baseComponentTable.TranslationP3 = ArrageSimple(controllingOcc, size, baseComponentTable);
        }

        private static Point3 ArrageSimple(OccNSpecialComponentBase controllingOcc, float size, BaseGraphOcc occ2arrange)
        {
            var cPoint = controllingOcc.Center;
            
            var freeDirection =
                ControlPointRadialArranger.GetFeasibleDirection(
                    controllingOcc, 
                    controllingOcc.GetSymbols().Prepend(occ2arrange));

            return Math2D.GetRelativePoint(cPoint, size*1.25f, freeDirection);
        }
    }
}
