/*
 * Twist grouping inside a cable that is placeable but not graphical, and that exposes only a twist
 * factor taken from the entity.
 */
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public class CableTwistInfo : BaseCablePlaceableEntityInfo
    {
        public ApiProperties.DecimalProperty TwistFactor { get; }

        internal CableTwistInfo(LibEntities.CableEntTwist entity) : base(entity) 
        {
            TwistFactor = new ApiProperties.DecimalProperty(entity.TwistFactor_VH);
        }
    }
}
