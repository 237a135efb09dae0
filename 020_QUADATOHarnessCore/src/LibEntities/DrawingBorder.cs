/*
 * Declares a drawing border library entity in the Border category that returns false for BOM
 * information, ERP numbers and part numbers.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.LibEntities
{
    public class DrawingBorder : LibEntityHD
    {
        public override CategoryType CategoryType
        {
            get
            {
                return CategoryType.Border;
            }
        }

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
    }
}
