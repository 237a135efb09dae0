/*
 * Cable shield whose ability to take a connection follows its Conductive flag, which is read from
 * the entity's ActAsWire value.
 */
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public class CableShieldInfo : BaseCableGraphicalEntityInfo
    {
        public ApiProperties.BooleanProperty Conductive { get; }

        /// <summary>
        /// Read from Conductive on every access instead of being fixed at construction time.
        /// </summary>
        internal override bool Connectable => (bool)Conductive.Value;

        internal CableShieldInfo(LibEntities.CableEntShield entity) : base(entity)
        {
            Conductive = (ApiProperties.BooleanProperty)entity.ActAsWire;
        }
    }
}
