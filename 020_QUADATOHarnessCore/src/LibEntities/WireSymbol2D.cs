/*
 * Defines the library entity for wire symbols. It opts out of BOM info, ERP numbers and part
 * numbers, and declares "IWireNBOccurrence" as its only 2D context.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.LibEntities
{
    public class WireSymbol2D : LibEntityHD
    {
        public override CategoryType CategoryType => CategoryType.WireSymbol;


        public override bool CanHaveBOMInfo()
        {
            return false;
        }

        public override bool CanHaveERPNumber()
        {
            return false;
        }

        public override bool CanHavePartNumbers()
        {
            return false;
        }

        public override IEnumerable<string> Get2DUvpContexts()
        {
            // Every call builds a new single-element list.
            return new List<string>() { "IWireNBOccurrence" };
        }
    }
}
