using libPart = QUADATO.Harness.Core.Library;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using core = QUADATO.Harness.Core;
using ApiProperties = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Defines the class of user defined accessories that may be defined in the offline library.
    /// </summary>
    public class LibUserDefinedAccessory : CountableLibraryPart
    {
        /// <summary>
        /// Countable accessory with no extra data beyond what the base part provides.
        /// </summary>
        internal LibUserDefinedAccessory(libPart.GenericPart part) : base(part) { }
        internal LibUserDefinedAccessory(LibEntities.CustomAttachedPart attachedPart) : base(attachedPart) { }
    }
}
