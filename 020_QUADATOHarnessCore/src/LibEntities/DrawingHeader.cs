/*
 * Declares a drawing header library entity in the DrawingHeader category that returns false for
 * BOM information, ERP numbers and part numbers.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.LibEntities
{
    public class DrawingHeader : LibEntityHD
    {
        public override CategoryType CategoryType
        {
            get
            {
                return CategoryType.DrawingHeader;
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
