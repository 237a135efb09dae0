/*
 * Thin API wrappers for 2D library elements (symbols, drawing borders and headers, nails) and for
 * relay/contactors. Each class has no members of its own and only forwards either its typed core
 * entity or a GenericPart to its base class.
 */
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    public class Lib2DSymbol : BaseLib2DElement
    {
        internal Lib2DSymbol(Symbol2D symbol)
            : base(symbol)
        {
        }

        internal Lib2DSymbol(GenericPart symbol) : base(symbol)
        {
        }
    }

    public class LibDrawingBorder : BaseLib2DElement
    {
        internal LibDrawingBorder(DrawingBorder border)
            : base(border)
        {
        }

        internal LibDrawingBorder(GenericPart border) : base(border)
        {
        }
    }


    public class LibDrawingHeader : BaseLib2DElement
    {
        internal LibDrawingHeader(DrawingHeader header)
            : base(header)
        {
        }

        internal LibDrawingHeader(GenericPart header) : base(header)
        {
        }
    }

    public class LibNail : BaseLib2DElement
    {
        internal LibNail(Nail2D nail)
            : base(nail)
        {
        }

        internal LibNail(GenericPart nail) : base(nail)
        {
        }
    }

    /// <summary>
    /// Unlike the 2D element wrappers above, relay/contactors derive from BaseLibConnectableObject,
    /// so they get its connectable behaviour, such as the Pins list that cable mappings search.
    /// </summary>
    public class LibRelayContactor : BaseLibConnectableObject
    {
        internal LibRelayContactor(Core.LibEntities.Entities.RelayContactor relayContactor)
            : base(relayContactor)
        {
        }

        internal LibRelayContactor(GenericPart part) : base(part)
        {
        }
    }
}
