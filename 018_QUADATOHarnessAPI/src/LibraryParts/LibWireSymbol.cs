/*
 * 2D wire-symbol wrapper with no members of its own, forwarding either a core WireSymbol2D or a
 * GenericPart to BaseLib2DElement.
 */
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    public class LibWireSymbol : BaseLib2DElement
    {
        internal LibWireSymbol(WireSymbol2D wireSymbol)
            : base(wireSymbol)
        {
        }


        internal LibWireSymbol(GenericPart wireSymbol) : base(wireSymbol)
        {
        }
    }
}
