/*
 * Insulator layer of a cable that exposes its thickness and can never take a connection.
 */
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public class CableInsulatorInfo : BaseCableGraphicalEntityInfo
    {
        public ApiProperties.LengthProperty Thickness { get; }

        /// <summary>
        /// Fixed to false, whatever thickness or other property values the insulator has.
        /// </summary>
        internal override bool Connectable => false;

        internal CableInsulatorInfo(LibEntities.CableEntInsulator entity) : base(entity)
        {
            Thickness = new ApiProperties.LengthProperty(entity.Thickness_VH);
        }
    }
}
