/*
 * Defines the multiple-pin seal attached part, which adds no properties of its own and reports its
 * category as MultiplePinSeal.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.LibEntities
{
    public class MultiplePinCavitySeal : AttachedPart
    {
        public MultiplePinCavitySeal()
            : base()
        { }

        public MultiplePinCavitySeal(QUADATO.Harness.Core.Library.GenericPart p)
            : base(p)
        { }

        public override CategoryType CategoryType
        {
            get { return CategoryType.MultiplePinSeal; }
        }
    }
}
