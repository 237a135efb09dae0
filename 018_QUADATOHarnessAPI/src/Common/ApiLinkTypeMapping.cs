using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// The API's link types as the program's: the program keeps its own numbering of
    /// <see cref="LinkType"/>, so each member is mapped by name, not cast by value.
    /// </summary>
    internal static class ApiLinkTypeMapping
    {
        internal static LinkType ToLinkType(this ApiLinkType linkType)
        {
            switch (linkType)
            {
                case ApiLinkType.None:
                    return LinkType.None;
                case ApiLinkType.Optional:
                    return LinkType.Optional;
                case ApiLinkType.Mandatory:
                    return LinkType.Mandatory;
                case ApiLinkType.AlternatePart:
                    return LinkType.AlternatePart;
                default:
                    throw new ArgumentOutOfRangeException(nameof(linkType), linkType, null);
            }
        }
    }
}
