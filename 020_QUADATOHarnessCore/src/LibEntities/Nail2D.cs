/*
 * Defines the nail kind of library entity: Nail2D reports CategoryType.Nail and answers false for
 * BOM info, ERP number and part numbers, inheriting everything else from LibEntityHD.
 */
using System.Windows;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Core.LibEntities
{
    #region class Nail2D
    public class Nail2D : LibEntityHD
    {
        public override CategoryType CategoryType {get { return CategoryType.Nail;}}
        public override bool CanHaveBOMInfo() { return false; }
        public override bool CanHaveERPNumber() { return false; }
        public override bool CanHavePartNumbers() { return false; }
    }
    #endregion
}
