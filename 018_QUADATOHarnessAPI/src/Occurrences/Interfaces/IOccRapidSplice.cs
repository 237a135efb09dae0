/*
 * Extends IRapidSpecialComponent with a read-only splice type taken from the ApiSpliceType
 * enumeration.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidSplice : IRapidSpecialComponent
    {
        ApiSpliceType SpliceType { get; }
    }
}
