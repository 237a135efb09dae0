/*
 * Exposes the splice kind of a special component as read-only. It has no setter, so it cannot be
 * changed here.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidSplice : IRapidSpecialComponent
    {
        ApiSpliceType SpliceType { get; }
    }
}
