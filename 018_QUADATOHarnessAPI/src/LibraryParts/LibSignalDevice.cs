/*
 * Signal device wrapper that adds nothing to BaseLibConnectableObject and only forwards a core
 * SignalDevice entity or a GenericPart to it.
 */
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    public class LibSignalDevice : BaseLibConnectableObject
    {
        internal LibSignalDevice(Core.LibEntities.Entities.SignalDevice signalDevice)
            : base(signalDevice)
        {
        }

        internal LibSignalDevice(GenericPart part) : base(part)
        {
        }
    }
}
