/*
 * Strain relief entity that adds nothing to the base; it is neither placeable nor graphical.
 */
using LibEntities = QUADATO.Harness.Core.LibEntities;
using HarnessMath = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public class CableStrainReliefInfo : BaseCableEntityInfo
    {
        internal CableStrainReliefInfo(LibEntities.CableEntRelief entity) : base(entity) { }
    }
}
