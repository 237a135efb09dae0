/*
 * Abstract base for cable entities with a visible appearance: imprint, material, product colour
 * and display colour. Each subclass decides whether it can take a connection.
 */
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using Internal = QUADATO.Harness.API.Internal;
using LibEntities = QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public abstract class BaseCableGraphicalEntityInfo : BaseCablePlaceableEntityInfo
    {
        public ApiProperties.TextProperty Imprint { get; }
        public ApiProperties.TextProperty Material { get; }
        public ApiProperties.TextProperty ProductColor { get; }
        public ApiProperties.ColorProperty Color { get; }

        internal abstract bool Connectable { get; }

        /// <summary>
        /// The text properties are converted from the entity's fields, while the colour is wrapped
        /// in a new ColorProperty.
        /// </summary>
        internal BaseCableGraphicalEntityInfo(LibEntities.CableEntWireBase entity) : base(entity)
        {
            Imprint = (ApiProperties.TextProperty)entity.Imprint;
            Material = (ApiProperties.TextProperty)entity.MaterialCode;
            ProductColor = (ApiProperties.TextProperty)entity.ColorCode;
            Color = new ApiProperties.ColorProperty(entity.Color);
        }
    }
}
