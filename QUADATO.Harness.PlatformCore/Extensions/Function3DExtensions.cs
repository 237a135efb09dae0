// 3D objects of a panel project as a list (021 P8ImportPanel.ImportProPanelEnclosureItems).
using System.Collections.Generic;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.PlatformCore.Extensions
{
    public static class Function3DExtensions
    {
        public static HpDFunction3DList ToHpDFunction3DList(this IEnumerable<HpDFunction3D> functions) => new HpDFunction3DList(functions);
    }
}
